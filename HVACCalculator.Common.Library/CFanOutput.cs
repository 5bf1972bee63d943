/*
 * Byte-packed sequential record that receives results from a native multi-fan calculation. It
 * holds two fixed-length ANSI text fields, one 32-bit integer, then a run of single-precision
 * values. Field order and sizes form the binary contract with the native side.
 */
using System;
using System.Runtime.InteropServices;

namespace HVACCalculator.Common.Library
{
   //struct containing output of the Nicotra dll (GET_CALCULATION_MULTIFANS)
   [StructLayout(LayoutKind.Sequential, Pack = 1)]
   public struct CFanOutput
   {
      /// <summary>
      /// With Pack = 1 there is no padding, so the 18- and 12-character buffers sit directly before
      /// nrec; changing a SizeConst shifts the offset of every later field.
      /// </summary>
      [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 18)]
      public string Tipo;
      [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 12)]
      public string wrn;
      public Int32 nrec;
      /// <summary>
      /// From here on every field is a 4-byte float; inserting, removing or reordering any one of
      /// them misreads all the fields after it.
      /// </summary>
      public Single Eta;
      public Single Pvol;
      public Single Ptot;
      public Single Pstat;
      public Single Pdin;
      public Single Ngiri;
      public Single w;
      public Single Wel;
      public Single vper;
      public Single Vel;
      public Single Lwam;
      public Single Lwaa;
      public Single Ro;
      public Single NB;
      public Single Ns;
      public Single Nmax;
      public Single Wmax;
      public Single diam;
      public Single miner;
      public Single fl1;
      public Single fl2;
      public Single fl3;
      public Single fl4;
      public Single fl5;
      public Single NG;
      public Single Cw;
      public Single CN;
      public Single cps;
      public Single SPLm;
      public Single fr1m;
      public Single fr2m;
      public Single fr3m;
      public Single fr4m;
      public Single fr5m;
      public Single fr6m;
      public Single fr7m;
      public Single fr8m;
      public Single SPLa;
      public Single fr1a;
      public Single fr2a;
      public Single fr3a;
      public Single fr4a;
      public Single fr5a;
      public Single fr6a;
      public Single fr7a;
      public Single fr8a;
      public Single esp;
      public Single Q;
   };
}
