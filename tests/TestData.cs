using System;
using HVACCalculator.Common.Library;

namespace HVACCalculator.Tests
{
    /// <summary>
    /// The Coils32 enums are embedded COM interop types, which another assembly cannot name; tests set them by value.
    /// </summary>
    internal static class TestData
    {
        internal static void SetCoilsEnums(CCoils32Input Input, int CalculationMode, int CoilsType, int FluidType)
        {
            Set(Input, "CalculationMode", CalculationMode);
            Set(Input, "CoilsType", CoilsType);
            Set(Input, "FluidType", FluidType);
        }

        private static void Set(object Target, string Name, int Value)
        {
            var Property = Target.GetType().GetProperty(Name);
            Property.SetValue(Target, Enum.ToObject(Property.PropertyType, Value));
        }
    }
}
