/*
 * Embedded COM interop flag where PrintingTestfile is 1 and JumpPrintingTestfile is 0.
 */
using System.Runtime.InteropServices;

namespace Coils32
{
  [TypeIdentifier("fc693bbc-10a7-42f1-bdf3-783d93e022ee", "Coils32.TestConstants")]
  [Guid("845D703A-9D9D-4830-9C96-A222C5923082")]
  public enum TestConstants
  {
    PrintingTestfile = 1,
    JumpPrintingTestfile = 0
  } ;
}
