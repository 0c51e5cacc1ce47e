// Stands in for the host: does what the host does for the add-on, and no more.
using System.Reflection;
using EPiServer.Cms.AddOns.Blocks;
using EPiServer.Core;
using EPiServer.ServiceLocation;
using EPiServer.Shell;
using EPiServer.Web.Routing;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.FileProviders;

// Builds a minimal web host for the add-on. It registers an in-memory repository holding pages 1
// and 2, registers each add-on class marked with ServiceConfiguration as a transient for its
// declared service type, and then calls AddOptimizingBlock. After the build it publishes the
// provider to ServiceLocator, serves the add-on's embedded files under its module path, and routes
// numeric paths to PageController.
var builder = WebApplication.CreateBuilder(args);
builder.Services.AddControllersWithViews();
builder.Services.AddSingleton<IContentRepository>(new InMemoryContentRepository(
    new PageData(new PageReference(1), "Start"), new PageData(new PageReference(2), "Thank you")));
var addOn = typeof(ServiceCollectionExtensions);
foreach (var type in addOn.Assembly.GetTypes())
    foreach (var configuration in type.GetCustomAttributes<ServiceConfigurationAttribute>())
        builder.Services.AddTransient(configuration.ServiceType, type);
builder.Services.AddOptimizingBlock();

var app = builder.Build();
// This has to be set before any request, because Injected<T> resolves its services through
// ServiceLocator.Current.
ServiceLocator.Current = app.Services;
app.UseStaticFiles(new StaticFileOptions
{
    RequestPath = Paths.ToClientResource(addOn, "").TrimEnd('/'),
    FileProvider = new ManifestEmbeddedFileProvider(addOn.Assembly)
});
// Only integer paths match, so "/1" routes page 1, and GetContentLink parses this "content" value.
app.MapControllerRoute("content", "{content:int}", new { controller = "Page", action = "Index" });
app.Run();

public class PageController(IContentRepository repository) : Controller
{
    public IActionResult Index()
    {
        var page = repository.Get<PageData>(HttpContext.GetContentLink());
        // Unknown ids such as 99 give a null page and therefore a 404.
        return page == null ? NotFound() : View("Page", page);
    }
}
