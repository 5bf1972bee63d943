namespace Framework.Misc.UnitConverter
{
	/// <summary>
	/// The kinds of unit, one for each array of CUnitConverter.Units, in that order.
	/// </summary>
	public enum CUnitType
	{
		Length, Angle, Area, Volume, Time, Velocity, Acceleration, Mass, Density, SpecificVolume,
		SpecificFanPower, Force, Pressure, MomentOfInertia, Energy, SpecificEnergy, Power, Temperature, Flow, MassFlow, LengthMass, Sound,
		RotationSpeed, Percentage
	}
}
