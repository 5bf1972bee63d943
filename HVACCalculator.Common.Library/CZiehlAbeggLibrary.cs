/*
 * Wraps a native fan-selection library through P/Invoke and turns its results into CFanInfo
 * records, duty-point numbers and chart images. The static constructor runs once, before first
 * use. In a 32-bit process it first calls Set_DBPath with the application base directory, then
 * Check_DB, then parses the fan list into the shared Fans map of code to name; in a 64-bit process
 * it returns first, so Fans stays empty. GetFanInfos then looks up nominal values for each code in
 * Fans. CalculateFan and DrawChart pass their FanName through CUtils.GetToken before using it as
 * the part number. Callers detect failure by the length of a caller-sized StringBuilder error
 * buffer, or by a zero metafile handle.
 */
using Framework.Utils;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Text;

namespace HVACCalculator.Common.Library
{
    public static class CZiehlAbeggLibrary
    {
        /// <summary>
        /// Passed unchanged as the first argument of List_Fans, List_FansEx and Select_Fan. The
        /// static constructor has already read it by the time outside code can assign it, so
        /// changing it later does not rebuild Fans.
        /// </summary>
        public static string Key = "<ZRV_KEY>";
        /// <summary>
        /// Maps each fan code (the second comma field of a list line) to its name (the first
        /// field). Only the static constructor fills it, keeping the first name seen for a repeated
        /// code. It is public and mutable, so entries added or removed by callers change what
        /// GetFanInfos and Test iterate.
        /// </summary>
        public static Dictionary<string, string> Fans = new Dictionary<string, string>();

        /// <summary>
        /// The static constructor calls this before any other import, passing the application base
        /// directory.
        /// </summary>
        [DllImport(@"zrvdll.dll")]
        public static extern void Set_DBPath(string Path);

        [DllImport(@"zrvdll.dll")]
        public static extern void Check_DB(StringBuilder Error);

        /// <summary>
        /// List_FansEx differs from List_Fans by also taking a buffer length; callers pass the
        /// StringBuilder's Capacity, 100000 here.
        /// </summary>
        [DllImport(@"zrvdll.dll")]
        public static extern void List_Fans(string Key, StringBuilder Types, StringBuilder Error);
        [DllImport(@"zrvdll.dll")]
        public static extern int List_FansEx(string Key, StringBuilder Types, int LenTypes, StringBuilder Error);

        /// <summary>
        /// All outputs are caller-allocated: Text_Values and Error are StringBuilders sized before
        /// the call, and Num_Values is a double array the native code fills. Callers here pass 40
        /// or 100 slots.
        /// </summary>
        [DllImport(@"zrvdll.dll")]
        public static extern void Retrieve_Nominal_Values(string PartNumber, StringBuilder Text_Values, double[] Num_Values, StringBuilder Error);

        /// <summary>
        /// Callers here fill Params in one layout: index 0 density, 1 airflow, 2 pressure, 3
        /// temperature, with the remaining slots zero.
        /// </summary>
        [DllImport(@"zrvdll.dll")]
        public static extern void Calculate_Duty(string PartNumber, double[] Params, double[] Num_Values, StringBuilder Error);

        [DllImport(@"zrvdll.dll")]
        public static extern void Select_Fan(string Key, string Series, double[] Params, StringBuilder Types, StringBuilder Error);

        /// <summary>
        /// Gets a pointer to a drawing of the device, in enhanced metafile format (incl. the ZA logo).
        /// </summary>
        /// <returns>pointer to a drawing</returns>
        [DllImport(@"zrvdll.dll")]
        public static extern IntPtr Retrieve_Drawing(string PartNumber, StringBuilder Error);
        /// <summary>
        /// Like Retrieve_Drawing this returns a metafile handle; Test passes an empty Path and
        /// wraps any non-zero handle in a Metafile that owns it.
        /// </summary>
        [DllImport(@"zrvdll.dll")]
        public static extern IntPtr Retrieve_DrawingEx(string PartNumber, string Path, StringBuilder Error);

        /// <summary>
        /// Gets the area of a fan curve as a pointer in enhanced metafile format.
        /// </summary>
        /// <returns>pointer to a fan curve area in enhanced metafile format</returns>
        [DllImport(@"zrvdll.dll")]
        public static extern IntPtr Retrieve_Graph(string PartNumber, double[] Params, string Path, StringBuilder Error);

        public static void Clear()
        {
        }

