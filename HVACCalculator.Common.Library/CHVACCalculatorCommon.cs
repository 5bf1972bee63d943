/*
 * Keeps a process-wide demo flag and stamps images with a vendor signature text, plus a demo mark
 * when the flag is set. Every signature overload ends in the one taking a numeric size; the
 * file-name overloads load an image, draw on it and save it back to the same path.
 */
using System;
using System.IO;
using Framework.Drawing;
using Framework.Utils;
using HVAC.Common.Library;
using System.Drawing;

namespace HVACCalculator.Common.Library
{
    public static class CHVACCalculatorCommon
    {
        /// <summary>
        /// Defaults to false until SetIsDemo is called, and is shared by all callers in the
        /// process.
        /// </summary>
        private static Boolean FIsDemo;

        public static Boolean KlingenburgOldPriceLibrary;

        public static Boolean IsDemo()
        {
            return FIsDemo;
        }

        public static Boolean IsDemoAndIsNotSystemUser()
        {
            return IsDemo();
        }

        public static void SetIsDemo(Boolean Value)
        {
            FIsDemo = Value;
        }

        /// <summary>
        /// Boolean.ToString gives "True" or "False", so the result is "/IsDemo=True" or
        /// "/IsDemo=False".
        /// </summary>
        public static String GetIsDemoParameter()
        {
            return "/IsDemo=" + IsDemoAndIsNotSystemUser().ToString();
        }

        public static Image DrawDemoVersion(Image Image)
        {
            // Outside demo mode the same image is returned and CHVACCommon is not called.
            if (!IsDemoAndIsNotSystemUser()) return Image;
            return CHVACCommon.DrawDemoVersion(Image);
        }
        
        public const Int32 SignatureSmallFontSize = 10;
        public const Int32 SignatureBigFontSize = 15;
        public const ContentAlignment SignatureAlignment = ContentAlignment.BottomRight;

        public static Image DrawSoftwareSignature(Image Image, Single Size, ContentAlignment Alignment = SignatureAlignment)
        {
            return DrawDemoVersion(CDrawingHelper.DrawString(Image, "software-vendor.example", Size, Alignment: Alignment, XOffset: -3F, YOffset: -3F));
        }

        public static Image DrawSoftwareSignature(Image Image, Boolean Small, ContentAlignment TextAlign = SignatureAlignment)
        {
            // Small selects size 10, otherwise 15.
            return DrawSoftwareSignature(Image, Small ? SignatureSmallFontSize : SignatureBigFontSize, TextAlign);
        }

        public static Image DrawSoftwareSignature(Image Image)
        {
            return DrawSoftwareSignature(Image, true, SignatureAlignment);
        }

        public static void DrawSoftwareSignature(String FileName, Boolean Small, ContentAlignment TextAlign = SignatureAlignment)
        {
            // A missing file is silently skipped, with no exception.
            if (File.Exists(FileName))
            {
                using (var Image = CDrawingHelper.LoadImageFromFile(FileName))
                {
                    DrawSoftwareSignature(Image, Small, TextAlign);
                    Image.Save(FileName);
                }
            }
        }

        public static void DrawSoftwareSignature(String FileName)
        {
            DrawSoftwareSignature(FileName, true);
        }
    }
}
