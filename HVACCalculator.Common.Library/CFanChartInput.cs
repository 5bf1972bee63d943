/*
 * Property bag holding the inputs for drawing a fan chart: which fan to use, the operating point
 * and air conditions to evaluate it at, and the output file name and width and height.
 */
using System.Xml.Serialization;

namespace HVACCalculator.Common.Library
{
  public class CFanChartInput
  {
    #region Properties

    public CFanTrademark
      Trademark { get; set; }

    public CFanType
      FanType { get; set; }

    public CMotorStatus
      MotorStatus { get; set; }

    public CComefriDatabase
      Database { get; set; }

    public string
      FanName { get; set; }

    public double
      AirFlow { get; set; }

    public int
      // For Comefri
      Rpm { get; set; }

    public double
      PressureDrop { get; set; }

    public double
      Temperature { get; set; }

    public double
      AirDensity { get; set; }

    public double
      Altitude { get; set; }

    public double
      MotorPowerCorrection { get; set; }

    public string
      FileName { get; set; }

    public int
      Width { get; set; }

    public int
      Height { get; set; }

    #endregion Properties

    #region Construction and Destruction

    /// <summary>
    /// Sets nothing, so numeric properties start at zero and reference properties at null until the
    /// caller fills them.
    /// </summary>
    public CFanChartInput()
    {
    }

    #endregion Construction and Destruction

  }
}
