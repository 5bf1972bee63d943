/*
 * Fluid and phase kinds for the embedded COM interop type, with values numbered 1 to 7.
 */
using System.Runtime.InteropServices;

namespace Coils32
{
  [TypeIdentifier("fc693bbc-10a7-42f1-bdf3-783d93e022ee", "Coils32.FluidTypeConstants")]
  [Guid("71CE8BA8-FF2A-4B1B-ABF2-9CB9913949D7")]
  public enum FluidTypeConstants
    {
    LiquidPure = 1, 
    /// <summary>
    /// The declaration order differs from the numeric order: 3 comes before 2, so the declared
    /// position of a member is not its value.
    /// </summary>
    LiquidMixture = 3,
    GasPure = 2,
    GasMixture = 4,
    LiquidPhase = 5,
    VaporPhase = 6,
    BiPhase = 7
  }
}
