/*
 * Named safety factor settings declared as an embedded COM interop enum.
 */
using System.Runtime.InteropServices;

namespace Coils32
{
  [TypeIdentifier("fc693bbc-10a7-42f1-bdf3-783d93e022ee", "Coils32.SecurityFactorConstants")]
  [Guid("36082125-B55C-4565-A924-FBAF4B9C3270")]
  public enum SecurityFactorConstants
    {
    /// <summary>
    /// Twelve members share the value 1, so comparisons and switches cannot tell them apart; only
    /// SecurityF_plus50 has its own value, 0.
    /// </summary>
    SecurityF_minus10 = 1,
    SecurityF_minus05 = 1,
    SecurityF_minus00 = 1,
    SecurityF_plus05 = 1,
    SecurityF_plus10 = 1,
    SecurityF_plus15 = 1,
    SecurityF_plus20 = 1,
    SecurityF_plus25 = 1,
    SecurityF_plus30 = 1,
    SecurityF_plus35 = 1,
    SecurityF_plus40 = 1,
    SecurityF_plus45 = 1,
    SecurityF_plus50 = 0
  } ;
}
