/*
 * Keeps process-wide static state: a flag and a shared list of fan descriptions that other code
 * can add to and read back. GetNotDefinedFans copies the list out, and ClearNotDefinedFans resets
 * it. CFanInfo is one fan record with a tab-separated export line and a readable dump.
 * CFanInfoList finds a record by trademark, name and the spark-proof and epoxy flags.
 */
using System;
using System.Collections.Generic;
using Framework.Drawing;
using Framework.Serialization;
using Framework.Utils;
using ZedGraph;
using System.Windows.Forms;

namespace HVACCalculator.Common.Library
{
  public static class CFanCommon
  {
    #region Properties

    /// <summary>
    /// Static, so one value is shared by every caller in the process; false until some caller sets
    /// it.
    /// </summary>
    public static bool External { get; set; } = false;

    /// <summary>
    /// The private setter keeps this one list instance for the process's lifetime, but the list
    /// itself is exposed, so callers can add or remove entries directly.
    /// </summary>
    public static CFanInfoList NotDefinedFans { get; private set; } = new CFanInfoList();

    #endregion Properties

    #region Public Methods

    public static CFanInfo[] GetNotDefinedFans()
    {
      // Returns null instead of an empty array when the list has no entries, so callers must check
      // for null before iterating.
      if (NotDefinedFans.IsNullOrEmpty())
      {
        return null;
      }
      // ToArray builds a new array, so later adds or clears on the shared list don't change it,
      // though the CFanInfo objects inside are the same instances.
      return NotDefinedFans.ToArray();
    }

    public static void ClearNotDefinedFans()
    {
      // Empties the list in place; arrays already handed out by GetNotDefinedFans keep their
      // entries.
      NotDefinedFans.Clear();
    }

    public static bool IsControlShiftAltPressed()
    {
      // Exact equality is true only when Shift, Ctrl and Alt are all held; Shift+Ctrl alone gives
      // false.
      return Control.ModifierKeys == (Keys.Shift | Keys.Control | Keys.Alt);
    }

    #endregion Public Methods

  }

  public class CFanInfo
  {
    #region Properties

    public CFanTrademark
      Trademark { get; set; }

    public CFanType
      FanType { get; set; }

    public string
      FanName { get; set; }

    public CMotorStatus
      MotorStatus { get; set; }

    public CMotorType
      MotorType { get; set; }

    public Boolean
      SparkProof { get; set; }

    public Boolean
      EpoxyCoated { get; set; }

    public CFanFrameType
      FrameType { get; set; }

    public Double
      Width { get; set; }

    public Double
      Height { get; set; }

    public Double
      Length { get; set; }

    public Double
      Diameter { get; set; }

    public Double
      ShaftDiameter { get; set; }

    public Double
      OutletWidth { get; set; }

    public Double
      OutletHeight { get; set; }

    public Double
      Weight { get; set; }

    public Double
      Price { get; set; }

    public Int32
      CurrencyID { get; set; }

    public string
      Info { get; set; }

    #endregion Properties

    #region Construction and Destruction

    public CFanInfo() : base()
    {
    }

    /// <summary>
    /// Only the first three arguments are required; omitted ones give a separate AC motor, no spark
    /// proof or epoxy, a single frame, zero sizes, weight, price and currency, and null Info.
    /// </summary>
    public CFanInfo(CFanTrademark Trademark, CFanType FanType, string FanName, CMotorStatus MotorStatus = CMotorStatus.Separate, CMotorType MotorType = CMotorType.AC, Boolean SparkProof = false, Boolean EpoxyCoated = false, CFanFrameType FrameType = CFanFrameType.SingleFrame, Double Width = 0, Double Height = 0, Double Length = 0, Double Diameter = 0, Double ShaftDiameter = 0, Double OutletWidth = 0, Double OutletHeight = 0, Double Weight = 0, Double Price = 0, Int32 CurrencyID = 0, string Info = null) : this()
    {
      this.Trademark = Trademark;
      this.FanType = FanType;
      this.FanName = FanName;
      this.MotorStatus = MotorStatus;
      this.MotorType = MotorType;
      this.SparkProof = SparkProof;
      this.EpoxyCoated = EpoxyCoated;
      this.FrameType = FrameType;
      this.Width = Width;
      this.Height = Height;
      this.Length = Length;
      this.Diameter = Diameter;
      this.ShaftDiameter = ShaftDiameter;
      this.OutletWidth = OutletWidth;
      this.OutletHeight = OutletHeight;
      this.Weight = Weight;
      this.Price = Price;
      this.CurrencyID = CurrencyID;
      this.Info = Info;
    }

