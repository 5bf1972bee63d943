/*
 * Calculation mode values for a COM type library, embedded through TypeIdentifier so the numbers
 * must match it.
 */
using System.Runtime.InteropServices;

namespace Coils32
{
  [TypeIdentifier("fc693bbc-10a7-42f1-bdf3-783d93e022ee", "Coils32.CalculationModeConstants")]
  [Guid("09579788-3CCB-4367-AB56-ABE3F0F3CD92")]
  public enum CalculationModeConstants
  {
    WithoutFluidRate = 2,
    WithFluidRate = 1,
  }
}
