/*
 * Coil kinds numbered 1 to 6, declared as an embedded COM interop enum whose values must match the
 * type library.
 */
using System.Runtime.InteropServices;

namespace Coils32
{
  [TypeIdentifier("fc693bbc-10a7-42f1-bdf3-783d93e022ee", "Coils32.CoilsTypeConstants")]
  [Guid("7D6E06C8-9A52-4E03-B342-C586A6B6301C")]
  public enum CoilsTypeConstants
  {
    Heating = 1,
    Cooling = 2,
    Condensing = 3,
    DirectExpansion = 4,
    Steam = 5,
    Pumpevaporator = 6
  } ;
}
