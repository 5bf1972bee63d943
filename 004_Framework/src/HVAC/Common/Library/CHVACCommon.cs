using Framework.Calculate;
using Framework.Calculate.Library;
using Framework.Debug;
using Framework.Drawing;

namespace HVAC.Common.Library
{
        public static class CHVACCommon
        {
        #region Properties
        public static System.Drawing.Image DemoVersionImage
        {
            get
            {
                return HVACCalculator.FanChart.Properties.Resources.DemoVersion;
            }
        }
        #endregion
        #region Methods
        public static System.Drawing.Image DrawDemoVersion(System.Drawing.Image Image)
        {
            System.Drawing.SizeF NormalizedSize = Framework.Drawing.CDrawingHelper.GetIsotrophicImageSize(DemoVersionImage, Image.Size);
            using (System.Drawing.Image img = Framework.Drawing.CDrawingHelper.ResizeImage(DemoVersionImage, (int)NormalizedSize.Width, (int)NormalizedSize.Height, Image.HorizontalResolution, Image.VerticalResolution))
            {
                using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(Image))
                {
                    g.DrawImage(img, new System.Drawing.Point((Image.Width - img.Width) / 2, (Image.Height - img.Height) / 2));
                }
            }
            return Image;
        }
        #endregion
    }
}
