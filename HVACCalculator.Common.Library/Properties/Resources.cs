using System.Drawing;

namespace HVACCalculator.Common.Library.Properties
{
    /// <summary>
    /// The library's own resources. DemoVersion is a blank placeholder for the demo watermark art.
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap DemoVersion
        {
            get { return new Bitmap(typeof(Resources).Assembly.GetManifestResourceStream("DemoVersion.png")); }
        }
    }
}
