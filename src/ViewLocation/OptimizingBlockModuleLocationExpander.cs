/*
 * Razor view location expander that puts the paths from every registered ICustomViewLocation ahead
 * of the standard view locations.
 */
using System.Collections.Generic;
using System.Linq;
using EPiServer.ServiceLocation;
using Microsoft.AspNetCore.Mvc.Razor;

namespace EPiServer.Cms.AddOns.Blocks.ViewLocation
{
    public class OptimizingBlockModuleLocationExpander : IViewLocationExpander
    {
        public IEnumerable<string> ExpandViewLocations(ViewLocationExpanderContext context,
            IEnumerable<string> viewLocations)
        {
            var customViewLocations =
                context.ActionContext.HttpContext.RequestServices.GetAllInstances<ICustomViewLocation>();
            var locationSearchCustomViewPaths = new List<string>();

            // Sorted by ascending Order, so a lower Order is searched first; for example, the path
            // "/BlockView" becomes "/BlockView/{0}.cshtml".
            foreach (var location in customViewLocations.OrderBy(cvl => cvl.Order))
            {
                locationSearchCustomViewPaths.AddRange(
                    location.Paths.Select(p => p + "/{0}.cshtml"));
            }

            // Union keeps the custom paths first and drops duplicates, including any standard
            // location that repeats a custom one.
            return locationSearchCustomViewPaths.Union(viewLocations);
        }

        public void PopulateValues(ViewLocationExpanderContext context)
        {
        }
    }
}
