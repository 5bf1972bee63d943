/*
 * Calculates fans through the native FendaLiaFan.dll, which takes and returns semicolon-separated
 * strings. It works either directly in this process or by handing a request to a runner process
 * through XML files in the application base directory and polling for its reply. Shared static
 * state ties the methods together: Initialize configures the DLL once, Prepare loads the parallel
 * FanIDs/FanTypes arrays once, and the main CalculateFan overload keeps a Fans cache tied to
 * PreviousFanType. On the first call or a fan type change it calculates every matching fan and
 * registers those not yet in CFanCommon.NotDefinedFans. Later calls answer from that cache before
 * falling back to a single-fan DLL call.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using Framework.Drawing;
using Framework.IO;
using Framework.Logging;
using Framework.Registry;
using Framework.Serialization;
using Framework.Utils;
using Microsoft.Win32;

namespace HVACCalculator.Common.Library
{
    /// <summary>
    /// Request record mirroring the arguments of the main CalculateFan overload. It is written to
    /// the input file on the external path and is what Calculate replays in-process.
    /// </summary>
    public class CFendaLiaInput
    {
        public CFanType FanType;
        public String FanName;
        public Double AirFlow;
        public Double PressureDrop;
        public Double AirDensity;
        public Double Altitude;
        public Double Temperature;
        public Double MotorPowerCorrection;
        public Boolean FirstTime;
        public Boolean ShowNotDefinedFans;
        public Boolean CalculatingNotDefinedFans;
        public String ChartFileName;
        public Int32 ChartWidth;
        public Int32 ChartHeight;

        public CFendaLiaInput()
        {
        }

        public CFendaLiaInput(CFanType FanType, String FanName,
            Double AirFlow, Double PressureDrop, Double AirDensity, Double Altitude, Double Temperature,
            Double MotorPowerCorrection,
            Boolean FirstTime, Boolean ShowNotDefinedFans, Boolean CalculatingNotDefinedFans,
            String ChartFileName, Int32 ChartWidth, Int32 ChartHeight)
            : this()
        {
            this.FanType = FanType;
            this.FanName = FanName;
            this.AirFlow = AirFlow;
            this.PressureDrop = PressureDrop;
            this.AirDensity = AirDensity;
            this.Altitude = Altitude;
            this.Temperature = Temperature;
            this.MotorPowerCorrection = MotorPowerCorrection;
            this.FirstTime = FirstTime;
            this.ShowNotDefinedFans = ShowNotDefinedFans;
            this.CalculatingNotDefinedFans = CalculatingNotDefinedFans;
            this.ChartFileName = ChartFileName;
            this.ChartWidth = ChartWidth;
            this.ChartHeight = ChartHeight;
        }
    }

    /// <summary>
    /// Result for one fan. Data holds one slot per semicolon field of the DLL reply, with empty
    /// fields left at 0. StandardsData is the 51-slot buffer GET_STANDARDS_FANMOTOR writes into.
    /// </summary>
    public class CFendaLiaOutput
    {
        public String FanName;
        public Double[] Data;
        public Double[] StandardsData = new Double[51];

        /// <summary>
        /// Assigns references only: afterwards both objects share the same Data and StandardsData
        /// arrays, so changing an element through one shows through the other.
        /// </summary>
        public void CopyTo(CFendaLiaOutput Value)
        {
            Value.FanName = FanName;
            Value.Data = Data;
            Value.StandardsData = StandardsData;
        }

        public override string ToString()
        {
            return base.ToString() + "-" + FanName;
        }
    }

    public static class CFendaLiaLibrary
    {
        public const String FendaLiaPrefix = "FendaLia";
        public const String UserSuffix = "_User";
        /// <summary>
        /// BaseInputFileName and BaseOutputFileName are const, so they are available here even
        /// though they are declared below. The four names come out as FendaLiaInput.xml,
        /// FendaLiaInput_User.xml, FendaLiaOutput.xml and FendaLiaOutput_User.xml.
        /// </summary>
        public static String InputFileName = String.Format(CFendaLiaLibrary.BaseInputFileName, "");
        public static String UserInputFileName = String.Format(CFendaLiaLibrary.BaseInputFileName, CFendaLiaLibrary.UserSuffix);
        public static String OutputFileName = String.Format(CFendaLiaLibrary.BaseOutputFileName, "");
        public static String UserOutputFileName = String.Format(CFendaLiaLibrary.BaseOutputFileName, CFendaLiaLibrary.UserSuffix);
        public const String BaseInputFileName = "FendaLiaInput{0}.xml";
        public const String BaseOutputFileName = "FendaLiaOutput{0}.xml";
        /// <summary>
        /// FanIDs and FanTypes are parallel: FanTypes[i] is the fan name whose DLL identifier is
        /// FanIDs[i]. Both stay null until Prepare succeeds.
        /// </summary>
        public static String[] FanIDs = null;
        public static String[] FanTypes = null;
        /// <summary>
        /// Cache of per-fan results for PreviousFanType; Clear resets both to null.
        /// </summary>
        public static List<CFendaLiaOutput> Fans = null;
        public static CFanType? PreviousFanType = null;
        public const String DLLFileName = "FendaLiaFan.dll";
        public const String DataFileName = "Data.sqlite";
        /// <summary>
        /// True when the entry assembly's file name ends with FendaLia_User.exe, ignoring case. It
        /// switches the DLL's XML directory and the four file names to their _User forms.
        /// </summary>
        public static Boolean User = CIOHelper.EntryAssembly.Location.EndsWith("FendaLia_User.exe", StringComparison.CurrentCultureIgnoreCase);

        /// <summary>
        /// Length of the NUL-filled strings preallocated for the DLL to write its replies into.
        /// </summary>
        public const Int32 BufferSize = 10000;

        /// <summary>
        /// Polling step in milliseconds. The wait loop adds WaitTime per pass and stops at
        /// MaxWaitTime, that is after 60000 / 5 = 12000 passes, which is at least 60 seconds of
        /// sleeping.
        /// </summary>
        public const Int32 WaitTime = 5;
        public const Int32 MaxWaitTime = 60000;
        public const Int32 MaximumIdleTime = 20 * 60 * 1000;

        /// <summary>
        /// Native entry points: the _WS functions exchange Unicode BSTRs and the others ANSI
        /// strings. The ref String parameters receive the text the DLL writes.
        /// </summary>
        [DllImport(DLLFileName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern Int32 SET_XML_PATH_WS([MarshalAs(UnmanagedType.BStr)] String pfad);

        [DllImport(DLLFileName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern Int32 GetDLLVersion();

        [DllImport(DLLFileName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern Int32 SET_DECIMALSEPARATOR([MarshalAs(UnmanagedType.AnsiBStr)] String Separator);

        [DllImport(DLLFileName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern Int32 GET_PRODUCTS_PC([MarshalAs(UnmanagedType.AnsiBStr)] ref String pfad);

        [DllImport(DLLFileName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern Int32 GET_CALCULATION_FAN_ALONE_PC([MarshalAs(UnmanagedType.AnsiBStr)] String InputString, ref String OutputString);

        [DllImport(DLLFileName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern Int32 GET_TECHNICAL_DATA_PC([MarshalAs(UnmanagedType.AnsiBStr)] String InputString, ref String OutputString);

        /// <summary>
        /// Writes its numeric results into OUTPUT, so the array passed must be large enough;
        /// CalculateFan passes the 51-slot StandardsData.
        /// </summary>
        [DllImport(DLLFileName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern Int32 GET_STANDARDS_FANMOTOR([MarshalAs(UnmanagedType.LPStr)] StringBuilder KEY, [MarshalAs(UnmanagedType.LPStr)] StringBuilder SIZE, [MarshalAs(UnmanagedType.LPStr)] StringBuilder TYP, [MarshalAs(UnmanagedType.LPStr)] StringBuilder ISOCLASS, [MarshalAs(UnmanagedType.LPStr)] StringBuilder PROTECTION, Int32 z1, Int32 z2, [MarshalAs(UnmanagedType.LPArray)] Double[] OUTPUT);

        [DllImport(DLLFileName, EntryPoint = "GET_FAN_CURVE_WS", CallingConvention = CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern int GET_FAN_CURVE_WS([MarshalAs(UnmanagedType.BStr)] string InputString, ref String OutputString);

        public static Boolean Initialized = false;

        /// <summary>
        /// Runs once per process because of the Initialized flag. It sets a compatibility mode for
        /// two helper executables and points the DLL at the FendaLia or FendaLia_User subdirectory,
        /// with a trailing backslash plus a ';' terminator. It also sets the DLL's decimal
        /// separator to the invariant culture's '.'. Both DLL return codes are only logged.
        /// Initialized is set after both calls, so an exception leaves it false for a retry.
        /// </summary>
        public static void Initialize()
        {
            if (Initialized)
                return;
            CRegistryHelper.SetCompatibilityMode(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GET_FAN_CURVE.exe"), CCompatibilityMode.WIN7RTM);
            CRegistryHelper.SetCompatibilityMode(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FanScoutChartExportConverter.exe"), CCompatibilityMode.WIN7RTM);
            String XmlPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, CFendaLiaLibrary.FendaLiaPrefix + (CFendaLiaLibrary.User ? CFendaLiaLibrary.UserSuffix : "") + "\\");
            CConsoleLogger.Log("FendaLia SET_XML_PATH_PC = " + SET_XML_PATH_WS(XmlPath + ";").ToString());
            CConsoleLogger.Log("FendaLia SET_DECIMALSEPARATOR = " + SET_DECIMALSEPARATOR(CultureInfo.InvariantCulture.NumberFormat.NumberDecimalSeparator).ToString());
            Initialized = true;
        }

        /// <summary>
        /// Does nothing once both arrays are loaded; otherwise it initializes the DLL and asks it
        /// for the product list.
        /// </summary>
        public static void Prepare()
        {
            if (!(CFendaLiaLibrary.FanIDs == null || CFendaLiaLibrary.FanTypes == null))
                return;
            CFendaLiaLibrary.Initialize();
            String Buffer = new String('\0', CFendaLiaLibrary.BufferSize);
            Int32 FanCount = CFendaLiaLibrary.GET_PRODUCTS_PC(ref Buffer);
            List<String> FanIDs = new List<String>();
            List<String> FanTypes = new List<String>();
            Boolean FirstItem = true;
            // The reply alternates identifier and name, so "A1;Fan1;A2;Fan2;" gives FanIDs [A1,
            // A2] and FanTypes [Fan1, Fan2]. Empty items, such as the one after the final ';', are
            // skipped without flipping the toggle.
            foreach (String Item in Buffer.Split(';'))
            {
                if (!String.IsNullOrEmpty(Item))
                {
                    if (FirstItem)
                        FanIDs.Add(Item);
                    else
                        FanTypes.Add(Item);
                    FirstItem = !FirstItem;
                }
            }
            // The count returned by the DLL must equal both list lengths. On a mismatch the
            // exception leaves the static arrays null, so the next Prepare asks again.
            if (FanCount != FanIDs.Count || FanCount != FanTypes.Count)
                throw new ArgumentOutOfRangeException("FanCount");
            CFendaLiaLibrary.FanIDs = FanIDs.ToArray();
            CFendaLiaLibrary.FanTypes = FanTypes.ToArray();
        }

        public static String GetVersion()
        {
            return CFendaLiaLibrary.GetDLLVersion().ToString();
        }

        /// <summary>
        /// Forces the next main CalculateFan call to rebuild the cache, since a null
        /// PreviousFanType differs from any fan type.
        /// </summary>
        public static void Clear()
        {
            CFendaLiaLibrary.Fans = null;
            CFendaLiaLibrary.PreviousFanType = null;
        }

        /// <summary>
        /// Single-fan DLL call. It returns null when FanName is not in FanTypes or the DLL call
        /// fails. In chart mode it also returns null after writing the chart, so only calculation
        /// mode yields an output object.
        /// </summary>
        public static CFendaLiaOutput CalculateFan(String FanName,
            Double AirFlow, Double PressureDrop, Double AirDensity, Double Altitude, Double Temperature,
            Double MotorPowerCorrection,
            String ChartFileName = null, Int32 ChartWidth = 0, Int32 ChartHeight = 0)
        {
            CFendaLiaLibrary.Prepare();
            Int32 Index = CUtils.IndexOf(CFendaLiaLibrary.FanTypes, FanName);
            if (Index == -1)
                return null;
            // Only the first five of the thirteen slots are used. Air flow is divided by 3600, so
            // 10000 becomes about 2.7778 and 500 about 0.1389.
            Double[] InputValues = new Double[13];
            InputValues[0] = AirDensity;
            InputValues[1] = Altitude;
            InputValues[2] = Temperature;
            InputValues[3] = PressureDrop;
            InputValues[4] = AirFlow / 3600;
            // Request layout: fan identifier, two empty fields, then density, altitude,
            // temperature, pressure drop and the converted flow, each followed by ';'. Without a
            // chart, ";;;", the motor power correction and ";;" follow.
            String InputString = CFendaLiaLibrary.FanIDs[Index] + ";" + ";" + ";" + CConversion.ToStringIC(InputValues[0]) + ";" + CConversion.ToStringIC(InputValues[1]) + ";" +
                CConversion.ToStringIC(InputValues[2]) + ";" + CConversion.ToStringIC(InputValues[3]) + ";" + CConversion.ToStringIC(InputValues[4]) + ";";
            String TempDirectory = "";
            if (!String.IsNullOrEmpty(ChartFileName))
            {
                // The temporary directory receives the DLL's Chart_fendaliaFan.emf; its name comes
                // from a fresh temp file name.
                CIOHelper.CreateDirectory(TempDirectory = CIOHelper.GetTempFileName());
                // Chart sizes go height first and are each reduced by one, so 800 by 600 becomes
                // "599;799"; the fan name closes the field list.
                InputString += ";;psf;;;;;;;;" + TempDirectory +
                  ";" + (ChartHeight - 1).ToString() + ";" + (ChartWidth - 1).ToString() + ";;;" + FanName + ";";
            }
            else
                InputString += ";;;" + CConversion.ToStringIC(MotorPowerCorrection) + ";;";
            // The DLL is always called with the current directory at the application base
            // directory, and the change is not undone afterwards.
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            String Buffer = new String('\0', CFendaLiaLibrary.BufferSize);
            // Chart requests use GET_FAN_CURVE_WS and calculations use
            // GET_CALCULATION_FAN_ALONE_PC; both fill Buffer.
            Int32 Result = !String.IsNullOrEmpty(ChartFileName) ? CFendaLiaLibrary.GET_FAN_CURVE_WS(InputString, ref Buffer) : CFendaLiaLibrary.GET_CALCULATION_FAN_ALONE_PC(InputString, ref Buffer);
            String MetafileName = !String.IsNullOrEmpty(ChartFileName) ? Path.Combine(TempDirectory, "Chart_fendaliaFan.emf") : null;
            // A chart counts as produced when the metafile exists, even if Result is nonzero.
            // Without a chart MetafileName is null, File.Exists returns false, and only Result ==
            // 0 counts.
            if (Result == 0 || File.Exists(MetafileName))
            {
                if (!String.IsNullOrEmpty(ChartFileName))
                {
                    if (File.Exists(MetafileName))
                    {
                        CIOHelper.CreateFileDirectory(ChartFileName);
                        File.Copy(MetafileName, ChartFileName, true);
                        // The temp directory is removed once the metafile has been copied to
                        // ChartFileName.
                        CIOHelper.TryToDeleteDirectory(TempDirectory, true, false);

                        String CroppedFileName = ChartFileName + "_";
                        // The image is disposed before the cropped file replaces ChartFileName,
                        // because Image.FromFile keeps its file locked until disposal. A chart
                        // larger than requested loses a 2-pixel border: 800 by 600 crops to
                        // Rectangle(2, 2, 796, 596).
                        using (Image Image = Image.FromFile(ChartFileName))
                        {
                            if (Image.Width > ChartWidth || Image.Height > ChartHeight)
                            {
                                using (Image OutImage = CDrawingHelper.CropImage(Image, new Rectangle(2, 2, ChartWidth - 4, ChartHeight - 4)))
                                {
                                    OutImage.Save(CroppedFileName);
                                }
                            }
                        }
                        if (File.Exists(CroppedFileName))
                        {
                            File.Copy(CroppedFileName, ChartFileName, true);
                            File.Delete(CroppedFileName);
                        }
                    }
                }
                else
                {
                    // Fields map to Data by position. Empty fields stay 0, and the array length
                    // equals the number of split parts.
                    String[] OutputValues = Buffer.Split(';');
                    CFendaLiaOutput Output = new CFendaLiaOutput();
                    Output.FanName = FanName;
                    Output.Data = new Double[OutputValues.Length];
                    for (Int32 i = 0; i < OutputValues.Length; i++)
                    {
                        if (!String.IsNullOrEmpty(OutputValues[i]))
                            Output.Data[i] = CConversion.ToDoubleIC(OutputValues[i]);
                    }
                    // The identifier and fan name, joined by ';', form the key. The other text
                    // arguments are empty, and the return code is ignored.
                    CFendaLiaLibrary.GET_STANDARDS_FANMOTOR(new StringBuilder(CFendaLiaLibrary.FanIDs[Index] + ";" + FanName), new StringBuilder(), new StringBuilder(), new StringBuilder(), new StringBuilder(), 0, 0, Output.StandardsData);
                    return Output;
                }
            }
            // Reached on failure and after a chart; the temp directory is removed again if one was
            // created.
            if (!String.IsNullOrEmpty(TempDirectory))
                CIOHelper.TryToDeleteDirectory(TempDirectory, true, false);
            return null;
        }

        /// <summary>
        /// Main entry point. External sends the request to a runner process through files;
        /// otherwise the call uses the in-process cache and DLL. User chooses the _User files and
        /// runner. Returns null when nothing is produced.
        /// </summary>
        public static CFendaLiaOutput CalculateFan(Boolean External, Boolean User, CFanType FanType, String FanName,
            Double AirFlow, Double PressureDrop, Double AirDensity, Double Altitude, Double Temperature,
            Double MotorPowerCorrection,
            Boolean FirstTime, Boolean ShowNotDefinedFans, Boolean CalculatingNotDefinedFans,
            String ChartFileName = null, Int32 ChartWidth = 0, Int32 ChartHeight = 0)
        {
            CFendaLiaOutput Output = null;
            if (External)
            {
                // Any old reply is removed before the new request is written, so it cannot be
                // mistaken for the reply to this request.
                CFendaLiaLibrary.DeleteOutputFile(User);
                CFendaLiaLibrary.SerializeInput(User,
                    new CFendaLiaInput(FanType, FanName, AirFlow, PressureDrop, AirDensity, Altitude, Temperature, MotorPowerCorrection, FirstTime, ShowNotDefinedFans, CalculatingNotDefinedFans,
                    ChartFileName, ChartWidth, ChartHeight));
                if (User)
                {
                    CFendaLiaRunner.StartUserProcess();
                    // No runner, or a runner that has already exited, ends the call with null; an
                    // exited runner reference is also cleared.
                    if (CFendaLiaRunner.UserProcess == null)
                        return null;
                    if (CFendaLiaRunner.UserProcess.HasExited)
                    {
                        CFendaLiaRunner.UserProcess = null;
                        return null;
                    }
                }
                else
                {
                    CFendaLiaRunner.StartProcess();
                    if (CFendaLiaRunner.Process == null)
                        return null;
                    if (CFendaLiaRunner.Process.HasExited)
                    {
                        CFendaLiaRunner.Process = null;
                        return null;
                    }
                }
                // Polls every WaitTime ms for a non-empty output file and gives up when
                // ElapsedTime reaches MaxWaitTime or the runner exits. ElapsedTime counts only the
                // requested sleeps, so the real wait can be longer.
                Int32 ElapsedTime = 0;
                do
                {
                    ElapsedTime = ElapsedTime + CFendaLiaLibrary.WaitTime;
                    Thread.Sleep(CFendaLiaLibrary.WaitTime);
                    FileInfo OutputFile = new FileInfo(CFendaLiaLibrary.GetOutputFileName(User));
                    if (OutputFile.Exists && OutputFile.Length > 0)
                    {
                        // One extra pause before reading, then the reply is deserialized into
                        // Output and its file removed.
                        Thread.Sleep(CFendaLiaLibrary.WaitTime);
                        CFendaLiaLibrary.DeSerializeOutput(User, ref Output);
                        CFendaLiaLibrary.DeleteOutputFile(User);
                        return Output;
                    }
                    else
                    {
                        if (ElapsedTime >= CFendaLiaLibrary.MaxWaitTime)
                            break;
                        if (User)
                        {
                            if (CFendaLiaRunner.UserProcess != null)
                            {
                                if (CFendaLiaRunner.UserProcess.HasExited)
                                    break;
                            }
                        }
                        else
                        {
                            if (CFendaLiaRunner.Process != null)
                            {
                                if (CFendaLiaRunner.Process.HasExited)
                                    break;
                            }
                        }
                    }
                }
                while (true);
                // After a timeout or an exited runner, the runner is stopped and Output, still
                // null, is returned.
                if (User)
                    CFendaLiaRunner.StopUserProcess();
                else
                    CFendaLiaRunner.StopProcess();
            }
            else
            {
                // The cache is discarded on the first call or a change of fan type, except while
                // CalculatingNotDefinedFans is set.
                if ((FirstTime || CFendaLiaLibrary.PreviousFanType != FanType) && !CalculatingNotDefinedFans)
                    CFendaLiaLibrary.Clear();
                // A full scan over every fan of the type runs only when ShowNotDefinedFans is also
                // set. PreviousFanType is recorded so the next call with the same type skips the
                // scan.
                if ((FirstTime || CFendaLiaLibrary.PreviousFanType != FanType) && !CalculatingNotDefinedFans && ShowNotDefinedFans)
                {
                    CFendaLiaLibrary.Prepare();
                    CFendaLiaLibrary.PreviousFanType = FanType;
                    if (CFendaLiaLibrary.Fans == null)
                        CFendaLiaLibrary.Fans = new List<CFendaLiaOutput>();
                    Boolean RequestedFanFound = false;
                    foreach (String FName in CFendaLiaLibrary.FanTypes)
                    {
                        // The two tests split names by a leading D in any case: Plenum handles
                        // only names not starting with D, and every other type only names starting
                        // with D. For example, R3G500PB3301 is calculated for Plenum but not for
                        // the other types.
                        if (!(FanType == CFanType.Plenum && FName.StartsWith("D", StringComparison.InvariantCultureIgnoreCase)))
                        {
                            if (!(FanType != CFanType.Plenum && !FName.StartsWith("D", StringComparison.InvariantCultureIgnoreCase)))
                            {
                                // Each fan goes through the single-fan overload, so a fan whose
                                // calculation fails is skipped and not cached.
                                CFendaLiaOutput FanOutput = CalculateFan(FName, AirFlow, PressureDrop, AirDensity, Altitude, Temperature, MotorPowerCorrection,
                                    ChartFileName, ChartWidth, ChartHeight);
                                if (FanOutput != null)
                                {
                                    if (CFendaLiaLibrary.Fans != null)
                                        CFendaLiaLibrary.Fans.Add(FanOutput);
                                    // The requested fan's result is taken from the scan instead of
                                    // a second DLL call.
                                    if (CUtils.InvariantCompare(FName, FanName))
                                    {
                                        Output = FanOutput;
                                        RequestedFanFound = true;
                                    }
                                }
                            }
                        }
                    }
                    if (!CUtils.IsNullOrEmpty(CFendaLiaLibrary.Fans))
                    {
                        foreach (CFendaLiaOutput cFanOutput in CFendaLiaLibrary.Fans)
                        {
                            // Fans already registered as not defined for this trademark are
                            // skipped, so each fan is added once.
                            if (CFanCommon.NotDefinedFans[User ? CFanTrademark.FendaLia_User : CFanTrademark.FendaLia, cFanOutput.FanName, false, false] != null)
                                continue;
                            Int32 Index = CUtils.IndexOf(CFendaLiaLibrary.FanTypes, cFanOutput.FanName);
                            if (Index == -1)
                                continue;
                            String OutputEx = new String('\0', CFendaLiaLibrary.BufferSize);
                            // Asks for technical data with "identifier;F;10000"; a reply that
                            // still starts with NUL means nothing was written.
                            CFendaLiaLibrary.GET_TECHNICAL_DATA_PC(CFendaLiaLibrary.FanIDs[Index] + ";" + "F" + ";" + OutputEx.Length.ToString(), ref OutputEx);
                            if (String.IsNullOrEmpty(OutputEx) || OutputEx[0] == '\0')
                                continue;
                            String[] OutputValues = OutputEx.Split(';');
                            // Field 5 of the reply is used only for non-Plenum types. A nonzero
                            // value v becomes round(sqrt(v) * 1000, 1) + 30, so 2.25 gives 1500 +
                            // 30 = 1530.
                            Double NominalRPM = FanType != CFanType.Plenum ? CConversion.ToDoubleIC(OutputValues[5]) : 0;
                            if (NominalRPM != 0)
                                NominalRPM = Math.Round(Math.Sqrt(NominalRPM) * 1000, 1) + 30;
                            // Fields 27, 28, 29 and 23 and StandardsData[15] are clamped to at
                            // least 0 before registration.
                            CFanCommon.NotDefinedFans.Add(new CFanInfo(User ? CFanTrademark.FendaLia_User : CFanTrademark.FendaLia,
                                FanType, cFanOutput.FanName, CMotorStatus.Combined, CMotorType.EC, false, false, CFanFrameType.SingleFrame,
                                Math.Max(CConversion.ToDoubleIC(OutputValues[27]), 0), Math.Max(CConversion.ToDoubleIC(OutputValues[28]), 0), Math.Max(CConversion.ToDoubleIC(OutputValues[29]), 0),
                                Math.Max(CConversion.ToDoubleIC(OutputValues[23]), 0), 0, NominalRPM, NominalRPM, Math.Max(cFanOutput.StandardsData[15], 0), 0, 0));
                        }
                    }
                    // If the requested fan was not among the scanned results, control falls
                    // through to a direct single-fan calculation.
                    if (RequestedFanFound)
                        return Output;
                }
                else
                {
                    // Later calls read the cache, but only when no chart is requested. A name in
                    // FanTypes that is absent from the cache, for example filtered out by type or
                    // failed, returns null rather than being tried again.
                    if (!CUtils.IsNullOrEmpty(CFendaLiaLibrary.Fans) && String.IsNullOrEmpty(ChartFileName))
                    {
                        foreach (CFendaLiaOutput cFanOutput in CFendaLiaLibrary.Fans)
                        {
                            if (CUtils.InvariantCompare(cFanOutput.FanName, FanName))
                                return cFanOutput;
                        }
                        if (CUtils.Contains(CFendaLiaLibrary.FanTypes, FanName, false))
                            return null;
                    }
                }
                // Fallback direct DLL calculation; this is also the path for every chart request.
                return CalculateFan(FanName, AirFlow, PressureDrop, AirDensity, Altitude, Temperature, MotorPowerCorrection,
                    ChartFileName, ChartWidth, ChartHeight);
            }
            return Output;
        }

        /// <summary>
        /// Forces FirstTime true and ShowNotDefinedFans false. In-process this clears the cache and
        /// sends the chart straight to the single-fan path; the software signature is then drawn
        /// onto ChartFileName.
        /// </summary>
        public static CFendaLiaOutput DrawChart(Boolean External, Boolean User, CFanType FanType, String FanName,
            Double AirFlow, Double PressureDrop, Double AirDensity, Double Altitude, Double Temperature,
            Double MotorPowerCorrection,
            String ChartFileName, Int32 ChartWidth, Int32 ChartHeight)
        {
            CFendaLiaOutput Output = CFendaLiaLibrary.CalculateFan(External, User, FanType, FanName, AirFlow, PressureDrop, AirDensity, Altitude, Temperature, MotorPowerCorrection,
                true, false, false, ChartFileName, ChartWidth, ChartHeight);
            CHVACCalculatorCommon.DrawSoftwareSignature(ChartFileName);
            return Output;
        }

        /// <summary>
        /// Resolves the plain or _User input file name under the application base directory.
        /// </summary>
        public static String GetInputFileName(Boolean User)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, User ? CFendaLiaLibrary.UserInputFileName : CFendaLiaLibrary.InputFileName);
        }

        public static String GetOutputFileName(Boolean User)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, User ? CFendaLiaLibrary.UserOutputFileName : CFendaLiaLibrary.OutputFileName);
        }

        public static void DeleteInputFile(Boolean User)
        {
            CIOHelper.CallFileAccessMethod(() => CIOHelper.DeleteFile(CFendaLiaLibrary.GetInputFileName(User), false));
        }

        public static void DeleteOutputFile(Boolean User)
        {
            CIOHelper.CallFileAccessMethod(() => CIOHelper.DeleteFile(CFendaLiaLibrary.GetOutputFileName(User), false));
        }

        public static void SerializeInput(Boolean User, CFendaLiaInput Value)
        {
            CIOHelper.CallFileAccessMethod(() => CXmlSerializer.SerializeToFile(Value, CFendaLiaLibrary.GetInputFileName(User)));
        }

        public static void SerializeOutput(Boolean User, CFendaLiaOutput Value)
        {
            CIOHelper.CallFileAccessMethod(() => CXmlSerializer.SerializeToFile(Value, CFendaLiaLibrary.GetOutputFileName(User)));
        }

        /// <summary>
        /// A lambda cannot capture a ref parameter, so Value goes through a local. An existing
        /// Value supplies the type to read, and a null one falls back to CFendaLiaInput. A result
        /// of another type becomes null through as.
        /// </summary>
        public static void DeSerializeInput(Boolean User, ref CFendaLiaInput Value)
        {
            CFendaLiaInput MethodValue = Value;
            CIOHelper.CallFileAccessMethod(() => MethodValue = CXmlSerializer.DeSerializeFromFile(MethodValue != null ? MethodValue.GetType() : typeof(CFendaLiaInput), MethodValue, CFendaLiaLibrary.GetInputFileName(User)) as CFendaLiaInput);
            Value = MethodValue;
        }

        /// <summary>
        /// Same pattern as DeSerializeInput, reading the output file into a CFendaLiaOutput.
        /// </summary>
        public static void DeSerializeOutput(Boolean User, ref CFendaLiaOutput Value)
        {
            CFendaLiaOutput MethodValue = Value;
            CIOHelper.CallFileAccessMethod(() => MethodValue = CXmlSerializer.DeSerializeFromFile(MethodValue != null ? MethodValue.GetType() : typeof(CFendaLiaOutput), MethodValue, CFendaLiaLibrary.GetOutputFileName(User)) as CFendaLiaOutput);
            Value = MethodValue;
        }

        /// <summary>
        /// Always runs in-process, with External false and User taken from the entry assembly.
        /// Exceptions are logged and rethrown with throw;, which keeps the original stack trace.
        /// </summary>
        public static void Calculate(CFendaLiaInput Input, ref CFendaLiaOutput Output)
        {
            try
            {
                Output = CFendaLiaLibrary.CalculateFan(false, CFendaLiaLibrary.User, Input.FanType, Input.FanName,
                    Input.AirFlow, Input.PressureDrop, Input.AirDensity, Input.Altitude, Input.Temperature, Input.MotorPowerCorrection,
                    Input.FirstTime, Input.ShowNotDefinedFans, Input.CalculatingNotDefinedFans, Input.ChartFileName, Input.ChartWidth, Input.ChartHeight);
            }
            catch (Exception ex)
            {
                CConsoleLogger.Log(ex);
                throw;
            }
        }

        /// <summary>
        /// Manual check: initializes the DLL and runs several single-fan calculations, two of them
        /// writing a chart to C:\FendaLiaChart.tif at 800 by 600. It then makes two main-overload
        /// calls for Plenum, the second with a trailing '-' in the fan name, and waits for Enter.
        /// </summary>
        public static void Test()
        {
            CFendaLiaLibrary.Initialize();
            CFendaLiaLibrary.CalculateFan("K3G450PA2371", 10000, 300, 1.213, 100, 20, 1, null);
            CFendaLiaLibrary.CalculateFan("K3G250AY11C2", 500, 150, 1.2, 100, 20, 10, null);
            CFendaLiaLibrary.CalculateFan("K3G250AY11C2", 500, 150, 1.2, 100, 20, 10, @"C:\FendaLiaChart.tif", 800, 600);
            CFendaLiaLibrary.CalculateFan("R3G560PB3103", 500, 150, 1.2, 100, 20, 10, null);
            CFendaLiaLibrary.CalculateFan("R3G560PB3103", 500, 150, 1.2, 100, 20, 10, @"C:\FendaLiaChart.tif", 800, 600);
            CFendaLiaLibrary.CalculateFan("R3G500PB3301", 500, 150, 1.2, 100, 20, 10, null);
            CFendaLiaLibrary.CalculateFan(false, true, CFanType.Plenum, "R3G500PB3301", 500, 150, 1.2, 100, 20, 10, true, true, false, null);
            CFendaLiaLibrary.CalculateFan(false, true, CFanType.Plenum, "R3G500PB3301-", 500, 150, 1.2, 100, 20, 10, true, true, false, null);
            Console.WriteLine("Press <ENTER> to exit...");
            Console.ReadLine();
        }
    }
}
