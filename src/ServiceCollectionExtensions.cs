/*
 * Wires the add-on into MVC in three steps: a startup filter for its static files, a filter added
 * globally so it runs for every MVC action, and a Razor view location expander.
 */
using EPiServer.Cms.AddOns.Blocks.Filter;
using EPiServer.Cms.AddOns.Blocks.ViewLocation;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Razor;
using Microsoft.Extensions.DependencyInjection;

namespace EPiServer.Cms.AddOns.Blocks
{
    public static class ServiceCollectionExtensions
    {
        // View locations marked [ServiceConfiguration] are registered by the host's scan.
        public static IServiceCollection AddOptimizingBlock(this IServiceCollection services)
        {
            services.AddTransient<IStartupFilter, OptimizingBlockStaticFileStartupFilter>();
            // Add<T> registers the filter by type, so each instance is built with its constructor
            // dependencies taken from the container.
            services.Configure<MvcOptions>(options => options.Filters.Add<OptimizingBlockFilter>());
            // Returns the same collection so callers can chain further registrations.
            return services.Configure<RazorViewEngineOptions>(options =>
                options.ViewLocationExpanders.Add(new OptimizingBlockModuleLocationExpander()));
        }
    }
}
