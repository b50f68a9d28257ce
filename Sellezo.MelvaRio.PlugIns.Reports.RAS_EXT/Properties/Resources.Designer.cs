using System.Drawing;
using System.Resources;

namespace Sellezo.MelvaRio.PlugIns.Reports.RAS_EXT.Properties
{
    /// <summary>The report's pictures (Resources.resx).</summary>
    internal static class Resources
    {
        private static readonly ResourceManager resourceManager = new ResourceManager("Sellezo.MelvaRio.PlugIns.Reports.RAS_EXT.Properties.Resources", typeof(Resources).Assembly);

        /// <summary>The warning sign of the summary rows whose quality is not OK.</summary>
        internal static Bitmap Warning
        {
            get { return (Bitmap)resourceManager.GetObject("Warning"); }
        }
    }
}
