/*
 * Contract for a set of view folder paths and their sort Order.
 */
namespace EPiServer.Cms.AddOns.Blocks.ViewLocation
{
    public interface ICustomViewLocation
    {
        string[] Paths { get; }
        int Order { get; set; }
    }
}
