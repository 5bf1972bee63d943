/*
 * Declares a COM interface, keyed by its GUID and using IUnknown-only binding, that is implemented
 * outside .NET. Callers set inputs through write-only properties and then call Show. Most inputs
 * are typed object, so they cross as COM VARIANTs; the mode, coil, fluid, test and security-factor
 * inputs use their own enum types.
 */
using System.Runtime.InteropServices;

namespace Coils32
{
  /// <summary>
  /// The coil component's interface: each request value is set, Show calculates, and Output(I)
  /// reads element I of the result vector that CCoils32Output documents.
  /// </summary>
  [ComImport]
  [Guid("6571DDBA-C373-4615-9A7B-A356FB8E3A93")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface ShowCoils32
  {
    object AirFlow { set; }
    object AirInletRelHum { set; }
    object AirInletTemp { set; }
    object AirSideFoulingFactor { set; }
    object AtmPressure { set; }
    CalculationModeConstants CalculationMode { set; }
    object CoilHeight { set; }
    object CoilLength { set; }
    object CoilsGeometry { set; }
    CoilsTypeConstants CoilsType { set; }
    object CondensationTemp { set; }
    object EvaporationTemp { set; }
    object FinMaterialCode { set; }
    object FinPitch { set; }
    object FluidCode { set; }
    object FluidRate { set; }
    object FluidSideFoulingFactor { set; }
    FluidTypeConstants FluidType { set; }
    object GasPressure { set; }
    object GSotr { set; }
    object GSurr { set; }
    object NCirc { set; }
    object NRows { set; }
    object NTubes { set; }
    object Press { set; }
    TestConstants PrintingTest { set; }
    object Rapl { set; }
    SecurityFactorConstants SecurityFactor { set; }
    object TempFluidIn { set; }
    object TempFluidOut { set; }
    object TubeMaterialCode { set; }
    /// <summary>
    /// Runs the calculation on whatever inputs have been set so far, so every needed property must
    /// be assigned before this call.
    /// </summary>
    void Show();
    /// <summary>
    /// Returns one double from the result of the last Show call; the meaning of each index is
    /// defined outside this interface.
    /// </summary>
    double Output(int Index);
  }
}
