/*
 * Startup filter that serves images embedded in the assembly manifest under /Util/OptimizingBlock,
 * then passes the pipeline on to the next filter.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.FileProviders;

namespace EPiServer.Cms.AddOns.Blocks.Filter
{
    public class OptimizingBlockStaticFileStartupFilter : IStartupFilter
    {
        public System.Action<IApplicationBuilder> Configure(System.Action<IApplicationBuilder> next)
        {
            return app =>
            {
                // Registered before next(app), so this static file middleware sits ahead of
                // anything later filters add and answers matching requests first.
                app.UseStaticFiles(new StaticFileOptions
                {
                    RequestPath = "/Util/OptimizingBlock",
                    FileProvider =
                        new ManifestEmbeddedFileProvider(typeof(OptimizingBlockStaticFileStartupFilter).Assembly,
                            "/ClientResources/epi-cms-addons-blocks/Images")
                });
                // forward
                next(app);
            };
        }
    }
}
