using System.IO;
using System.Drawing;
using System.Drawing.Drawing2D;
using Framework.Drawing;
using HVAC.Common.Library;

namespace HVACCalculator.Common.Library
{
    public static class CHVACCalculatorCommon
    {
        public const int SignatureSmallFontSize = 10;

        public const int SignatureBigFontSize = 15;

        public const ContentAlignment SignatureAlignment = ContentAlignment.BottomRight;

        private static bool FIsDemo = false;

        public static bool IsDemo()
        {
            return FIsDemo;
        }

        public static bool IsDemoAndIsNotSystemUser()
        {
            return IsDemo(); 
        }

        public static void SetIsDemo(bool Value)
        {
            FIsDemo = Value;
        }

        public static string GetIsDemoParameter()
        {
            return "/IsDemo=" + IsDemoAndIsNotSystemUser().ToString();
        }

        public static Image DrawDemoVersion(Image Image)
        {
            if (!IsDemoAndIsNotSystemUser()) return Image;
            return CHVACCommon.DrawDemoVersion(Image);
        }

        public static Image DrawSoftwareSignature(Image Image, float Size, ContentAlignment Alignment = ContentAlignment.BottomRight)
        {
            return DrawDemoVersion(CDrawingHelper.DrawString(Image, "vendor-site.example", Size, null, null, Alignment, -3f, -3f));
        }

        public static Image DrawSoftwareSignature(Image Image, bool Small, ContentAlignment TextAlign = ContentAlignment.BottomRight)
        {
            return DrawSoftwareSignature(Image, Small ? SignatureSmallFontSize : SignatureBigFontSize, TextAlign);
        }

        public static Image DrawSoftwareSignature(Image Image)
        {
            return DrawSoftwareSignature(Image, true, ContentAlignment.BottomRight);
        }

        public static void DrawSoftwareSignature(string FileName, bool Small, ContentAlignment TextAlign = ContentAlignment.BottomRight)
        {
            if (File.Exists(FileName))
            { 
                using (Image Image = CDrawingHelper.LoadImageFromFile(FileName))
                {
                    DrawSoftwareSignature(Image, Small, TextAlign);
                    Image.Save(FileName);
                }
            }
        }

        public static void DrawSoftwareSignature(string FileName)
        {
            DrawSoftwareSignature(FileName, true, ContentAlignment.BottomRight);
        }
    }
}