        /// <summary>
        /// Runs once, before the first access to any member, so Fans reflects the fan list as it
        /// was at first use.
        /// </summary>
        static CZiehlAbeggLibrary()
        {
            // No native call is made in a 64-bit process, so Fans stays empty and GetFanInfos
            // returns an empty array.
            if (System.Environment.Is64BitProcess) return;

            Set_DBPath(System.AppDomain.CurrentDomain.BaseDirectory);

            StringBuilder error = new StringBuilder(100);
            Check_DB(error);
            StringBuilder result = new StringBuilder(100000);
            // A fresh buffer means List_FansEx starts with an empty error string, whatever
            // Check_DB wrote into the previous one.
            error = new StringBuilder(100);
            List_FansEx(Key, result, result.Capacity /*LenTypes*/, error);
            // Splitting on the characters of Environment.NewLine (CR and LF on Windows) with
            // RemoveEmptyEntries yields one token per line and drops the empty piece between CR
            // and LF.
            string[] tokens = result.ToString().Split(Environment.NewLine.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            foreach (string token in tokens)
            {
                // A line such as "FanA,123,xyz" gives the name "FanA" (before the first comma) and
                // the code "123" (between the first and second commas); text after the second
                // comma is ignored, and a line with fewer than two commas adds nothing.
                int index1 = token.IndexOf(",");
                if (index1 != -1)
                {
                    string name = token.Substring(0, index1);
                    int index2 = token.IndexOf(",", index1 + 1);
                    if (index2 != -1)
                    {
                        // The length index2 - index1 - 1 excludes both commas: in "FanA,123,xyz"
                        // the commas are at 4 and 8, so Substring(5, 3) yields "123".
                        string code = token.Substring(index1 + 1, index2 - index1 - 1);

                        // Add would throw on a repeated key, so a duplicate code keeps the first
                        // name seen.
                        if (!Fans.ContainsKey(code))
                            Fans.Add(code, name);
                    }
                }
            }
        }

        /// <summary>
        /// Builds a plenum, AC, single-frame CFanInfo whose display name is the fan name, a space,
        /// then the code, the same order the web output type's FanName uses. Item is indexed as a
        /// 1-based position minus one, so Item[12 - 1] reads index 11, the twelfth value. Item
        /// therefore needs at least 14 elements, and the 40-slot arrays used here have them.
        /// </summary>
        public static CFanInfo CreateFanInfo(KeyValuePair<string, string> Name, double[] Item, CMotorStatus MotorStatus, bool SparkProof)
        {
            CFanInfo result = new CFanInfo(CFanTrademark.ZiehlAbegg, CFanType.Plenum, Name.Value + " " + Name.Key,
                MotorStatus, CMotorType.AC, SparkProof, false, CFanFrameType.SingleFrame,
                Item[12 - 1], Item[13 - 1], Item[14 - 1], Item[2 - 1], 0,
                0, 0,
                Item[11 - 1], 0, 0, null);

            return result;
        }

        /// <summary>
        /// Makes one Retrieve_Nominal_Values call per entry in Fans, in dictionary order, and marks
        /// every motor as Separate and not spark-proof. The error and text buffers are not read, so
        /// each fan yields a CFanInfo from whatever its array holds, zeros in slots the native call
        /// did not fill.
        /// </summary>
        public static CFanInfo[] GetFanInfos()
        {
            List<CFanInfo> fanInfos = new List<CFanInfo>();

            foreach (KeyValuePair<string, string> Name in Fans)
            {
                StringBuilder Text_Values = new StringBuilder(200);
                // A fresh array per fan keeps values from one fan out of the next.
                double[] Num_Values = new double[40];
                StringBuilder Error = new StringBuilder(100);
                Retrieve_Nominal_Values(Name.Key, Text_Values, Num_Values, Error);
                fanInfos.Add(CreateFanInfo(Name, Num_Values, CMotorStatus.Separate, false));
            }
            return fanInfos.ToArray();
        }

        /// <summary>
        /// NominalValues is replaced by a fresh 100-slot array before the first lookup. If that
        /// lookup reports an error, the method returns false and leaves DutyValues as the caller
        /// passed it. Otherwise DutyValues is replaced by a new 40-slot array, and the result is
        /// true only when Calculate_Duty leaves its error buffer empty.
        /// </summary>
        public static bool CalculateFan(string FanName, double AirFlow, double PressureDrop, double AirDensity, double Temperature, ref double[] NominalValues, ref double[] DutyValues)
        {
            // FanName is a by-value parameter, so these by-ref calls change only the local copy
            // the native calls receive, not the caller's string.
            CUtils.GetToken(ref FanName, " ", true); //Ziehl Abegg
            CUtils.GetToken(ref FanName, " ", true); //Part Number

            StringBuilder TextValues = new StringBuilder(200);
            NominalValues = new double[100];
            StringBuilder Error = new StringBuilder(100);
            Retrieve_Nominal_Values(FanName, TextValues, NominalValues, Error);
            if (Error.Length != 0) return false;

            // Only four of the ten slots are set and the rest stay zero: density 1.2, airflow
            // 2000, pressure 200 and temperature 20 give {1.2, 2000, 200, 20, 0, 0, 0, 0, 0, 0}.
            double[] Params = new double[10];
            Params[0] = AirDensity; // (kg / m3)
            Params[1] = AirFlow; // (m3/h)
            Params[2] = PressureDrop; // (Pa)
            Params[3] = Temperature; // (°C)

            DutyValues = new double[40];
            // A new buffer lets the return value depend only on what Calculate_Duty writes.
            Error = new StringBuilder(100);
            Calculate_Duty(FanName, Params, DutyValues, Error);

            return Error.Length == 0;
        }

        /// <summary>
        /// Returns null when the graph call gives a zero handle; its error text is not returned.
        /// Otherwise the metafile is rendered into a 640 x 600 bitmap, and whatever
        /// CHVACCalculatorCommon.DrawSoftwareSignature returns for that bitmap is the result.
        /// </summary>
        public static Image DrawChart(string FanName, double AirFlow, double PressureDrop, double AirDensity, double Temperature)
        {
            CUtils.GetToken(ref FanName, " ", true); //Ziehl Abegg
            CUtils.GetToken(ref FanName, " ", true); //Part Number

            double[] Params = new double[10];
            Params[0] = AirDensity; // (kg / m3)
            Params[1] = AirFlow; // (m3/h)
            Params[2] = PressureDrop; // (Pa)
            Params[3] = Temperature; // (°C)
            StringBuilder Error = new StringBuilder(100);
            IntPtr MetafileHandle = Retrieve_Graph(FanName, Params, "", Error);
            if (MetafileHandle == IntPtr.Zero)
                return null;

            Bitmap bmp = new Bitmap(640, 600);

            // Passing true gives the Metafile ownership of the native handle, so disposing it at
            // the end of this block releases the handle; the handle must not be used afterwards.
            using (Metafile metafile = new Metafile(MetafileHandle, true))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    // The source rectangle starts at (80, 80) and matches the bitmap's size, so
                    // the region from x 80 to 720 and y 80 to 680 is copied at one-to-one scale,
                    // dropping the first 80 pixels on the left and top.
                    g.DrawImage(metafile, new Rectangle(0, 0, bmp.Width, bmp.Height), new Rectangle(80, 80, bmp.Width, bmp.Height), GraphicsUnit.Pixel);
                }
            }

