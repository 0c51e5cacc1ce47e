using EPiServer.ServiceLocation;

namespace EPiServer.Cms.AddOns.Blocks.ViewLocation
{
    /// <summary>
    /// Registered as an ICustomViewLocation so the location expander picks it up with every other
    /// registered view location.
    /// </summary>
    [ServiceConfiguration(typeof(ICustomViewLocation))]
    public class FormsViewLocation : CustomViewLocationBase
    {
        public override int Order
        {
            get { return 1000; }
            // Assignments are ignored, so this location always sorts at 1000 whatever a caller
            // sets.
            set
            {
                //Intentionally left empty to override setting of Order and using fixed value
            }
        }

        public override string[] Paths => new[] { GetDefaultViewLocation() };
    }
}
