// Stand-in for the host's content types and repository: only what the add-on and the example call.
namespace EPiServer.Core
{
    public record ContentReference(int ID)
    {
        public static readonly ContentReference EmptyReference = new(0);

        public static bool IsNullOrEmpty(ContentReference reference) => reference == null || reference.ID == 0;
    }

    public record PageReference(int ID) : ContentReference(ID);

    public interface IContent
    {
        ContentReference ContentLink { get; }
    }

    public record PageData(ContentReference ContentLink, string Name) : IContent;

    public interface IContentRepository
    {
        T Get<T>(ContentReference contentLink) where T : IContent;
    }

    public class InMemoryContentRepository(params IContent[] contents) : IContentRepository
    {
        private readonly Dictionary<int, IContent> _contents = contents.ToDictionary(c => c.ContentLink.ID);

        /// <summary>
        /// Missing or mistyped content gives default here, whereas the real repository's Get throws
        /// instead.
        /// </summary>
        public T Get<T>(ContentReference contentLink) where T : IContent =>
            _contents.GetValueOrDefault(contentLink.ID) is T content ? content : default;
    }
}
