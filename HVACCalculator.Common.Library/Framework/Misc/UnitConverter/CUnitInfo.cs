namespace Framework.Misc.UnitConverter
{
	/// <summary>
	/// A unit: a value in it is BaseValue + Factor * the value in the base unit of its kind.
	/// </summary>
	public class CUnitInfo
	{
		public string Name { get; private set; }
		public string ShortName { get; private set; }
		public double Factor { get; private set; }
		public double BaseValue { get; private set; }

		public CUnitInfo(string Name, string ShortName, double Factor)
			: this(Name, ShortName, 0, Factor)
		{
		}

		public CUnitInfo(string Name, string ShortName, double BaseValue, double Factor)
		{
			this.Name = Name;
			this.ShortName = ShortName;
			this.BaseValue = BaseValue;
			this.Factor = Factor;
		}
	}
}
