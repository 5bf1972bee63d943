using Framework.Utils;

namespace HVACCalculator.Common.Library
{
  public struct CGetCalculationFanAloneOutput
  {
    #region Properties

    public double DynamicPressureDrop => TotalPressureDrop - StaticPressureDrop;

    public double
      ErrorCode,
      InstallationType,
      AirDensity,
      Temperature,
      Altitude,
      AirFlow,
      StaticPressureDrop,
      TotalPressureDrop,
      FanRPM,
      ShaftPower,
      Efficiency,
      SoundPowerLevelOutletSide,
      SoundPowerOutletSide,
      SoundPowerInletSide,
      OctaveSpectrumOutletSide63Hz,
      OctaveSpectrumOutletSide125Hz,
      OctaveSpectrumOutletSide250Hz,
      OctaveSpectrumOutletSide500Hz,
      OctaveSpectrumOutletSide1000Hz,
      OctaveSpectrumOutletSide2000Hz,
      OctaveSpectrumOutletSide4000Hz,
      OctaveSpectrumOutletSide8000Hz,
      OctaveSpectrumInletSide63Hz,
      OctaveSpectrumInletSide125Hz,
      OctaveSpectrumInletSide250Hz,
      OctaveSpectrumInletSide500Hz,
      OctaveSpectrumInletSide1000Hz,
      OctaveSpectrumInletSide2000Hz,
      OctaveSpectrumInletSide4000Hz,
      OctaveSpectrumInletSide8000Hz,
      SmallestRequiredMotorPower,
      SoundPowerLevelInletSide;

    #endregion Properties

    #region Public Methods

    public bool IsOutletZero()
    {
      return
        (SoundPowerLevelOutletSide == 0)
        && (SoundPowerOutletSide == 0)
        && (OctaveSpectrumOutletSide63Hz == 0)
        && (OctaveSpectrumOutletSide125Hz == 0)
        && (OctaveSpectrumOutletSide250Hz == 0)
        && (OctaveSpectrumOutletSide500Hz == 0)
        && (OctaveSpectrumOutletSide1000Hz == 0)
        && (OctaveSpectrumOutletSide2000Hz == 0)
        && (OctaveSpectrumOutletSide4000Hz == 0)
        && (OctaveSpectrumOutletSide8000Hz == 0);
    }

    public bool IsInletZero()
    {
      return
        (SoundPowerLevelInletSide == 0)
        && (SoundPowerInletSide == 0)
        && (OctaveSpectrumInletSide63Hz == 0)
        && (OctaveSpectrumInletSide125Hz == 0)
        && (OctaveSpectrumInletSide250Hz == 0)
        && (OctaveSpectrumInletSide500Hz == 0)
        && (OctaveSpectrumInletSide1000Hz == 0)
        && (OctaveSpectrumInletSide2000Hz == 0)
        && (OctaveSpectrumInletSide4000Hz == 0)
        && (OctaveSpectrumInletSide8000Hz == 0);
    }

    public void OutletToInlet()
    {
      SoundPowerLevelInletSide = SoundPowerLevelOutletSide;
      SoundPowerInletSide = SoundPowerOutletSide;
      OctaveSpectrumInletSide63Hz = OctaveSpectrumOutletSide63Hz;
      OctaveSpectrumInletSide125Hz = OctaveSpectrumOutletSide125Hz;
      OctaveSpectrumInletSide250Hz = OctaveSpectrumOutletSide250Hz;
      OctaveSpectrumInletSide500Hz = OctaveSpectrumOutletSide500Hz;
      OctaveSpectrumInletSide1000Hz = OctaveSpectrumOutletSide1000Hz;
      OctaveSpectrumInletSide2000Hz = OctaveSpectrumOutletSide2000Hz;
      OctaveSpectrumInletSide4000Hz = OctaveSpectrumOutletSide4000Hz;
      OctaveSpectrumInletSide8000Hz = OctaveSpectrumOutletSide8000Hz;
    }

    public void InletToOutlet()
    {
      SoundPowerLevelOutletSide = SoundPowerLevelInletSide;
      SoundPowerOutletSide = SoundPowerInletSide;
      OctaveSpectrumOutletSide63Hz = OctaveSpectrumInletSide63Hz;
      OctaveSpectrumOutletSide125Hz = OctaveSpectrumInletSide125Hz;
      OctaveSpectrumOutletSide250Hz = OctaveSpectrumInletSide250Hz;
      OctaveSpectrumOutletSide500Hz = OctaveSpectrumInletSide500Hz;
      OctaveSpectrumOutletSide1000Hz = OctaveSpectrumInletSide1000Hz;
      OctaveSpectrumOutletSide2000Hz = OctaveSpectrumInletSide2000Hz;
      OctaveSpectrumOutletSide4000Hz = OctaveSpectrumInletSide4000Hz;
      OctaveSpectrumOutletSide8000Hz = OctaveSpectrumInletSide8000Hz;
    }

    public void CheckAndOutletToInlet()
    {
      if (IsInletZero() && !IsOutletZero())
      {
        OutletToInlet();
      }
    }

    public void CheckAndInletToOutlet()
    {
      if (IsOutletZero() && !IsInletZero())
      {
        InletToOutlet();
      }
    }

    public void CheckAndOutletToInletOrInletToOutlet()
    {
      CheckAndOutletToInlet();
      CheckAndInletToOutlet();
    }

    #endregion Public Methods

  }
}