            return CHVACCalculatorCommon.DrawSoftwareSignature(bmp);
        }

        /// <summary>
        /// Console harness that calls each native function once for one part number, printing
        /// values and error text, then times nominal lookups and duty calculations over every code
        /// in Fans, and waits for Enter. Params uses the same slot order as CalculateFan.
        /// </summary>
        public static void Test()
        {
            string FanName = "130613/Z01";

            // Set test parameter
            double[] Params = new double[10];
            Params[0] = 1.2;  //(kg / m3)
            Params[1] = 2000; // (m3/h)
            Params[2] = 200;  // (Pa)
            Params[3] = 20;   // (°C)

            {
                //----List_Fans----
                Console.WriteLine("----List_Fans----");
                {
                    StringBuilder Types = new StringBuilder(100000);
                    StringBuilder Error = new StringBuilder(100);
                    List_Fans(Key, Types, Error);
                    Console.WriteLine(Types);
                    Console.WriteLine(Error);
                }

                //----List_FansEx----
                Console.WriteLine("----List_FansEx----");
                {
                    StringBuilder Types = new StringBuilder(100000);
                    StringBuilder Error = new StringBuilder(100);
                    List_FansEx(Key, Types, Types.Capacity /*LenTypes*/, Error);
                    Console.WriteLine(Types);
                    Console.WriteLine(Error);
                }

                //----Retrieve_Nominal_Values----
                Console.WriteLine("----Retrieve_Nominal_Values----");
                {
                    StringBuilder Text_Values = new StringBuilder(200);
                    double[] Num_Values = new double[40];
                    StringBuilder Error = new StringBuilder(100);
                    Retrieve_Nominal_Values(FanName, Text_Values, Num_Values, Error);
                    Console.WriteLine(Text_Values);
                    for (int i = 0; i < Num_Values.Length; i++)
                    {
                        Console.WriteLine(i.ToString() + ". " + Num_Values[i].ToString());
                    }
                    Console.WriteLine(Error);
                }

                //----Calculate_Duty----
                Console.WriteLine("----Calculate_Duty----");
                {
                    double[] Num_Values = new double[40];
                    StringBuilder Error = new StringBuilder(100);
                    Calculate_Duty(FanName, Params, Num_Values, Error);
                    for (int i = 0; i < Num_Values.Length; i++)
                    {
                        Console.WriteLine(i.ToString() + ". " + Num_Values[i].ToString());
                    }
                    Console.WriteLine(Error);
                }

                //----Retrieve_Drawing----
                Console.WriteLine("----Retrieve_Drawing----");
                {
                    StringBuilder Error = new StringBuilder(100);
                    IntPtr MetafileHandle = Retrieve_Drawing(FanName, Error);
                    if (MetafileHandle != IntPtr.Zero)
                    {
                        // Each drawing handle is wrapped with ownership, saved as an EMF file, and
                        // then disposed, because the catch only prints the exception.
                        Metafile metafile = new Metafile(MetafileHandle, true);
                        if (metafile != null)
                        {
                            try
                            {
                                metafile.Save(@"C:\Retrieve_Drawing.emf");
                            }
                            catch (Exception exc)
                            {
                                Console.WriteLine(exc);
                            }
                            metafile.Dispose();
                        }
                    }
                    Console.WriteLine(Error);
                }

                //----Retrieve_DrawingEx----
                Console.WriteLine("----Retrieve_DrawingEx----");
                {
                    StringBuilder Error = new StringBuilder(100);
                    IntPtr MetafileHandle = Retrieve_DrawingEx(FanName, "", Error);
                    if (MetafileHandle != IntPtr.Zero)
                    {
                        Metafile metafile = new Metafile(MetafileHandle, true);
                        if (metafile != null)
                        {
                            try
                            {
                                metafile.Save(@"C:\Retrieve_DrawingEx.emf");
                            }
                            catch (Exception exc)
                            {
                                Console.WriteLine(exc);
                            }
                            metafile.Dispose();
                        }
                    }
                    Console.WriteLine(Error);
                }

                //----Retrieve_Graph----
                Console.WriteLine("----Retrieve_Graph----");
                {
                    StringBuilder Error = new StringBuilder(100);
                    IntPtr MetafileHandle = Retrieve_Graph(FanName, Params, "", Error);
                    if (MetafileHandle != IntPtr.Zero)
                    {
                        Metafile metafile = new Metafile(MetafileHandle, true);
                        if (metafile != null)
                        {
                            try
                            {
                                metafile.Save(@"C:\Retrieve_Graph.emf");
                            }
                            catch (Exception exc)
                            {
                                Console.WriteLine(exc);
                            }
                            metafile.Dispose();
                        }
                    }
                    Console.WriteLine(Error);
                }
            }

            {
                DateTime Start = DateTime.Now;

                Console.WriteLine("----Retrieve_Nominal_Values for All Fans----");
                // The returned array is discarded; only the elapsed wall-clock time is printed.
                GetFanInfos();
                Console.WriteLine("Duration = " + (DateTime.Now - Start).ToString());

                Start = DateTime.Now;
                Console.WriteLine("----Calculate_Duty for All Fans----");
                foreach (KeyValuePair<string, string> Name in Fans)
                {
                    double[] Num_Values = new double[40];
                    StringBuilder Error = new StringBuilder(100);
                    // Every fan is calculated at the same single duty point, and the results are
                    // not kept.
                    Calculate_Duty(Name.Key, Params, Num_Values, Error);
                }
                Console.WriteLine("Duration = " + (DateTime.Now - Start).ToString());
            }

            Console.WriteLine("Press <ENTER> to exit...");
            Console.ReadLine();
        }
    }
}
