/*
 * Checks CCoils32Library.Calculate on a fixed coil request. One test compares the run through the
 * external program with the in-process run. One test checks the air-side pressure-drop limit,
 * which fails a steam coil but not a cooling coil. One test checks the two ways a calculation can
 * fail.
 */
using System.IO;
using HVACCalculator.Common.Library;
using Xunit;

namespace HVACCalculator.Tests
{
    public class Coils32Tests
    {
        /// <summary>
        /// Coil type codes passed as the second argument of TestData.SetCoilsEnums; 2 is used as
        /// cooling and 5 as steam.
        /// </summary>
        private const int Cooling = 2, Steam = 5;

        private static CCoils32Input Request(int CoilsType, double CoilLength = 1500)
        {
            var Input = new CCoils32Input { AirFlow = 10000.0, AirInletTemp = 30.0, AirInletRelHum = 50.0, AtmPressure = 101325.0, CoilHeight = 1000.0, CoilLength = CoilLength, FinPitch = 2.5, NRows = 4, NTubes = 40, NCirc = 10, TempFluidIn = 7.0, TempFluidOut = 12.0, CondensationTemp = 110.0, CoilsGeometry = "P25", FluidRate = 0.0, AirSideFoulingFactor = 0.0, FluidSideFoulingFactor = 0.0 };
            TestData.SetCoilsEnums(Input, 2, CoilsType, 1);
            return Input;
        }

        /// <summary>
        /// Each call gets a new output object, so no result from an earlier call can leak into the
        /// asserts.
        /// </summary>
        private static bool Calculate(bool External, CCoils32Input Input, out CCoils32Output Output)
        {
            Output = new CCoils32Output();
            return CCoils32Library.Calculate(External, ref Input, ref Output);
        }

        [Fact]
        public void CalculatesThroughTheProgramAsInProcess()
        {
            CCoils32Output External, Local;
            // The finally stops the helper process even when the assert throws, so no process
            // stays running for later tests.
            try
            {
                Assert.True(Calculate(true, Request(Cooling), out External));
            }
            finally { CCoils32Runner.StopProcess(); }
            // After the external run, both exchange files must be gone.
            Assert.False(File.Exists(CCoils32Library.GetInputFileName()));
            Assert.False(File.Exists(CCoils32Library.GetOutputFileName()));
            Assert.True(Calculate(false, Request(Cooling), out Local));
            Assert.Equal(17, External.Output.Length);
            // The two runs must agree element by element across all 17 values, not just on the
            // checked ones.
            Assert.Equal(Local.Output, External.Output);
            Assert.Equal(1, Local.Output[0]);
            Assert.InRange(Local.Output[2], 5, 20);
            Assert.InRange(Local.Output[13], 20, 100);
        }

        [Fact]
        public void SteamCoilNeedsAnAirSidePressureDropUnder100Pa()
        {
            CCoils32Output Output;
            Assert.True(Calculate(false, Request(Steam), out Output));
            Assert.True(Output.Output[13] < 100);
            // Shortening the coil from 1500 to 800 raises Output[13] to 100 or more, and the steam
            // coil is then refused. A cooling coil of the same length still succeeds.
            Assert.False(Calculate(false, Request(Steam, 800), out Output));
            Assert.True(Output.Output[13] >= 100);
            Assert.True(Calculate(false, Request(Cooling, 800), out Output));
        }

        [Fact]
        public void InvalidRequestOrComponentErrorGivesFalse()
        {
            CCoils32Output Output;
            var Input = Request(Cooling);
            // An AirFlow of zero is refused with Output[0] at 0 and no message, unlike the
            // malformed NRows below, which does set ErrorMessage.
            Input.AirFlow = 0.0;
            Assert.False(Calculate(false, Input, out Output));
            Assert.Equal(0, Output.Output[0]);
            Assert.Null(Output.ErrorMessage);
            Input = Request(Cooling);
            Input.NRows = "four";
            Assert.False(Calculate(false, Input, out Output));
            Assert.NotNull(Output.ErrorMessage);
        }
    }
}