    #endregion Construction and Destruction

    #region Public Methods

    public string GetInfoAsString()
    {
      // Produces one line of 19 tab-separated fields in property order, ending with a newline, so
      // successive calls can be appended to form a table. Numbers use the current culture, so 1.5
      // may print as "1,5", and a null FanName or Info becomes an empty field.
      return
         Trademark.ToString()
        + "\t" + FanType.ToString()
        + "\t" + FanName
        + "\t" + MotorStatus.ToString()
        + "\t" + MotorType.ToString()
        + "\t" + SparkProof.ToString()
        + "\t" + EpoxyCoated.ToString()
        + "\t" + FrameType.ToString()
        + "\t" + Width.ToString()
        + "\t" + Height.ToString()
        + "\t" + Length.ToString()
        + "\t" + Diameter.ToString()
        + "\t" + ShaftDiameter.ToString()
        + "\t" + OutletWidth.ToString()
        + "\t" + OutletHeight.ToString()
        + "\t" + Weight.ToString()
        + "\t" + Price.ToString()
        + "\t" + CurrencyID.ToString()
        + "\t" + Info
        + Environment.NewLine;
    }

    public override string ToString()
    {
      // base.ToString() yields the full type name here, so output starts like
      // "HVACCalculator.Common.Library.CFanInfo-Trademark = ..." followed by comma-separated name
      // and value pairs.
      return
        base.ToString()
        + "-" + "Trademark = " + Trademark.ToString()
        + ", " + "FanType = " + FanType.ToString()
        + ", " + "FanName = " + FanName
        + ", " + "MotorStatus = " + MotorStatus.ToString()
        + ", " + "MotorType = " + MotorType.ToString()
        + ", " + "SparkProof = " + SparkProof.ToString()
        + ", " + "EpoxyCoated = " + EpoxyCoated.ToString()
        + ", " + "FrameType = " + FrameType.ToString()
        + ", " + "Width = " + Width.ToString()
        + ", " + "Height = " + Height.ToString()
        + ", " + "Length = " + Length.ToString()
        + ", " + "Diameter = " + Diameter.ToString()
        + ", " + "ShaftDiameter = " + ShaftDiameter.ToString()
        + ", " + "OutletWidth = " + OutletWidth.ToString()
        + ", " + "OutletHeight = " + OutletHeight.ToString()
        + ", " + "Weight = " + Weight.ToString()
        + ", " + "Price = " + Price.ToString()
        + ", " + "CurrencyID = " + CurrencyID.ToString()
        + ", " + "Info = " + Info;
    }

    #endregion Public Methods

  }

  public class CFanInfoList : List<CFanInfo>
  {
    #region Properties

    /// <summary>
    /// Linear search that returns the first entry whose trademark, name (compared through
    /// CUtils.InvariantCompare) and both flags match, or null if none does. The flags default to
    /// false, so [t, "X"] does not find an entry stored with SparkProof true.
    /// </summary>
    public CFanInfo this[CFanTrademark Trademark, string FanName, Boolean SparkProof = false, Boolean EpoxyCoated = false]
    {
      get
      {
        foreach (CFanInfo Fan in this)
        {
          if ((Fan.Trademark == Trademark) && CUtils.InvariantCompare(Fan.FanName, FanName) && (Fan.SparkProof == SparkProof) && (Fan.EpoxyCoated == EpoxyCoated))
          {
            return Fan;
          }
        }
        return null;
      }
    }

    #endregion Properties

    #region Construction and Destruction

    public CFanInfoList() : base()
    {
    }

    #endregion Construction and Destruction

  }
}
