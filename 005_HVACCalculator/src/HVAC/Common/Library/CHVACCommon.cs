using System.Drawing;
using System.Drawing.Drawing2D;
using Framework.Drawing;

namespace HVAC.Common.Library
{
    public static class CHVACCommon
    {
        public static Image DemoVersionImage
        {
            get
            {
                return HVACCalculator.Ixbedor.Properties.Resources.DemoVersion;
            }
        }

        public static Image DrawDemoVersion(Image Image)
        {
            SizeF ImageSize = CDrawingHelper.GetIsotrophicImageSize(DemoVersionImage, Image.Size);
            using (Image Image2 = CDrawingHelper.ResizeImage(DemoVersionImage, (int)ImageSize.Width, (int)ImageSize.Height, Image.HorizontalResolution, Image.VerticalResolution))
            {
                using (Graphics FormGraphics = Graphics.FromImage(Image))
                {
                    FormGraphics.DrawImage(Image2, new Point((Image.Width - Image2.Width) / 2, (Image.Height - Image2.Height) / 2));
                }
            }
            return Image;
        }
    }
}
