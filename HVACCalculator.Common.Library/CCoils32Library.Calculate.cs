/*
 * Hands a request to the coil component and reads back its result vector.
 */
namespace HVACCalculator.Common.Library
{
  public static partial class CCoils32Library
  {
    /// <summary>
    /// Sets every request value on the component from Coil, runs it and copies its 17-value result
    /// vector into Output.Output.
    /// </summary>
    public static void Calculate(CCoils32Input Input, CCoils32Output Output)
    {
      // Coils32 is a local alias for whatever Coil returns. Every assignment below writes into
      // that object, and the results are read back from the same object after the run.
      var Coils32 = Coil;
      // All 31 request values are copied before the run; a component value not assigned here keeps
      // whatever the component already held.
      Coils32.AirFlow = Input.AirFlow;
      Coils32.AirInletRelHum = Input.AirInletRelHum;
      Coils32.AirInletTemp = Input.AirInletTemp;
      Coils32.AirSideFoulingFactor = Input.AirSideFoulingFactor;
      Coils32.AtmPressure = Input.AtmPressure;
      Coils32.CalculationMode = Input.CalculationMode;
      Coils32.CoilHeight = Input.CoilHeight;
      Coils32.CoilLength = Input.CoilLength;
      Coils32.CoilsGeometry = Input.CoilsGeometry;
      Coils32.CoilsType = Input.CoilsType;
      Coils32.CondensationTemp = Input.CondensationTemp;
      Coils32.EvaporationTemp = Input.EvaporationTemp;
      Coils32.FinMaterialCode = Input.FinMaterialCode;
      Coils32.FinPitch = Input.FinPitch;
      Coils32.FluidCode = Input.FluidCode;
      Coils32.FluidRate = Input.FluidRate;
      Coils32.FluidSideFoulingFactor = Input.FluidSideFoulingFactor;
      Coils32.FluidType = Input.FluidType;
      Coils32.GasPressure = Input.GasPressure;
      Coils32.GSotr = Input.GSotr;
      Coils32.GSurr = Input.GSurr;
      Coils32.NCirc = Input.NCirc;
      Coils32.NRows = Input.NRows;
      Coils32.NTubes = Input.NTubes;
      Coils32.Press = Input.Press;
      Coils32.PrintingTest = Input.PrintingTest;
      Coils32.Rapl = Input.Rapl;
      Coils32.SecurityFactor = Input.SecurityFactor;
      Coils32.TempFluidIn = Input.TempFluidIn;
      Coils32.TempFluidOut = Input.TempFluidOut;
      Coils32.TubeMaterialCode = Input.TubeMaterialCode;
      // This overload runs the component in place, so the Output(I) reads below only reflect this
      // request after it returns.
      Calculate(Coils32);
      var Result = new double[17];
      for(var I = 0; I < Result.Length; I++)
      {
        Result[I] = Coils32.Output(I);
      }
      Output.Output = Result;
    }
  }
}
