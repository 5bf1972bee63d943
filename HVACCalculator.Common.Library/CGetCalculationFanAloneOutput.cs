/*
 * Holds the results of one fan calculation: operating point, power and efficiency, and sound data
 * for the outlet and inlet sides. Each side's sound data is an overall level, a power value and
 * eight octave bands from 63 Hz to 8000 Hz. The helper methods check whether one side's sound data
 * is all zero and, if so, copy the other side's values across, so a result with only one side
 * filled can be completed. Because this is a struct, these methods change only the copy they are
 * called on.
 */
namespace HVACCalculator.Common.Library
{
	public struct CGetCalculationFanAloneOutput
	{
		public double ErrorCode;
		public double InstallationType;
		public double AirDensity;
		public double Temperature;
		public double Altitude;
		public double AirFlow;
		public double StaticPressureDrop;
		/// <summary>
		/// Computed rather than stored, so it always matches the two fields it is derived from; for
		/// example, a total of 500 and a static of 350 gives 150.
		/// </summary>
		public double DynamicPressureDrop
		{
			get
			{
				return TotalPressureDrop - StaticPressureDrop;
			}
		}
		public double TotalPressureDrop;
		public double FanRPM;
		public double ShaftPower;
		public double Efficiency;
		public double SoundPowerLevelOutletSide;
		public double SoundPowerOutletSide;
		public double SoundPowerInletSide;
		public double OctaveSpectrumOutletSide63Hz;
		public double OctaveSpectrumOutletSide125Hz;
		public double OctaveSpectrumOutletSide250Hz;
		public double OctaveSpectrumOutletSide500Hz;
		public double OctaveSpectrumOutletSide1000Hz;
		public double OctaveSpectrumOutletSide2000Hz;
		public double OctaveSpectrumOutletSide4000Hz;
		public double OctaveSpectrumOutletSide8000Hz;
		public double OctaveSpectrumInletSide63Hz;
		public double OctaveSpectrumInletSide125Hz;
		public double OctaveSpectrumInletSide250Hz;
		public double OctaveSpectrumInletSide500Hz;
		public double OctaveSpectrumInletSide1000Hz;
		public double OctaveSpectrumInletSide2000Hz;
		public double OctaveSpectrumInletSide4000Hz;
		public double OctaveSpectrumInletSide8000Hz;
		public double SmallestRequiredMotorPower;
		public double SoundPowerLevelInletSide;
		/// <summary>
		/// True only when the overall level, the power and all eight outlet bands are exactly 0.0;
		/// any single nonzero band makes it false.
		/// </summary>
		public bool IsOutletZero()
		{
			return SoundPowerLevelOutletSide == 0.0 &&
				   SoundPowerOutletSide == 0.0 &&
				   OctaveSpectrumOutletSide63Hz == 0.0 &&
				   OctaveSpectrumOutletSide125Hz == 0.0 &&
				   OctaveSpectrumOutletSide250Hz == 0.0 &&
				   OctaveSpectrumOutletSide500Hz == 0.0 &&
				   OctaveSpectrumOutletSide1000Hz == 0.0 &&
				   OctaveSpectrumOutletSide2000Hz == 0.0 &&
				   OctaveSpectrumOutletSide4000Hz == 0.0 &&
				   OctaveSpectrumOutletSide8000Hz == 0.0;
		}
		public bool IsInletZero()
		{
			return SoundPowerLevelInletSide == 0.0 &&
				   SoundPowerInletSide == 0.0 &&
				   OctaveSpectrumInletSide63Hz == 0.0 &&
				   OctaveSpectrumInletSide125Hz == 0.0 &&
				   OctaveSpectrumInletSide250Hz == 0.0 &&
				   OctaveSpectrumInletSide500Hz == 0.0 &&
				   OctaveSpectrumInletSide1000Hz == 0.0 &&
				   OctaveSpectrumInletSide2000Hz == 0.0 &&
				   OctaveSpectrumInletSide4000Hz == 0.0 &&
				   OctaveSpectrumInletSide8000Hz == 0.0;
		}
		/// <summary>
		/// Overwrites all ten inlet sound fields without checking them first, and leaves the
		/// non-sound fields unchanged.
		/// </summary>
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
		/// <summary>
		/// Mirror of OutletToInlet: all ten outlet sound fields are overwritten from the inlet
		/// side.
		/// </summary>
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
		/// <summary>
		/// Copies only when the inlet side is entirely zero and the outlet side has data, so
		/// existing inlet values are never replaced and two empty sides stay empty.
		/// </summary>
		public void CheckAndOutletToInlet()
		{
			if (IsInletZero() && !IsOutletZero()) OutletToInlet();
		}
		public void CheckAndInletToOutlet()
		{
			if (IsOutletZero() && !IsInletZero()) InletToOutlet();
		}
		public void CheckAndOutletToInletOrInletToOutlet()
		{
			// The second check sees the result of the first, and after either copy neither side is
			// all zero, so at most one copy happens per call.
			CheckAndOutletToInlet();
			CheckAndInletToOutlet();
		}
	}
}
