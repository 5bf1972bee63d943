/*
 * Wraps a native fan-selection library through a few extern entry points, five fixed lists of
 * model names grouped by family, and helpers that build CFanInfo records, calculate operating
 * points and draw charts. The main path is the CalculateFan overload that takes a CFanType. On a
 * first call or a change of family it calculates every model of that family, caches the successful
 * results in the static Fans list and registers any models not yet known in
 * CFanCommon.NotDefinedFans. Later calls answer from that cache. Fans, PreviousFanType and Chart
 * are static state shared by every caller in the process, and Clear resets the first two so the
 * next call scans again.
 */
using System.Collections.Generic;

using Framework.Utils;

using HVACCalculator.Common.Library;
using HVACCalculator.Windows.Library;

using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;

namespace HVACCalculator.Common.Library
{
    /// <summary>
    /// Static holder for the native bindings, the model lists and the shared calculation cache;
    /// nothing here is per instance, so every caller sees the same Fans, PreviousFanType and Chart.
    /// </summary>
    public static class CNicotraLibrary
    {
        /// <summary>
        /// Gives the native library a directory to search; the static constructor is the only
        /// caller shown. The string is marshalled with the DllImport default, which is ANSI, as are
        /// the Key strings of the other entry points.
        /// </summary>
        [DllImport("Nicotra.dll", EntryPoint = "SETDLLPATH")]
        public static extern void SETDLLPATH(string search_path);

        /// <summary>
        /// Runs once, before the first use of any static member of the class, including the extern
        /// methods and the model arrays. Static field initialisers run before this body, so the
        /// arrays already exist when it executes.
        /// </summary>
        static CNicotraLibrary()
        {
            // In a 64-bit process the constructor returns before calling into the native library,
            // so no search path is registered there.
            if (Environment.Is64BitProcess)
            {
                return;
            }

            // Passes the application's base directory, so the search path points at the folder the
            // process was started from, whatever the current working directory is.
            SETDLLPATH(AppDomain.CurrentDomain.BaseDirectory);
        }

        /// <summary>
        /// Fills a caller-supplied StringBuilder; the marshaller gives the native side a buffer
        /// sized to the builder's capacity, so the caller must allocate enough room in advance
        /// (Test passes 30000).
        /// </summary>
        [DllImport("Nicotra.dll", EntryPoint = "GET_PRODUCTS")]
        public static extern int GET_PRODUCTS(StringBuilder products);

        /// <summary>
        /// Returns the physical data for one model name (dimensions, shaft diameter, weight) in
        /// POut; a nonzero POut.Result is treated as failure by every caller shown here.
        /// </summary>
        [DllImport("Nicotra.dll", EntryPoint = "GET_STANDARDS_FANALONE")]
        public static extern void GET_STANDARDS_FANALONE(String Key, int z1, int z2, out CGetStandardsFanAloneOutput POut);

        /// <summary>
        /// Calculates a single fan at the working point held in PIn for the model named by Key;
        /// callers pass zero for s1, s2, z1 and z2 and read failure from POut.ErrorCode.
        /// </summary>
        [DllImport("Nicotra.dll", EntryPoint = "GET_CALCULATION_FANALONE")]
        public static extern void GET_CALCULATION_FANALONE(int s1, int s2, ref CGetCalculationFanAloneInput PIn, String Key, int z1, int z2, out CGetCalculationFanAloneOutput POut);

        /// <summary>
        /// Calculation for a group of models named by a family key; the error comes back through
        /// ErrorCode and the results through the POut array. Only Test calls it.
        /// </summary>
        [DllImport("Nicotra.dll", EntryPoint = "GET_CALCULATION_MULTIFANS")]
        public static extern void GET_CALCULATION_MULTIFANS(int s1, int s2, ref CGetCalculationFanAloneInput PIn, String Key, int z1, int z2, out double ErrorCode, out CFanOutput[] POut);

        /// <summary>
        /// Cache of successful calculations built by a family scan in CalculateFan; null until the
        /// first scan and reset to null by Clear. A scan adds to it without emptying it first.
        /// </summary>
        public static List<CCalculateFanResult> Fans = null;
        /// <summary>
        /// Family of the last scan; null means no scan has happened since start or since Clear.
        /// Comparing null with a CFanType gives "different", so the next call counts as a family
        /// change.
        /// </summary>
        public static CFanType? PreviousFanType = null;
        /// <summary>
        /// One chart control, created on demand and reused by every DrawChart call.
        /// </summary>
        public static CNicotraChartControl Chart = null;

        /// <summary>
        /// Drops the calculation cache and the remembered family, so the next CalculateFan call
        /// with ShowNotDefinedFans set scans the family again even when FirstTime is false. Chart
        /// is left in place.
        /// </summary>
        public static void Clear()
        {
            Fans = null;
            PreviousFanType = null;
        }

