/*
 * MVC action filter that, after an action has run, checks whether the routed page meets a goal in
 * the visitor's optimizing-block session. It takes the content link from the request and only
 * loads it for public page requests. The session then checks the page, and its data bag is written
 * back so the result persists for later requests.
 */
using EPiServer.Cms.AddOns.Blocks.Component.Extensions;
using EPiServer.Cms.AddOns.Blocks.Component.Sessions;
using EPiServer.Core;
using EPiServer.ServiceLocation;
using EPiServer.Web.Routing;
using Microsoft.AspNetCore.Mvc.Filters;

namespace EPiServer.Cms.AddOns.Blocks.Filter
{
    public class OptimizingBlockFilter : IActionFilter
    {
        private Injected<IContentRepository> _contentRepository;

        public void OnActionExecuted(ActionExecutedContext context)
        {
            CheckGoal(context);
        }

        public void OnActionExecuting(ActionExecutingContext context)
        {
        }

        private void CheckGoal(ActionExecutedContext context)
        {
            var contentReference = context.HttpContext.GetContentLink();
            if (context.HttpContext.IsPublicPageRequest(contentReference))
            {
                var page = _contentRepository.Service.Get<IContent>(contentReference) as PageData;
                var session = OptimizingBlockSession.GetSession(OptimizingBlockSession.SessionName, context.HttpContext);
                // Content that is not a page, or a request with no session, stops here and nothing
                // is written.
                if (session == null || page == null) return;

                session.CheckGoal(page);
                OptimizingBlockSession.SetSession(OptimizingBlockSession.SessionName, session.DataBag,
                    context.HttpContext);
            }
        }
    }
}
