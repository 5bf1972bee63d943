using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Framework.IO;
using Framework.Serialization;
using Framework.Utils;
using Framework.Drawing;


namespace HVACCalculator.Common.Library
{
  public static class CFanChartLibrary
  {
    #region Constants

    public const string
      InputFileName = "FanChartInput.xml";

    #endregion Constants

    #region Public Methods

    public static string GetInputFileName()
    {
      return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, InputFileName);
    }

    public static void DeleteInputFile()
    {
      CIOHelper.CallFileAccessMethod(() =>
      {
        CIOHelper.DeleteFile(GetInputFileName());
      });
    }

    public static void SerializeInput(CFanChartInput Value)
    {
      CIOHelper.CallFileAccessMethod(() =>
      {
        CXmlSerializer.SerializeToFile(Value, GetInputFileName());
      });
    }

    public static void DeSerializeInput(ref CFanChartInput Value)
    {
      CFanChartInput Result = Value;
      CIOHelper.CallFileAccessMethod(() =>
      {
        Result = CXmlSerializer.DeSerializeFromFile((Object)Result, GetInputFileName()) as CFanChartInput;
      });
      Value = Result;
    }

    public static void DrawChart(CFanChartInput Input)
    {
      if (Input.Trademark == CFanTrademark.Nicotra)
      {
        Image Image = CNicotraLibrary.DrawChart(Input.FanName, Input.AirFlow, Input.PressureDrop, Input.AirDensity, Input.MotorPowerCorrection, Input.Width, Input.Height);
        if (Image != null)
        {
          Image.Save(Input.FileName, ImageFormat.Png);
        }
      }
      else if (Input.Trademark == CFanTrademark.Comefri)
      {
        CComefriLibrary.DrawChart(Input.Database, Input.FanName, Input.AirFlow, Input.Rpm, Input.PressureDrop, Input.Temperature, Input.AirDensity, Input.Altitude, Input.FileName, Input.Width, Input.Height);
      }
      else if (Input.Trademark == CFanTrademark.SolerPalau)
      {
        Image Image = CSolerPalauLibrary.DrawChart(Input.FanType, Input.FanName, Input.AirFlow, Input.PressureDrop, Input.AirDensity, Input.Temperature, Input.MotorPowerCorrection, Input.Width, Input.Height);
        if (Image != null)
        {
          Image.Save(Input.FileName, ImageFormat.Png);
        }
      }
      else if (Input.Trademark == CFanTrademark.Sanmu)
      {
        CSanmuLibrary.DrawChart(Input.MotorStatus, Input.FanName, Input.AirFlow, Input.PressureDrop, Input.AirDensity, Input.Temperature, Input.MotorPowerCorrection, Input.FileName, Input.Width, Input.Height);
      }
    }

    public static byte[] DrawChartByProcess(CFanChartInput Input, bool ReturnFile = true)
    {
      string ExecutableFileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "HVACCalculator.FanChart.exe");
      if (File.Exists(ExecutableFileName))
      {
        SerializeInput(Input);
        CUtils.StartProcess(ExecutableFileName, CHVACCalculatorCommon.GetIsDemoParameter());
        DeleteInputFile();
        if ((ReturnFile) && (File.Exists(Input.FileName)))
        {
          Byte[] Result = File.ReadAllBytes(Input.FileName);
          CIOHelper.DeleteFile(Input.FileName);
          return Result;
        }
      }
      return null;
    }

    #endregion Public Methods

  }
}