        /// <summary>
        /// Turns a percentage correction into the multiplier sent to the native calculation: 10
        /// gives 1 + 10/100 = 1.1, and -5 gives 0.95.
        /// </summary>
        public static double GetPowerCorrectionFactor(double MotorPowerCorrection)
        {
            // A zero correction does not produce the neutral 1.0; it takes the else branch and
            // sends 0 to the native call.
            if (MotorPowerCorrection != 0)
            {
                return 1 + MotorPowerCorrection / 100;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Family list for the CFanType value 0, as WholeFans is ordered. Names must match the
        /// native library's model keys exactly, because they are passed as Key to the native calls
        /// and compared with FanName in the cache.
        /// </summary>
        public static string[] ForwardCurvedInchFans = new string[]
        {
            "AS 9-4 C-LG",
            "AS 10-6 C-LG",
            "AS 12-6 C-LG",
            "AS 15-8 C-LG",
            "AS 18-8 C-LG",
            "AS 22-11 C-LG",
            "AS 25-13 C-LG",
            "AS 30-14 C-LG",
            "AS 9-4 C-RD",
            "AS 10-6 C-RD",
            "AS 12-6 C-RD",
            "AS 15-8 C-RD",
            "AS 18-8 C-RD",
            "AS 22-11 C-RD",
            "AS 25-13 C-RD",
            "AS 30-14 C-RD",
            "AS 9-4 T-LG",
            "AS 10-6 T-LG",
            "AS 12-6 T-LG",
            "AS 15-8 T-LG",
            "AS 18-8 T-LG",
            "AS 22-11 T-LG",
            "AS 25-13 T-LG",
            "AS 30-14 T-LG",
            "AS 9-4 T-RD",
            "AS 10-6 T-RD",
            "AS 12-6 T-RD",
            "AS 15-8 T-RD",
            "AS 18-8 T-RD",
            "AS 22-11 T-RD",
            "AS 25-13 T-RD",
            "AS 30-14 T-RD",
            "AT 9-7 AR",
            "AT 9-9 AR",
            "AT 10-8 AR",
            "AT 10-10 AR",
            "AT 12-9 AR",
            "AT 12-12 AR",
            "AT 15-11 AR",
            "AT 15-15 AR",
            "AT 18-13 AR",
            "AT 18-18 AR",
            "AT 9-7 G2C",
            "AT 9-9 G2C",
            "AT 10-8 G2C",
            "AT 10-10 G2C",
            "AT 12-9 G2C",
            "AT 12-12 G2C",
            "AT 15-11 G2C",
            "AT 15-15 G2C",
            "AT 18-13 G2C",
            "AT 18-18 G2C",
            "AT 20-15 G2C",
            "AT 20-20 G2C",
            "AT 22-15 G2C",
            "AT 22-22 G2C",
            "AT 25-20 G2C",
            "AT 25-25 G2C",
            "AT 28-20 G2C",
            "AT 28-28 G2C",
            "AT 30-20 G2C",
            "AT 30-28 G2C",
            "AT 20-15 G2C-C2",
            "AT 20-20 G2C-C2",
            "AT 22-15 G2C-C2",
            "AT 22-22 G2C-C2",
            "AT 25-20 G2C-C2",
            "AT 25-25 G2C-C2",
            "AT 28-20 G2C-C2",
            "AT 28-28 G2C-C2",
            "AT 30-20 G2C-C2",
            "AT 30-28 G2C-C2",
            "AT 7-7 G2L",
            "AT 9-7 G2L",
            "AT 9-9 G2L",
            "AT 10-8 G2L",
            "AT 10-10 G2L",
            "AT 12-9 G2L",
            "AT 12-12 G2L",
            "AT 15-11 G2L",
            "AT 15-15 G2L",
            "AT 18-13 G2L",
            "AT 18-18 G2L",
            "AT 7-7 G2T-LG",
            "AT 9-7 G2T-LG",
            "AT 9-9 G2T-LG",
            "AT 10-8 G2T-LG",
            "AT 10-10 G2T-LG",
            "AT 12-9 G2T-LG",
            "AT 12-12 G2T-LG",
            "AT 15-11 G2T-LG",
            "AT 15-15 G2T-LG",
            "AT 18-13 G2T-LG",
            "AT 18-18 G2T-LG",
            "AT 7-7 G2T-RD",
            "AT 9-7 G2T-RD",
            "AT 9-9 G2T-RD",
            "AT 10-8 G2T-RD",
            "AT 10-10 G2T-RD",
            "AT 12-9 G2T-RD",
            "AT 12-12 G2T-RD",
            "AT 15-11 G2T-RD",
            "AT 15-15 G2T-RD",
            "AT 18-13 G2T-RD",
            "AT 18-18 G2T-RD",
            "AT 7-7 G2Y-LG",
            "AT 9-7 G2Y-LG",
            "AT 9-9 G2Y-LG",
            "AT 10-8 G2Y-LG",
            "AT 10-10 G2Y-LG",
            "AT 12-9 G2Y-LG",
            "AT 12-12 G2Y-LG",
            "AT 15-11 G2Y-LG",
            "AT 15-15 G2Y-LG",
            "AT 18-13 G2Y-LG",
            "AT 18-18 G2Y-LG",
            "AT 7-7 G2Y-RD",
            "AT 9-7 G2Y-RD",
            "AT 9-9 G2Y-RD",
            "AT 10-8 G2Y-RD",
            "AT 10-10 G2Y-RD",
            "AT 12-9 G2Y-RD",
            "AT 12-12 G2Y-RD",
            "AT 15-11 G2Y-RD",
            "AT 15-15 G2Y-RD",
            "AT 18-13 G2Y-RD",
            "AT 18-18 G2Y-RD",
            "AT 12-9 G3C",
            "AT 12-12 G3C",
            "AT 15-11 G3C",
            "AT 15-15 G3C",
            "AT 18-13 G3C",
            "AT 18-18 G3C",
            "AT 20-15 G3C",
            "AT 20-20 G3C",
            "AT 22-15 G3C",
            "AT 22-22 G3C",
            "AT 25-20 G3C",
            "AT 25-25 G3C",
            "AT 28-20 G3C",
            "AT 28-28 G3C",
            "AT 30-20 G3C",
            "AT 30-28 G3C",
            "AT 20-15 G3C-C2",
            "AT 20-20 G3C-C2",
            "AT 22-15 G3C-C2",
            "AT 22-22 G3C-C2",
            "AT 25-20 G3C-C2",
            "AT 25-25 G3C-C2",
            "AT 28-20 G3C-C2",
            "AT 28-28 G3C-C2",
            "AT 30-20 G3C-C2",
            "AT 30-28 G3C-C2",
            "AT 7-7 S",
            "AT 9-7 S",
            "AT 9-9 S",
            "AT 10-8 S",
            "AT 10-10 S",
            "AT 12-9 S",
            "AT 12-12 S",
            "AT 15-11 S",
            "AT 15-15 S",
            "AT 18-13 S",
            "AT 18-18 S",
            "AT 7-7 SC",
            "AT 9-7 SC",
            "AT 9-9 SC",
            "AT 10-8 SC",
            "AT 10-10 SC",
            "AT 12-9 SC",
            "AT 12-12 SC",
            "AT 15-11 SC",
            "AT 15-15 SC",
            "AT 18-13 SC",
            "AT 18-18 SC",
            "AT 7-7 SC2",
            "AT 9-7 SC2",
            "AT 9-9 SC2",
            "AT 10-8 SC2",
            "AT 10-10 SC2",
            "AT 12-9 SC2",
            "AT 12-12 SC2",
            "AT 15-11 SC2",
            "AT 15-15 SC2",
            "AT 18-13 SC2",
            "AT 18-18 SC2",
            "AT 20-15 TIC",
            "AT 20-20 TIC",
            "AT 22-15 TIC",
            "AT 22-22 TIC",
            "AT 25-20 TIC",
            "AT 25-25 TIC",
            "AT 28-20 TIC",
            "AT 28-28 TIC",
            "AT 30-20 TIC",
            "AT 30-28 TIC",
            "ATU 9-7 AR",
            "ATU 9-9 AR",
            "ATU 10-8 AR",
            "ATU 10-10 AR",
            "ATU 12-9 AR",
            "ATU 12-12 AR",
            "ATU 15-11 AR",
            "ATU 15-15 AR",
            "ATU 18-13 AR",
            "ATU 18-18 AR",
            "ATU 7-7 G2L",
            "ATU 9-7 G2L",
            "ATU 9-9 G2L",
            "ATU 10-8 G2L",
            "ATU 10-10 G2L",
            "ATU 12-9 G2L",
            "ATU 12-12 G2L",
            "ATU 15-11 G2L",
            "ATU 15-15 G2L",
            "ATU 18-13 G2L",
            "ATU 18-18 G2L",
            "ATU 7-7 S",
            "ATU 9-7 S",
            "ATU 9-9 S",
            "ATU 10-8 S",
            "ATU 10-10 S",
            "ATU 12-9 S",
            "ATU 12-12 S",
            "ATU 15-11 S",
            "ATU 15-15 S",
            "ATU 18-13 S",
            "ATU 18-18 S",
            "ATU 7-7 SC",
            "ATU 9-7 SC",
            "ATU 9-9 SC",
            "ATU 10-8 SC",
            "ATU 10-10 SC",
            "ATU 12-9 SC",
            "ATU 12-12 SC",
            "ATU 15-11 SC",
            "ATU 15-15 SC",
            "ATU 18-13 SC",
            "ATU 18-18 SC",
            "ATU 7-7 SC2",
            "ATU 9-7 SC2",
            "ATU 9-9 SC2",
            "ATU 10-8 SC2",
            "ATU 10-10 SC2",
            "ATU 12-9 SC2",
            "ATU 12-12 SC2",
            "ATU 15-11 SC2",
            "ATU 15-15 SC2",
            "ATU 18-13 SC2",
            "ATU 18-18 SC2",
            "ATU 20-15 TIC",
            "ATU 20-20 TIC",
            "ATU 22-15 TIC",
            "ATU 22-22 TIC",
            "ATU 25-20 TIC",
            "ATU 25-25 TIC",
            "ATU 28-20 TIC",
            "ATU 28-28 TIC",
            "ATU 30-20 TIC",
            "ATU 30-28 TIC",
        };

        /// <summary>
        /// Family list for CFanType value 1. The names feed the native calls unchanged, and the
        /// frame type is read from their suffix.
        /// </summary>
        public static string[] ForwardCurvedFans = new string[]
        {
            "ADH 250 G2K",
            "ADH 280 G2K",
            "ADH 315 G2K",
            "ADH 355 G2K",
            "ADH 400 G2K",
            "ADH 450 G2K",
            "ADH 500 G2K",
            "ADH 560 G2K",
            "ADH 630 G2K",
            "ADH 710 G2K",
            "ADH 800 G2K",
            "ADH 900 G2K",
            "ADH 1000 G2K",
            "ADH 250 G2K2",
            "ADH 280 G2K2",
            "ADH 315 G2K2",
            "ADH 355 G2K2",
            "ADH 400 G2K2",
            "ADH 450 G2K2",
            "ADH 500 G2K2",
            "ADH 560 G2K2",
            "ADH 630 G2K2",
            "ADH 710 G2K2",
            "ADH 800 G2K2",
            "ADH 900 G2K2",
            "ADH 1000 G2K2",
            "ADH 160 G2L",
            "ADH 180 G2L",
            "ADH 200 G2L",
            "ADH 225 G2L",
            "ADH 250 G2L",
            "ADH 280 G2L",
            "ADH 315 G2L",
            "ADH 355 G2L",
            "ADH 400 G2L",
            "ADH 450 G2L",
            "ADH 500 G2L",
            "ADH 160 G2R",
            "ADH 180 G2R",
            "ADH 200 G2R",
            "ADH 225 G2R",
            "ADH 250 G2R",
            "ADH 280 G2R",
            "ADH 315 G2R",
            "ADH 355 G2R",
            "ADH 400 G2R",
            "ADH 450 G2R",
            "ADH 500 G2R",
            "ADH 560 G2R",
            "ADH 630 G2R",
            "ADH 200 K",
            "ADH 225 K",
            "ADH 250 K",
            "ADH 280 K",
            "ADH 315 K",
            "ADH 355 K",
            "ADH 400 K",
            "ADH 450 K",
            "ADH 500 K",
            "ADH 560 K",
            "ADH 630 K",
            "ADH 710 K",
            "ADH 800 K",
            "ADH 900 K",
            "ADH 1000 K",
            "ADH 315 K1",
            "ADH 355 K1",
            "ADH 400 K1",
            "ADH 450 K1",
            "ADH 500 K1",
            "ADH 560 K1",
            "ADH 630 K1",
            "ADH 710 K1",
            "ADH 800 K1",
            "ADH 900 K1",
            "ADH 1000 K1",
            "ADH 500 K2",
            "ADH 560 K2",
            "ADH 630 K2",
            "ADH 710 K2",
            "ADH 800 K2",
            "ADH 900 K2",
            "ADH 1000 K2",
            "ADH 160 L",
            "ADH 180 L",
            "ADH 200 L",
            "ADH 225 L",
            "ADH 250 L",
            "ADH 280 L",
            "ADH 315 L",
            "ADH 355 L",
            "ADH 400 L",
            "ADH 450 L",
            "ADH 500 L",
            "ADH 560 L",
            "ADH 630 L",
            "ADH 710 L",
            "ADH 160 R",
            "ADH 180 R",
            "ADH 200 R",
            "ADH 225 R",
            "ADH 250 R",
            "ADH 280 R",
            "ADH 315 R",
            "ADH 355 R",
            "ADH 400 R",
            "ADH 450 R",
            "ADH 500 R",
            "ADH 560 R",
            "ADH 630 R",
            "ADH 710 R",
            "ADHU 10 G2K",
            "ADHU 11 G2K",
            "ADHU 12 G2K",
            "ADHU 14 G2K",
            "ADHU 16 G2K",
            "ADHU 18 G2K",
            "ADHU 20 G2K",
            "ADHU 22 G2K",
            "ADHU 25 G2K",
            "ADHU 28 G2K",
            "ADHU 32 G2K",
            "ADHU 36 G2K",
            "ADHU 40 G2K",
            "ADHU 10 G2K2",
            "ADHU 11 G2K2",
            "ADHU 12 G2K2",
            "ADHU 14 G2K2",
            "ADHU 16 G2K2",
            "ADHU 18 G2K2",
            "ADHU 20 G2K2",
            "ADHU 22 G2K2",
            "ADHU 25 G2K2",
            "ADHU 28 G2K2",
            "ADHU 32 G2K2",
            "ADHU 36 G2K2",
            "ADHU 40 G2K2",
            "ADHU 6 G2L",
            "ADHU 7 G2L",
            "ADHU 8 G2L",
            "ADHU 9 G2L",
            "ADHU 10 G2L",
            "ADHU 11 G2L",
            "ADHU 12 G2L",
            "ADHU 14 G2L",
            "ADHU 16 G2L",
            "ADHU 18 G2L",
            "ADHU 20 G2L",
            "ADHU 6 G2R",
            "ADHU 7 G2R",
            "ADHU 8 G2R",
            "ADHU 9 G2R",
            "ADHU 10 G2R",
            "ADHU 11 G2R",
            "ADHU 12 G2R",
            "ADHU 14 G2R",
            "ADHU 16 G2R",
            "ADHU 18 G2R",
            "ADHU 20 G2R",
            "ADHU 22 G2R",
            "ADHU 25 G2R",
            "ADHU 8 K",
            "ADHU 9 K",
            "ADHU 10 K",
            "ADHU 11 K",
            "ADHU 12 K",
            "ADHU 14 K",
            "ADHU 16 K",
            "ADHU 18 K",
            "ADHU 20 K",
            "ADHU 22 K",
            "ADHU 25 K",
            "ADHU 28 K",
            "ADHU 32 K",
            "ADHU 36 K",
            "ADHU 40 K",
            "ADHU 12 K1",
            "ADHU 14 K1",
            "ADHU 16 K1",
            "ADHU 18 K1",
            "ADHU 20 K1",
            "ADHU 22 K1",
            "ADHU 25 K1",
            "ADHU 28 K1",
            "ADHU 32 K1",
            "ADHU 36 K1",
            "ADHU 20 K2",
            "ADHU 22 K2",
            "ADHU 25 K2",
            "ADHU 28 K2",
            "ADHU 32 K2",
            "ADHU 36 K2",
            "ADHU 40 K2",
            "ADHU 6 L",
            "ADHU 7 L",
            "ADHU 8 L",
            "ADHU 9 L",
            "ADHU 10 L",
            "ADHU 11 L",
            "ADHU 12 L",
            "ADHU 14 L",
            "ADHU 16 L",
            "ADHU 18 L",
            "ADHU 20 L",
            "ADHU 22 L",
            "ADHU 25 L",
            "ADHU 28 L",
            "ADHU 6 R",
            "ADHU 7 R",
            "ADHU 8 R",
            "ADHU 9 R",
            "ADHU 10 R",
            "ADHU 11 R",
            "ADHU 12 R",
            "ADHU 14 R",
            "ADHU 16 R",
            "ADHU 18 R",
            "ADHU 20 R",
            "ADHU 22 R",
            "ADHU 25 R",
            "ADHU 28 R",
            "ADY 250 K",
            "ADY 280 K",
            "ADY 315 K",
            "ADY 355 K",
            "ADY 400 K",
            "ADY 450 K",
            "ADY 500 K",
            "ADY 560 K",
            "ADY 630 K",
            "ADY 710 K",
            "ADY 800 K",
            "ADY 315 K1",
            "ADY 355 K1",
            "ADY 400 K1",
            "ADY 450 K1",
            "ADY 500 K1",
            "ADY 560 K1",
            "ADY 630 K1",
            "ADY 710 K1",
            "ADY 800 K1",
            "ADY 500 K2",
            "ADY 560 K2",
            "ADY 630 K2",
            "ADY 710 K2",
            "ADY 800 K2",
            "ADY 250 L",
            "ADY 280 L",
            "ADY 315 L",
            "ADY 355 L",
            "ADY 400 L",
            "ADY 450 L",
            "ADY 500 L",
            "ADY 560 L",
            "ADY 630 L",
            "ADY 710 L",
            "ADY 250 R",
            "ADY 280 R",
            "ADY 315 R",
            "ADY 355 R",
            "ADY 400 R",
            "ADY 450 R",
            "ADY 500 R",
            "ADY 560 R",
            "ADY 630 R",
            "ADY 710 R",
            "ASH 315 K1-LG",
            "ASH 355 K1-LG",
            "ASH 400 K1-LG",
            "ASH 450 K1-LG",
            "ASH 500 K1-LG",
            "ASH 560 K1-LG",
            "ASH 630 K1-LG",
            "ASH 710 K1-LG",
            "ASH 800 K1-LG",
            "ASH 900 K1-LG",
            "ASH 1000 K1-LG",
            "ASH 315 K1-RD",
            "ASH 355 K1-RD",
            "ASH 400 K1-RD",
            "ASH 450 K1-RD",
            "ASH 500 K1-RD",
            "ASH 560 K1-RD",
            "ASH 630 K1-RD",
            "ASH 710 K1-RD",
            "ASH 800 K1-RD",
            "ASH 900 K1-RD",
            "ASH 1000 K1-RD",
            "ASH 250 K-LG",
            "ASH 280 K-LG",
            "ASH 315 K-LG",
            "ASH 355 K-LG",
            "ASH 400 K-LG",
            "ASH 450 K-LG",
            "ASH 500 K-LG",
            "ASH 560 K-LG",
            "ASH 630 K-LG",
            "ASH 710 K-LG",
            "ASH 800 K-LG",
            "ASH 900 K-LG",
            "ASH 1000 K-LG",
            "ASH 250 K-RD",
            "ASH 280 K-RD",
            "ASH 315 K-RD",
            "ASH 355 K-RD",
            "ASH 400 K-RD",
            "ASH 450 K-RD",
            "ASH 500 K-RD",
            "ASH 560 K-RD",
            "ASH 630 K-RD",
            "ASH 710 K-RD",
            "ASH 800 K-RD",
            "ASH 900 K-RD",
            "ASH 1000 K-RD",
            "ASH 200 L-LG",
            "ASH 225 L-LG",
            "ASH 250 L-LG",
            "ASH 280 L-LG",
            "ASH 315 L-LG",
            "ASH 355 L-LG",
            "ASH 400 L-LG",
            "ASH 450 L-LG",
            "ASH 500 L-LG",
            "ASH 560 L-LG",
            "ASH 630 L-LG",
            "ASH 200 L-RD",
            "ASH 225 L-RD",
            "ASH 250 L-RD",
            "ASH 280 L-RD",
            "ASH 315 L-RD",
            "ASH 355 L-RD",
            "ASH 400 L-RD",
            "ASH 450 L-RD",
            "ASH 500 L-RD",
            "ASH 560 L-RD",
            "ASH 630 L-RD",
            "ASH 200 R-LG",
            "ASH 225 R-LG",
            "ASH 250 R-LG",
            "ASH 280 R-LG",
            "ASH 315 R-LG",
            "ASH 355 R-LG",
            "ASH 400 R-LG",
            "ASH 450 R-LG",
            "ASH 500 R-LG",
            "ASH 560 R-LG",
            "ASH 630 R-LG",
            "ASH 200 R-RD",
            "ASH 225 R-RD",
            "ASH 250 R-RD",
            "ASH 280 R-RD",
            "ASH 315 R-RD",
            "ASH 355 R-RD",
            "ASH 400 R-RD",
            "ASH 450 R-RD",
            "ASH 500 R-RD",
            "ASH 560 R-RD",
            "ASH 630 R-RD",
            "ASH 315 T1-LG",
            "ASH 355 T1-LG",
            "ASH 400 T1-LG",
            "ASH 450 T1-LG",
            "ASH 500 T1-LG",
            "ASH 560 T1-LG",
            "ASH 630 T1-LG",
            "ASH 710 T1-LG",
            "ASH 800 T1-LG",
            "ASH 900 T1-LG",
            "ASH 1000 T1-LG",
            "ASH 315 T1-RD",
            "ASH 355 T1-RD",
            "ASH 400 T1-RD",
            "ASH 450 T1-RD",
            "ASH 500 T1-RD",
            "ASH 560 T1-RD",
            "ASH 630 T1-RD",
            "ASH 710 T1-RD",
            "ASH 800 T1-RD",
            "ASH 900 T1-RD",
            "ASH 1000 T1-RD",
            "ASH 315 T-LG",
            "ASH 355 T-LG",
            "ASH 400 T-LG",
            "ASH 450 T-LG",
            "ASH 500 T-LG",
            "ASH 560 T-LG",
            "ASH 630 T-LG",
            "ASH 710 T-LG",
            "ASH 800 T-LG",
            "ASH 900 T-LG",
            "ASH 1000 T-LG",
            "ASH 315 T-RD",
            "ASH 355 T-RD",
            "ASH 400 T-RD",
            "ASH 450 T-RD",
            "ASH 500 T-RD",
            "ASH 560 T-RD",
            "ASH 630 T-RD",
            "ASH 710 T-RD",
            "ASH 800 T-RD",
            "ASH 900 T-RD",
            "ASH 1000 T-RD",
        };

        /// <summary>
        /// Family list for CFanType value 2; Test calls CalculateFan with CFanType.BackwardCurved,
        /// which selects this array.
        /// </summary>
        public static string[] BackwardCurvedFans = new string[]
        {
            "RDH 250 G2K",
            "RDH 280 G2K",
            "RDH 315 G2K",
            "RDH 355 G2K",
            "RDH 400 G2K",
            "RDH 450 G2K",
            "RDH 500 G2K",
            "RDH 560 G2K",
            "RDH 630 G2K",
            "RDH 710 G2K",
            "RDH 800 G2K",
            "RDH 900 G2K",
            "RDH 1000 G2K",
            "RDH 250 G2K2",
            "RDH 280 G2K2",
            "RDH 315 G2K2",
            "RDH 355 G2K2",
            "RDH 400 G2K2",
            "RDH 450 G2K2",
            "RDH 500 G2K2",
            "RDH 560 G2K2",
            "RDH 630 G2K2",
            "RDH 710 G2K2",
            "RDH 800 G2K2",
            "RDH 900 G2K2",
            "RDH 1000 G2K2",
            "RDH 200 K",
            "RDH 225 K",
            "RDH 250 K",
            "RDH 280 K",
            "RDH 315 K",
            "RDH 355 K",
            "RDH 400 K",
            "RDH 450 K",
            "RDH 500 K",
            "RDH 560 K",
            "RDH 630 K",
            "RDH 710 K",
            "RDH 800 K",
            "RDH 900 K",
            "RDH 1000 K",
            "RDH 315 K1",
            "RDH 355 K1",
            "RDH 400 K1",
            "RDH 450 K1",
            "RDH 500 K1",
            "RDH 560 K1",
            "RDH 630 K1",
            "RDH 710 K1",
            "RDH 800 K1",
            "RDH 900 K1",
            "RDH 1000 K1",
            "RDH 500 K2",
            "RDH 560 K2",
            "RDH 630 K2",
            "RDH 710 K2",
            "RDH 800 K2",
            "RDH 900 K2",
            "RDH 1000 K2",
            "RDH 180 L",
            "RDH 200 L",
            "RDH 225 L",
            "RDH 250 L",
            "RDH 280 L",
            "RDH 315 L",
            "RDH 355 L",
            "RDH 400 L",
            "RDH 450 L",
            "RDH 500 L",
            "RDH 560 L",
            "RDH 180 R",
            "RDH 200 R",
            "RDH 225 R",
            "RDH 250 R",
            "RDH 280 R",
            "RDH 315 R",
            "RDH 355 R",
            "RDH 400 R",
            "RDH 450 R",
            "RDH 500 R",
            "RDH 560 R",
            "RDH 630 R",
            "RDH 710 R",
            "RDHU 10 G2K",
            "RDHU 11 G2K",
            "RDHU 12 G2K",
            "RDHU 14 G2K",
            "RDHU 16 G2K",
            "RDHU 18 G2K",
            "RDHU 20 G2K",
            "RDHU 22 G2K",
            "RDHU 25 G2K",
            "RDHU 28 G2K",
            "RDHU 32 G2K",
            "RDHU 36 G2K",
            "RDHU 40 G2K",
            "RDHU 10 G2K2",
            "RDHU 11 G2K2",
            "RDHU 12 G2K2",
            "RDHU 14 G2K2",
            "RDHU 16 G2K2",
            "RDHU 18 G2K2",
            "RDHU 20 G2K2",
            "RDHU 22 G2K2",
            "RDHU 25 G2K2",
            "RDHU 28 G2K2",
            "RDHU 32 G2K2",
            "RDHU 36 G2K2",
            "RDHU 40 G2K2",
            "RDHU 10 K",
            "RDHU 11 K",
            "RDHU 12 K",
            "RDHU 14 K",
            "RDHU 16 K",
            "RDHU 18 K",
            "RDHU 20 K",
            "RDHU 22 K",
            "RDHU 25 K",
            "RDHU 28 K",
            "RDHU 32 K",
            "RDHU 36 K",
            "RDHU 40 K",
            "RDHU 12 K1",
            "RDHU 14 K1",
            "RDHU 16 K1",
            "RDHU 18 K1",
            "RDHU 20 K1",
            "RDHU 22 K1",
            "RDHU 25 K1",
            "RDHU 28 K1",
            "RDHU 32 K1",
            "RDHU 36 K1",
            "RDHU 20 K2",
            "RDHU 22 K2",
            "RDHU 25 K2",
            "RDHU 28 K2",
            "RDHU 32 K2",
            "RDHU 36 K2",
            "RDHU 40 K2",
            "RDHU 10 L",
            "RDHU 11 L",
            "RDHU 12 L",
            "RDHU 14 L",
            "RDHU 16 L",
            "RDHU 18 L",
            "RDHU 20 L",
            "RDHU 22 L",
            "RDHU 10 R",
            "RDHU 11 R",
            "RDHU 12 R",
            "RDHU 14 R",
            "RDHU 16 R",
            "RDHU 18 R",
            "RDHU 20 R",
            "RDHU 22 R",
            "RDHU 25 R",
            "RDHU 28 R",
            "RDH 1120-0 X1",
            "RDH 1120-90 X1",
            "RDH 1120-180 X1",
            "RDH 1120-270 X1",
            "RDH 1250-0 X1",
            "RDH 1250-90 X1",
            "RDH 1250-180 X1",
            "RDH 1250-270 X1",
            "RDH 1400-0 X1",
            "RDH 1400-90 X1",
            "RDH 1400-180 X1",
            "RDH 1400-270 X1",
            "RDH 1120-0 X2",
            "RDH 1120-90 X2",
            "RDH 1120-180 X2",
            "RDH 1120-270 X2",
            "RDH 1250-0 X2",
            "RDH 1250-90 X2",
            "RDH 1250-180 X2",
            "RDH 1250-270 X2",
            "RDH 1400-0 X2",
            "RDH 1400-90 X2",
            "RDH 1400-180 X2",
            "RDH 1400-270 X2",
            "RDY 315 K",
            "RDY 355 K",
            "RDY 400 K",
            "RDY 450 K",
            "RDY 500 K",
            "RDY 560 K",
            "RDY 630 K",
            "RDY 710 K",
            "RDY 800 K",
            "RDY 900 K",
            "RDY 1000 K",
            "RDY 315 K1",
            "RDY 355 K1",
            "RDY 400 K1",
            "RDY 450 K1",
            "RDY 500 K1",
            "RDY 560 K1",
            "RDY 630 K1",
            "RDY 710 K1",
            "RDY 800 K1",
            "RDY 900 K1",
            "RDY 1000 K1",
            "RDY 500 K2",
            "RDY 560 K2",
            "RDY 630 K2",
            "RDY 710 K2",
            "RDY 800 K2",
            "RDY 900 K2",
            "RDY 1000 K2",
            "RDY 315 L",
            "RDY 355 L",
            "RDY 400 L",
            "RDY 450 L",
            "RDY 500 L",
            "RDY 560 L",
            "RDY 315 R",
            "RDY 355 R",
            "RDY 400 R",
            "RDY 450 R",
            "RDY 500 R",
            "RDY 560 R",
            "RDY 630 R",
            "RDY 710 R",
            "RDY 1120-0 X1",
            "RDY 1120-90 X1",
            "RDY 1120-180 X1",
            "RDY 1120-270 X1",
            "RDY 1250-0 X1",
            "RDY 1250-90 X1",
            "RDY 1250-180 X1",
            "RDY 1250-270 X1",
            "RDY 1400-0 X1",
            "RDY 1400-90 X1",
            "RDY 1400-180 X1",
            "RDY 1400-270 X1",
            "RDY 1120-0 X2",
            "RDY 1120-90 X2",
            "RDY 1120-180 X2",
            "RDY 1120-270 X2",
            "RDY 1250-0 X2",
            "RDY 1250-90 X2",
            "RDY 1250-180 X2",
            "RDY 1250-270 X2",
            "RDY 1400-0 X2",
            "RDY 1400-90 X2",
            "RDY 1400-180 X2",
            "RDY 1400-270 X2",
        };

        /// <summary>
        /// Family list for CFanType value 3; none of these names end with a twin or tri-frame
        /// suffix, so CreateFanInfo classifies them all as single-frame.
        /// </summary>
        public static string[] PlenumFans = new string[]
        {
            "PFN1 250 RD",
            "PFN1 280 RD",
            "PFN1 315 RD",
            "PFN1 355 RD",
            "PFN1 400 RD",
            "PFN1 450 RD",
            "PFN1 500 RD",
            "PFN1 560 RD",
            "PFN1 630 RD",
            "PFN1 710 RD",
            "PFN1 800 RD",
            "PFN1 900 RD",
            "PFN1 1000 RD",
        };

        /// <summary>
        /// Family list for CFanType value 4.
        /// </summary>
        public static string[] CentrifugalAirfoilFans = new string[]
        {
            "RDA 315 G2K",
            "RDA 355 G2K",
            "RDA 400 G2K",
            "RDA 450 G2K",
            "RDA 500 G2K",
            "RDA 560 G2K",
            "RDA 630 G2K",
            "RDA 710 G2K",
            "RDA 800 G2K",
            "RDA 900 G2K",
            "RDA 1000 G2K",
            "RDA 315 G2K2",
            "RDA 355 G2K2",
            "RDA 400 G2K2",
            "RDA 450 G2K2",
            "RDA 500 G2K2",
            "RDA 560 G2K2",
            "RDA 630 G2K2",
            "RDA 710 G2K2",
            "RDA 800 G2K2",
            "RDA 900 G2K2",
            "RDA 1000 G2K2",
            "RDA 315 K",
            "RDA 355 K",
            "RDA 400 K",
            "RDA 450 K",
            "RDA 500 K",
            "RDA 560 K",
            "RDA 630 K",
            "RDA 710 K",
            "RDA 800 K",
            "RDA 900 K",
            "RDA 1000 K",
            "RDA 315 K1",
            "RDA 355 K1",
            "RDA 400 K1",
            "RDA 450 K1",
            "RDA 500 K1",
            "RDA 560 K1",
            "RDA 630 K1",
            "RDA 710 K1",
            "RDA 800 K1",
            "RDA 900 K1",
            "RDA 1000 K1",
            "RDA 500 K2",
            "RDA 560 K2",
            "RDA 630 K2",
            "RDA 710 K2",
            "RDA 800 K2",
            "RDA 900 K2",
            "RDA 1000 K2",
            "RDA 315 L",
            "RDA 355 L",
            "RDA 400 L",
            "RDA 450 L",
            "RDA 500 L",
            "RDA 560 L",
            "RDA 315 R",
            "RDA 355 R",
            "RDA 400 R",
            "RDA 450 R",
            "RDA 500 R",
            "RDA 560 R",
            "RDA 630 R",
            "RDA 710 R",
            "RDAU 12 G2K",
            "RDAU 14 G2K",
            "RDAU 16 G2K",
            "RDAU 18 G2K",
            "RDAU 20 G2K",
            "RDAU 22 G2K",
            "RDAU 25 G2K",
            "RDAU 28 G2K",
            "RDAU 32 G2K",
            "RDAU 36 G2K",
            "RDAU 40 G2K",
            "RDAU 12 G2K2",
            "RDAU 14 G2K2",
            "RDAU 16 G2K2",
            "RDAU 18 G2K2",
            "RDAU 20 G2K2",
            "RDAU 22 G2K2",
            "RDAU 25 G2K2",
            "RDAU 28 G2K2",
            "RDAU 32 G2K2",
            "RDAU 36 G2K2",
            "RDAU 40 G2K2",
            "RDAU 12 K",
            "RDAU 14 K",
            "RDAU 16 K",
            "RDAU 18 K",
            "RDAU 20 K",
            "RDAU 22 K",
            "RDAU 25 K",
            "RDAU 28 K",
            "RDAU 32 K",
            "RDAU 36 K",
            "RDAU 40 K",
            "RDAU 12 K1",
            "RDAU 14 K1",
            "RDAU 16 K1",
            "RDAU 18 K1",
            "RDAU 20 K1",
            "RDAU 22 K1",
            "RDAU 25 K1",
            "RDAU 28 K1",
            "RDAU 32 K1",
            "RDAU 36 K1",
            "RDAU 40 K1",
            "RDAU 20 K2",
            "RDAU 22 K2",
            "RDAU 25 K2",
            "RDAU 28 K2",
            "RDAU 32 K2",
            "RDAU 36 K2",
            "RDAU 40 K2",
            "RDAU 12 L",
            "RDAU 14 L",
            "RDAU 16 L",
            "RDAU 18 L",
            "RDAU 20 L",
            "RDAU 22 L",
            "RDAU 12 R",
            "RDAU 14 R",
            "RDAU 16 R",
            "RDAU 18 R",
            "RDAU 20 R",
            "RDAU 22 R",
            "RDAU 25 R",
            "RDAU 28 R",
            "RSH 315 K1-LG",
            "RSH 355 K1-LG",
            "RSH 400 K1-LG",
            "RSH 450 K1-LG",
            "RSH 500 K1-LG",
            "RSH 560 K1-LG",
            "RSH 630 K1-LG",
            "RSH 710 K1-LG",
            "RSH 800 K1-LG",
            "RSH 900 K1-LG",
            "RSH 1000 K1-LG",
            "RSH 315 K1-RD",
            "RSH 355 K1-RD",
            "RSH 400 K1-RD",
            "RSH 450 K1-RD",
            "RSH 500 K1-RD",
            "RSH 560 K1-RD",
            "RSH 630 K1-RD",
            "RSH 710 K1-RD",
            "RSH 800 K1-RD",
            "RSH 900 K1-RD",
            "RSH 1000 K1-RD",
            "RSH 250 K-LG",
            "RSH 280 K-LG",
            "RSH 315 K-LG",
            "RSH 355 K-LG",
            "RSH 400 K-LG",
            "RSH 450 K-LG",
            "RSH 500 K-LG",
            "RSH 560 K-LG",
            "RSH 630 K-LG",
            "RSH 710 K-LG",
            "RSH 800 K-LG",
            "RSH 900 K-LG",
            "RSH 1000 K-LG",
            "RSH 250 K-RD",
            "RSH 280 K-RD",
            "RSH 315 K-RD",
            "RSH 355 K-RD",
            "RSH 400 K-RD",
            "RSH 450 K-RD",
            "RSH 500 K-RD",
            "RSH 560 K-RD",
            "RSH 630 K-RD",
            "RSH 710 K-RD",
            "RSH 800 K-RD",
            "RSH 900 K-RD",
            "RSH 1000 K-RD",
            "RSH 250 L-LG",
            "RSH 280 L-LG",
            "RSH 315 L-LG",
            "RSH 355 L-LG",
            "RSH 400 L-LG",
            "RSH 450 L-LG",
            "RSH 500 L-LG",
            "RSH 560 L-LG",
            "RSH 250 L-RD",
            "RSH 280 L-RD",
            "RSH 315 L-RD",
            "RSH 355 L-RD",
            "RSH 400 L-RD",
            "RSH 450 L-RD",
            "RSH 500 L-RD",
            "RSH 560 L-RD",
            "RSH 250 R-LG",
            "RSH 280 R-LG",
            "RSH 315 R-LG",
            "RSH 355 R-LG",
            "RSH 400 R-LG",
            "RSH 450 R-LG",
            "RSH 500 R-LG",
            "RSH 560 R-LG",
            "RSH 630 R-LG",
            "RSH 250 R-RD",
            "RSH 280 R-RD",
            "RSH 315 R-RD",
            "RSH 355 R-RD",
            "RSH 400 R-RD",
            "RSH 450 R-RD",
            "RSH 500 R-RD",
            "RSH 560 R-RD",
            "RSH 630 R-RD",
            "RSH 315 T1-LG",
            "RSH 355 T1-LG",
            "RSH 400 T1-LG",
            "RSH 450 T1-LG",
            "RSH 500 T1-LG",
            "RSH 560 T1-LG",
            "RSH 630 T1-LG",
            "RSH 710 T1-LG",
            "RSH 800 T1-LG",
            "RSH 900 T1-LG",
            "RSH 1000 T1-LG",
            "RSH 315 T1-RD",
            "RSH 355 T1-RD",
            "RSH 400 T1-RD",
            "RSH 450 T1-RD",
            "RSH 500 T1-RD",
            "RSH 560 T1-RD",
            "RSH 630 T1-RD",
            "RSH 710 T1-RD",
            "RSH 800 T1-RD",
            "RSH 900 T1-RD",
            "RSH 1000 T1-RD",
            "RSH 315 T-LG",
            "RSH 355 T-LG",
            "RSH 400 T-LG",
            "RSH 450 T-LG",
            "RSH 500 T-LG",
            "RSH 560 T-LG",
            "RSH 630 T-LG",
            "RSH 710 T-LG",
            "RSH 800 T-LG",
            "RSH 900 T-LG",
            "RSH 1000 T-LG",
            "RSH 315 T-RD",
            "RSH 355 T-RD",
            "RSH 400 T-RD",
            "RSH 450 T-RD",
            "RSH 500 T-RD",
            "RSH 560 T-RD",
            "RSH 630 T-RD",
            "RSH 710 T-RD",
            "RSH 800 T-RD",
            "RSH 900 T-RD",
            "RSH 1000 T-RD",
        };

        /// <summary>
        /// Name endings that make CreateFanInfo report a twin-frame fan. Matching is by suffix, so
        /// "RDH 250 G2K2" matches "G2K2" but not "G2K", and "AT 7-7 SC" does not match "SC2".
        /// </summary>
        public static string[] TwinFrameSuffixes = new string[]
        {
            "G2C",
            "G2K",
            "G2K2",
            "G2L",
            "G2R",
            "G2C-C2",
            "G2T-RD",
            "G2T-LG",
            "G2Y-LG",
            "G2Y-RD",
            "SC2",
        };

        /// <summary>
        /// Name endings for tri-frame fans. They are checked only after no twin suffix matched, so
        /// a name that ended with both kinds would count as twin.
        /// </summary>
        public static string[] TriFrameSuffixes = new string[]
        {
            "G3C",
            "G3C-C2",
        };

        /// <summary>
        /// Maps the numeric value of CFanType to its model list by position, because CalculateFan
        /// and GetFanInfos index this array with (int)FanType. The order must follow the enum
        /// values, and GetFanInfos walks every enum value, so a value above 4 would throw
        /// IndexOutOfRangeException. Static initialisers run in textual order, so this field must
        /// stay below the five arrays or it would capture nulls.
        /// </summary>
        public static string[][] WholeFans = new string[][]
        {
            ForwardCurvedInchFans,
            ForwardCurvedFans,
            BackwardCurvedFans,
            PlenumFans,
            CentrifugalAirfoilFans
        };

        /// <summary>
        /// Builds a catalogue entry from the native standards output. Frame type comes from the
        /// name's suffix, dimensions and shaft diameter are rounded to one decimal, weight to two,
        /// and the remaining constructor arguments are fixed values. Examples: "RDA 315 G2K" gives
        /// a twin frame, "AT 12-9 G3C-C2" a tri frame, and "RDH 280 L" a single frame.
        /// </summary>
        public static CFanInfo CreateFanInfo(CGetStandardsFanAloneOutput Item, CFanType FanType, string FanName)
        {
            // Single frame is the default when no suffix in either list matches.
            CFanFrameType FanFrameType = CFanFrameType.SingleFrame;

            // The loop does not stop at the first match; any matching suffix sets TwinFrame, so
            // the result does not depend on the order of the list.
            foreach (string Suffix in TwinFrameSuffixes)
            {
                if (FanName.InvariantEndsWith(Suffix))
                {
                    FanFrameType = CFanFrameType.TwinFrame;
                }
            }

            // The tri-frame check is skipped once a twin suffix has matched, so twin takes
            // priority.
            if (FanFrameType == CFanFrameType.SingleFrame)
            {
                foreach (string Suffix in TriFrameSuffixes)
                {
                    if (FanName.InvariantEndsWith(Suffix))
                    {
                        FanFrameType = CFanFrameType.TriFrame;
                    }
                }
            }

            // Trademark, separate motor and AC motor type are fixed for every Nicotra entry; only
            // the frame type and the rounded physical figures vary with the input.
            return new CFanInfo(CFanTrademark.Nicotra, FanType, FanName, CMotorStatus.Separate, CMotorType.AC, false, false, FanFrameType, Math.Round(Item.Width, 1), Math.Round(Item.Height, 1), Math.Round(Item.Depth, 1), 0, Math.Round(Item.ShaftDiameter, 1), 0, 0, Math.Round(Item.Weight, 2), 0, 0, null);
        }

        /// <summary>
        /// Runs one direct calculation for one model and fills Result. It asks for the operating
        /// point first and the physical data second, and returns true only when both native calls
        /// report zero. On a false return Result may already hold partial output. This overload
        /// does not touch the static cache.
        /// </summary>
        public static bool CalculateFan(String FanName, double AirFlow, double PressureDrop, double AirDensity, double Temperature, double Altitude, double MotorPowerCorrection, ref CCalculateFanResult Result)
        {
            // The name is stored first, so the cache lookup in the other overload, which matches
            // on FanName, can find this result later.
            Result.FanName = FanName;

            // The working point sent to the native calculation. OptionFlag and InstallationType
            // are fixed for every call made from this method.
            CGetCalculationFanAloneInput Input = new CGetCalculationFanAloneInput();
            Input.OptionFlag = 1;
            Input.InstallationType = 2;
            Input.AirDensity = AirDensity;
            Input.Temperature = Temperature;
            Input.Altitude = Altitude;
            Input.AirFlow = AirFlow;
            Input.StaticPressureDrop = PressureDrop;
            // Goes through GetPowerCorrectionFactor, so a 10 percent correction arrives as 1.1 and
            // a zero correction arrives as 0.
            Input.PowerCorrectionFactor = GetPowerCorrectionFactor(MotorPowerCorrection);

            // Writes straight into Result.CalculationOutput, so a failed call still leaves
            // whatever the native side returned in that field.
            CNicotraLibrary.GET_CALCULATION_FANALONE(0, 0, ref Input, FanName, 0, 0, out Result.CalculationOutput);

            // The standards call is made only after a successful calculation, so a failed
            // calculation never reaches GET_STANDARDS_FANALONE.
            if (Result.CalculationOutput.ErrorCode != 0)
            {
                return false;
            }
            // Rendimento in percento
            Result.CalculationOutput.Efficiency *= 100;

            // Physical data is fetched into Result.StandardsOutput, which CreateFanInfo later
            // reads when this result is taken from the cache. By this point efficiency has already
            // been scaled, even if this step fails.
            CNicotraLibrary.GET_STANDARDS_FANALONE(FanName, 0, 0, out Result.StandardsOutput);
            if (Result.StandardsOutput.Result != 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Calculation that uses the cache, for one model within a family. A scan runs when this is
        /// the first call or the family has changed, unless CalculatingNotDefinedFans is set, and
        /// only if ShowNotDefinedFans is true. A scan calculates the whole family and fills Fans
        /// and CFanCommon.NotDefinedFans. Otherwise an existing cache is consulted. When neither
        /// path settles the answer, the direct overload calculates FanName alone.
        /// </summary>
        public static bool CalculateFan(CFanType FanType, String FanName, double AirFlow, double PressureDrop, double AirDensity, double Temperature, double Altitude, double MotorPowerCorrection, bool FirstTime, bool ShowNotDefinedFans, bool CalculatingNotDefinedFans, ref CCalculateFanResult Result)
        {
            // True on a first call or a family change, and false whenever
            // CalculatingNotDefinedFans is set. Example: after Clear, PreviousFanType is null, so
            // a call with FirstTime false still yields true.
            bool ScorriLista = ((FirstTime) || (PreviousFanType != FanType)) && (!CalculatingNotDefinedFans);

            // Both conditions are needed. When ScorriLista is true but ShowNotDefinedFans is
            // false, as in Test, no scan happens and control goes to the cache branch.
            if (ScorriLista && (ShowNotDefinedFans))
            {
                // Created only when missing. A later scan, after a family change without Clear,
                // appends to results already present.
                if (Fans == null)
                {
                    Fans = new List<CCalculateFanResult>();
                }

                // Recorded before the loop, so later calls for the same family with FirstTime
                // false use the cache instead of scanning again.
                PreviousFanType = FanType;

                // Becomes true when FanName is one of the family's models. The method can then
                // answer from the scan instead of calculating FanName a second time.
                bool Trovato = false;

                // The family list is picked by the enum's numeric value, so FanType must lie
                // within the bounds of WholeFans.
                foreach (String Item in WholeFans[(int)FanType])
                {
                    // Each model starts from a fresh result, so models that fail do not carry data
                    // from an earlier iteration.
                    CCalculateFanResult FanResult = new CCalculateFanResult();

                    // For the requested model, the scan works on the caller's Result instead of a
                    // fresh object.
                    if (Item.InvariantCompare(FanName))
                    {
                        FanResult = Result;

                        Trovato = true;
                    }

                    // Only successful calculations are cached. A model that fails is left out of
                    // Fans, and the cache branch relies on this to treat it as failed.
                    if (CalculateFan(Item, AirFlow, PressureDrop, AirDensity, Temperature, Altitude, MotorPowerCorrection, ref FanResult))
                    {
                        Fans.Add(FanResult);
                    }
                }

                // When the key combination is held during a scan, the not-defined list is rebuilt
                // from scratch with every model of every family, not just the family being
                // scanned.
                if (CFanCommon.IsControlShiftAltPressed() && ScorriLista && ShowNotDefinedFans && (!CalculatingNotDefinedFans))
                {
                    // Emptied first, so the AddRange that follows does not duplicate entries.
                    CFanCommon.ClearNotDefinedFans();
                    CFanCommon.NotDefinedFans.AddRange(GetFanInfos());
                }

                // Every cached model that the not-defined list does not yet hold under this
                // trademark and name is added. Models already present are not replaced, so
                // repeated scans do not create duplicates there.
                foreach (CCalculateFanResult Item in Fans)
                {
                    // Looks up by trademark and model name; a null result means no entry exists
                    // yet.
                    CFanInfo Info = CFanCommon.NotDefinedFans[CFanTrademark.Nicotra, Item.FanName, false, false];

                    if (Info == null)
                    {
                        // Uses the standards data saved by the direct overload, with the family of
                        // the current scan.
                        CFanCommon.NotDefinedFans.Add(CreateFanInfo(Item.StandardsOutput, FanType, Item.FanName));
                    }
                }

                // When the requested model was part of the family, validity is read from the
                // caller's Result and no further native call is made. Otherwise control falls
                // through to the direct calculation at the end.
                if (Trovato)
                {
                    return Result.IsValid();
                }
            }
            else
            {
                // Consults the cache only when it holds entries; otherwise control goes straight
                // to the direct calculation.
                if (!Fans.IsNullOrEmpty())
                {
                    // Linear search by name. The first match wins, which matters once a later scan
                    // has appended entries with the same name.
                    foreach (CCalculateFanResult Item in Fans)
                    {
                        if (Item.FanName.InvariantCompare(FanName))
                        {
                            // Hands back the cached entry in place of the caller's value, with no
                            // native call.
                            Result = Item;

                            return true;
                        }
                    }

                    // A name from the current family that is not in the cache is treated as a
                    // model that failed during a scan, so it returns false without calling the
                    // library again.
                    if (WholeFans[(int)FanType].Contains(FanName, false))
                    {
                        return false;
                    }
                }
            }

            // Fallback for every path that did not return: no cache, a name outside the family, or
            // a scan that did not include the requested name.
            return CalculateFan(FanName, AirFlow, PressureDrop, AirDensity, Temperature, Altitude, MotorPowerCorrection, ref Result);
        }

        /// <summary>
        /// Renders a performance chart for one model at the given working point and returns it as
        /// an image. Every call reuses the shared control, so each call's size and data replace the
        /// previous call's before the image is produced.
        /// </summary>
        public static Image DrawChart(string FanName, double AirFlow, double PressureDrop, double AirDensity, double MotorPowerCorrection, int Width, int Height)
        {
            // Created on the first call and then kept for the life of the process; Clear does not
            // reset it.
            if (Chart == null)
            {
                Chart = new CNicotraChartControl();
            }

            // The size is applied before Prepare, so the preparation step works with the requested
            // dimensions.
            Chart.Width = Width;
            Chart.Height = Height;

            // Passes the raw MotorPowerCorrection percentage, not the factor from
            // GetPowerCorrectionFactor.
            Chart.Prepare(FanName, AirFlow, PressureDrop, AirDensity, MotorPowerCorrection);

            return Chart.CreateImage();
        }

        /// <summary>
        /// Builds catalogue entries for every model of every family by asking the native library
        /// for each model's physical data. Models with a nonzero Result are skipped. The output
        /// follows enum order, then list order within each family. No operating-point calculation
        /// is done, so the static cache is not read or changed.
        /// </summary>
        public static CFanInfo[] GetFanInfos()
        {
            List<CFanInfo> Result = new List<CFanInfo>();

            // Walks every defined CFanType value, so each value must have a matching index in
            // WholeFans.
            foreach (CFanType FanType in Enum.GetValues(typeof(CFanType)))
            {
                foreach (String Item in WholeFans[(int)FanType])
                {
                    CGetStandardsFanAloneOutput POut;
                    CNicotraLibrary.GET_STANDARDS_FANALONE(Item, 0, 0, out POut);
                    // Only models the native library recognises are included; the rest are dropped
                    // silently.
                    if (POut.Result == 0)
                    {
                        Result.Add(CreateFanInfo(POut, FanType, Item));
                    }
                }
            }

            return Result.ToArray();
        }

        /// <summary>
        /// Exercise routine that calls each native entry point with fixed values and discards the
        /// results. It shares the static cache with the rest of the class, because it calls the
        /// CFanType overload of CalculateFan.
        /// </summary>
        public static void Test()
        {
            // The product list is written into a 30000-character buffer and then ignored.
            CNicotraLibrary.GET_PRODUCTS(new StringBuilder(30000));

            String FanName = "RDH 280 L";

            CCalculateFanResult Result = new CCalculateFanResult();
            // With FirstTime and ShowNotDefinedFans both false, no scan runs. The call answers
            // from an existing cache when there is one, and otherwise calculates "RDH 280 L"
            // directly with a 10 percent power correction, sent as a factor of 1.1.
            CalculateFan(CFanType.BackwardCurved, FanName, 5000, 1205, 1.2, 20, 0, 10, false, false, false, ref Result);

            double ErrorCode = 0;
            // This local hides the static Fans field for the rest of the method, so the multi-fan
            // call below leaves the calculation cache alone.
            CFanOutput[] Fans = new CFanOutput[1000];
            // Same working point as the call above, except that PowerCorrectionFactor is never
            // assigned here.
            CGetCalculationFanAloneInput Input = new CGetCalculationFanAloneInput();
            Input.OptionFlag = 1;
            Input.InstallationType = 2;
            Input.AirDensity = 1.2;
            Input.Temperature = 20;
            Input.Altitude = 0;
            Input.AirFlow = 5000;
            Input.StaticPressureDrop = 1205;

            // Runs a full catalogue pass over every family only to exercise the native standards
            // call; the returned array is discarded.
            GetFanInfos();

            FanName = "RDH 400 K";

            // Overwrites the CalculationOutput held in Result from the earlier call with the
            // output for another model.
            CNicotraLibrary.GET_CALCULATION_FANALONE(0, 0, ref Input, FanName, 0, 0, out Result.CalculationOutput);

            FanName = "RDH-K";

            // Uses a family key instead of a single model name. The error code and the result
            // array both come back through out parameters, into locals that are never read
            // afterwards.
            CNicotraLibrary.GET_CALCULATION_MULTIFANS(0, 0, ref Input, FanName, 0, 0, out ErrorCode, out Fans);
        }
    }
}
