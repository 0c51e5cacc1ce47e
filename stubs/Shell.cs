// Stand-in for the host's editing UI, routing and module paths: only what the add-on and the example call.
using EPiServer.Core;
using EPiServer.Shell.ObjectEditing;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;

namespace EPiServer.DataAnnotations
{
    public class ImageUrlAttribute(string path) : Attribute
    {
        public string Path { get; } = path;
    }
}

namespace EPiServer.Shell
{
    public static class Paths
    {
        public static string ToClientResource(Type moduleType, string path) =>
            $"/modules/{moduleType.Assembly.GetName().Name}/{path}";
    }
}

namespace EPiServer.Shell.ObjectEditing
{
    public class ExtendedMetadata
    {
        public IDictionary<string, object> EditorConfiguration { get; } = new Dictionary<string, object>();
    }
}

namespace EPiServer.Shell.ObjectEditing.EditorDescriptors
{
    [AttributeUsage(AttributeTargets.Class)]
    public class EditorDescriptorRegistrationAttribute : Attribute
    {
        public Type TargetType { get; set; }
        public string UIHint { get; set; }
    }
}

namespace EPiServer.Cms.Shell.UI.ObjectEditing.EditorDescriptors
{
    public class PageReferenceEditorDescriptor
    {
        public IEnumerable<Type> AllowedTypes { get; set; }

        public virtual void ModifyMetadata(ExtendedMetadata metadata, IEnumerable<Attribute> attributes)
        {
            metadata.EditorConfiguration["allowedTypes"] = AllowedTypes;
            metadata.EditorConfiguration["canSelectOwnerContent"] = true;
        }
    }
}

namespace EPiServer.Web.Routing
{
    public static class RoutingExtensions
    {
        public static ContentReference GetContentLink(this HttpContext context) =>
            int.TryParse(context.GetRouteValue("content")?.ToString(), out var id)
                ? new ContentReference(id)
                : ContentReference.EmptyReference;
    }
}
