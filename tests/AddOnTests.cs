/*
 * Runs the example host in memory and checks the add-on end to end. Helpers send a request with an
 * optional session cookie and read back the one Set-Cookie written, if any. Tests cover goal
 * marking, the cases where nothing is written, embedded PNG serving, page rendering, view location
 * order, and the goal editor's metadata.
 */
using System.Reflection;
using EPiServer.Cms.AddOns.Blocks;
using EPiServer.Cms.AddOns.Blocks.Descriptors;
using EPiServer.Cms.AddOns.Blocks.ViewLocation;
using EPiServer.Core;
using EPiServer.Shell.ObjectEditing;
using EPiServer.Shell.ObjectEditing.EditorDescriptors;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Razor;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

public class AddOnTests(WebApplicationFactory<Program> factory) : IClassFixture<WebApplicationFactory<Program>>
{
    /// <summary>
    /// A fresh client is made per call, so no cookie carries over from one request to the next.
    /// </summary>
    Task<HttpResponseMessage> Send(string path, string session = null, string method = "GET")
    {
        var request = new HttpRequestMessage(new(method), path);
        // The value is escaped because the JSON holds quotes and commas, and the server decodes
        // request cookies.
        if (session != null) request.Headers.Add("Cookie", "OptimizingBlockSession=" + Uri.EscapeDataString(session));
        return factory.CreateClient().SendAsync(request);
    }

    async Task<string> Written(string path, string session = null, string method = "GET") =>
        (await Send(path, session, method)).Headers.TryGetValues("Set-Cookie", out var c) ? Uri.UnescapeDataString(c.Single()) : null;

    [Fact]
    public async Task GoalPageMarksOnlyItsGoalReached()
    {
        // Visiting goal 2 flips only key 2, leaving 3 false. Page 1 is not a key, yet the
        // unchanged bag is still written back.
        Assert.Equal("""OptimizingBlockSession={"2":true,"3":false}; path=/""", await Written("/2", """{"2":false,"3":false}"""));
        Assert.Equal("""OptimizingBlockSession={"2":false}; path=/""", await Written("/1", """{"2":false}"""));
    }

    [Fact]
    public async Task GoalIsNotCountedWithoutSessionPageOrGet()
    {
        // The three cases are: no cookie, a tracked id with no page (404), and a POST. Each is
        // expected to write nothing.
        Assert.Null(await Written("/2"));
        Assert.Null(await Written("/99", """{"99":false}"""));
        Assert.Null(await Written("/2", """{"2":false}""", "POST"));
    }

    async Task AssertPng(string path) =>
        Assert.Equal("image/png", (await Send(path)).Content.Headers.ContentType?.MediaType);

    [Fact]
    public Task BundledImageIsServed() => AssertPng("/Util/OptimizingBlock/placeholder.png");

    /// <summary>
    /// The preview icon's declared path has to resolve to an embedded PNG that is actually served.
    /// </summary>
    [Fact]
    public Task PreviewIconIsServedAtItsPath() => AssertPng(new ModuleImageUrlAttribute().Path);

    [Fact]
    public async Task PageRendersFromItsBlockView() =>
        Assert.Contains("<h1>Start</h1>", await (await Send("/1")).Content.ReadAsStringAsync());

    class EarlyViewLocation : CustomViewLocationBase
    {
        public override string[] Paths => ["/Early"];
    }

    [Fact]
    public void ViewLocationsGoByOrderAheadOfTheDefaultsOnce()
    {
        // FormsViewLocation is registered first, yet the expected list puts "/Early" ahead of
        // "/BlockView". It also lists "/BlockView/{0}.cshtml" only once, although it is already
        // one of the defaults.
        var services = new ServiceCollection().AddTransient<ICustomViewLocation, FormsViewLocation>()
            .AddTransient<ICustomViewLocation, EarlyViewLocation>().BuildServiceProvider();
        var context = new ViewLocationExpanderContext(
            new ActionContext { HttpContext = new DefaultHttpContext { RequestServices = services } }, "Page", null, null, null, false);
        Assert.Equal(["/Early/{0}.cshtml", "/BlockView/{0}.cshtml", "/Views/{0}.cshtml"],
            new OptimizingBlockModuleLocationExpander().ExpandViewLocations(context, ["/BlockView/{0}.cshtml", "/Views/{0}.cshtml"]));
    }

    [Fact]
    public void GoalEditorPicksPagesOnlyAndNotOwnerContent()
    {
        var registration = typeof(GoalEditorDescriptor).GetCustomAttribute<EditorDescriptorRegistrationAttribute>();
        Assert.Equal((typeof(PageReference), "GoalEditor"), (registration.TargetType, registration.UIHint));
        var metadata = new ExtendedMetadata();
        new GoalEditorDescriptor().ModifyMetadata(metadata, []);
        Assert.Equal([typeof(PageData)], (IEnumerable<Type>)metadata.EditorConfiguration["allowedTypes"]);
        // The descriptor has to turn canSelectOwnerContent off, overriding the true that the base
        // sets.
        Assert.False((bool)metadata.EditorConfiguration["canSelectOwnerContent"]);
    }
}
