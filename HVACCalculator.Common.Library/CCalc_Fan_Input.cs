/*
 * Sequential input record for a native fan calculation, packed to 4 bytes: four doubles, four
 * ints, then two fixed-size ANSI text buffers, all marshalled by value in declaration order.
 */
using System.Runtime.InteropServices;

namespace HVACCalculator.Common.Library
{
   //struct used to input data to the Comefri dll (calc_fan)
   [StructLayout(LayoutKind.Sequential,
          CharSet = CharSet.Ansi,
          Pack = 4)]
   public struct CCalc_Fan_Input
   {
      public double vreq;
      public double preq;
      public double rotq;
      public double ro20;
      public int total;
      public int isfreout;
      public int diameter;
      public int debug_level;
      /// <summary>
      /// Field order, types and SizeConst values form the binary contract with the native side;
      /// changing any of them moves every later byte.
      /// </summary>
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 31)]
      public string fancode;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4)]
      public string serie;
   };
}
