using System.Drawing;
using System.IO;
using Framework.Drawing;
using HVAC.Common.Library;

namespace HVACCalculator.Common.Library
{
  public static class CHVACCalculatorCommon
  {
    #region Constants

    public const int
      SignatureSmallFontSize = 10;

    public const int
      SignatureBigFontSize = 15;

    public const ContentAlignment
      SignatureAlignment = ContentAlignment.BottomRight;

    #endregion Constants

    #region Functions

    public static Image DrawDemoVersion(Image Image)
    {
      if (IsDemoAndIsNotSystemUser())
      {
        return CHVACCommon.DrawDemoVersion(Image);
      }
      return Image;
    }

    public static Image DrawSoftwareSignature(Image Image, float Size, ContentAlignment Alignment = ContentAlignment.BottomRight)
    {
      return DrawDemoVersion(CDrawingHelper.DrawString(Image, "signature.example", Size, Alignment: Alignment, VPad: -3, HPad: -3)); //VPad e HPad negativi per allontanare la scritta dal bordo
    }

    public static Image DrawSoftwareSignature(Image Image, bool Small, ContentAlignment TextAlign = ContentAlignment.BottomRight)
    {
      return DrawSoftwareSignature(Image, Small ? SignatureSmallFontSize : SignatureBigFontSize, TextAlign);
    }

    public static Image DrawSoftwareSignature(Image Image)
    {
      return DrawSoftwareSignature(Image, true);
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
      DrawSoftwareSignature(FileName, true);
    }

    public static bool IsDemoAndIsNotSystemUser()
    {
      return IsDemo();
    }

    public static string GetIsDemoParameter()
    {
      return "/IsDemo=" + IsDemoAndIsNotSystemUser().ToString();
    }

    #endregion Functions

    #region Properties

    private static bool
      FIsDemo = false;

    public static void SetIsDemo(bool Value)
    {
      FIsDemo = Value;
    }

    public static bool IsDemo()
    {
      return FIsDemo;
    }

    #endregion Properties

  }
}
