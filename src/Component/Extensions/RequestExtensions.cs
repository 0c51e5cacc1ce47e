/*
 * Decides whether a request counts: only a GET with a non-empty content link does, so a POST, or a
 * link with ID 0, is skipped.
 */
using EPiServer.Core;
using Microsoft.AspNetCore.Http;

namespace EPiServer.Cms.AddOns.Blocks.Component.Extensions
{
    public static class RequestExtensions
    {
        public static bool IsPublicPageRequest(this HttpContext context, ContentReference contentLink)
        {
            return HttpMethods.IsGet(context.Request.Method) && !ContentReference.IsNullOrEmpty(contentLink);
        }
    }
}
