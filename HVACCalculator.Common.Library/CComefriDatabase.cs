/*
 * Two-value enum, Europe and America, with default values 0 and 1.
 */
using Framework.Utils;

namespace HVACCalculator.Common.Library
{
   public enum CComefriDatabase
   {
      Europe,
      America,
   }
}
