/*
 * Keeps the goal dictionary as JSON in a cookie and marks a page as reached only when its id is
 * already a key.
 */
using System.Collections.Generic;
using System.Text.Json;
using EPiServer.Core;
using Microsoft.AspNetCore.Http;

namespace EPiServer.Cms.AddOns.Blocks.Component.Sessions
{
    /// <summary>
    /// Kept in a cookie as the JSON of DataBag: each goal page's id to whether it is reached.
    /// </summary>
    public class OptimizingBlockSession(Dictionary<int, bool> dataBag)
    {
        public const string SessionName = "OptimizingBlockSession";

        public Dictionary<int, bool> DataBag { get; } = dataBag;

        public static OptimizingBlockSession GetSession(string name, HttpContext context)
        {
            // A missing cookie gives null so callers can skip tracking, and JSON that is not valid
            // makes Deserialize throw. Keys are written as strings, so {"2":false} reads back as
            // the key 2.
            return context.Request.Cookies.TryGetValue(name, out var value)
                ? new OptimizingBlockSession(JsonSerializer.Deserialize<Dictionary<int, bool>>(value))
                : null;
        }

        public static void SetSession(string name, Dictionary<int, bool> dataBag, HttpContext context)
        {
            // No cookie options are passed, so the defaults apply, which the tests see as
            // "path=/".
            context.Response.Cookies.Append(name, JsonSerializer.Serialize(dataBag));
        }

        public void CheckGoal(PageData page)
        {
            // Pages not already tracked are ignored: visiting page 1 with {"2":false} leaves the
            // bag unchanged, and a repeat visit just sets true again.
            if (DataBag.ContainsKey(page.ContentLink.ID))
            {
                DataBag[page.ContentLink.ID] = true;
            }
        }
    }
}
