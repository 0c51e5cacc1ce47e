/*
 * An image URL attribute whose address is a fixed client-resource image path passed through
 * OptimizingBlockDataExtension.GetClientResourcePath.
 */
using EPiServer.Cms.AddOns.Blocks.Extensions;
using EPiServer.DataAnnotations;

namespace EPiServer.Cms.AddOns.Blocks
{
    /// <summary>
    /// Being internal, the attribute can only be applied to types in this assembly.
    /// </summary>
    internal class ModuleImageUrlAttribute : ImageUrlAttribute
    {
        public ModuleImageUrlAttribute()
            : base(
                OptimizingBlockDataExtension.GetClientResourcePath(
                    "ClientResources/epi-cms-addons-blocks/themes/sleek/images/self-optimizing-block.png"))
        {
        }
    }
}
