using System.Drawing;
using Framework.Drawing;
using HVACCalculator.Common.Library.Properties;

namespace HVAC.Common.Library
{
    /// <summary>
    /// Clase con funciones comunes de la aplicación.
    /// </summary>
    public static class CHVACCommon
    {
        #region DemoVersionImage

        /// <summary>
        /// Pinta la imagen de demo.
        /// </summary>
        /// <param name="Image"> Imagen. </param>
        /// <returns> Imagen. </returns>
        public static Image DrawDemoVersion(Image Image)
        {
            SizeF L_Size = CDrawingHelper.GetIsotrophicImageSize(DemoVersionImage, Image.Size);
            using (Image L_Image = CDrawingHelper.ResizeImage(DemoVersionImage, (int)L_Size.Width, (int)L_Size.Height, Image.HorizontalResolution,
                                                                Image.VerticalResolution))
            {
                using (Graphics L_Graphics = Graphics.FromImage(Image))
                {
                    L_Graphics.DrawImage(L_Image, new Point((Image.Width - L_Image.Width) / 2, (Image.Height - L_Image.Height) / 2));
                }
            }
            return Image;
        }

        /// <value> Imagen de demo. </value>
        public static Image DemoVersionImage
        {
            get
            {
                return Resources.DemoVersion;
            }
        }

        #endregion
    }
}
