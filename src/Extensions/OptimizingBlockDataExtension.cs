/*
 * Turns a path relative to the add-on into its client resource URL. For example, "a.png" becomes
 * "/modules/<assembly name>/a.png".
 */
using EPiServer.Shell;

namespace EPiServer.Cms.AddOns.Blocks.Extensions
{
    public static class OptimizingBlockDataExtension
    {
        public static string GetClientResourcePath(string path)
        {
            return Paths.ToClientResource(typeof(OptimizingBlockDataExtension), path);
        }
    }
}
