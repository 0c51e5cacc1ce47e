/*
 * Base view location: subclasses give the Paths, Order is settable, and the default location is
 * /BlockView.
 */
namespace EPiServer.Cms.AddOns.Blocks.ViewLocation
{
    public abstract class CustomViewLocationBase : ICustomViewLocation
    {
        public abstract string[] Paths { get; }
        public virtual int Order { get; set; }

        public virtual string GetDefaultViewLocation()
        {
            return "/BlockView";
        }
    }
}
