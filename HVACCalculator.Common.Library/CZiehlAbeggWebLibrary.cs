/*
 * Runs fan selections and performance charts through a native JSON request function and caches the
 * returned fan records in static state. CalculateFan is the hub. It first ensures the working
 * database file matches the requested variant. It then builds a request from the duty point and
 * motor settings, deserializes the reply into the shared Fans list, and finally searches that list
 * for the requested type and article number. Because Fans and PreviousMotorStatus persist between
 * calls, later calls with the same motor status and FirstTime false reuse the cached list instead
 * of querying again. GetFanInfos and the hidden key-combination path reuse CalculateFan to build
 * fan-info catalogues.
 */
using System;
using System.Globalization;
using System.Text;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Framework.Serialization;
using Framework.Utils;
using System.Runtime.InteropServices;

namespace HVACCalculator.Common.Library
{
    public static class CZiehlAbeggWebLibrary
    {
        /// <summary>
        /// Shared cache of fan records from the last query. CalculateFan replaces or appends to it
        /// and searches it, and Clear resets it to null.
        /// </summary>
        public static List<CZiehlAbeggWebOutput> Fans = null;
        /// <summary>
        /// Folder under the application base directory that holds the working database and both
        /// source variants.
        /// </summary>
        public static string DatabaseDirectory = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"catalog\DB");
        /// <summary>
        /// Working database that the native code reads. CalculateFan overwrites it with the old or
        /// new variant when its size does not match the requested one.
        /// </summary>
        public static string DatabaseFile = Path.Combine(DatabaseDirectory, "release02.db3");
        /// <summary>
        /// Motor status used for the last query. A difference from the current call forces a new
        /// request, and null (after Clear) always counts as different.
        /// </summary>
        public static CMotorStatus? PreviousMotorStatus = null;
        public static bool? PreviousUseOldDatabase = null;
        /// <summary>
        /// Fixed list of full fan names in "type article" form. The Ctrl+Shift+Alt path in
        /// CalculateFan passes it to GetFanInfos to calculate each name individually.
        /// </summary>
        public static string[] FanNames = { "ER22C-2DN.B7.1R 130614/0141", "ER22C-2DN.B7.1R 130615/0141", "ER25C-2DN.B7.1R 130609/0141", "ER25C-2DN.B7.1R 130610/0141", "ER25C-2DN.C7.1R 130611/0141", "ER25C-2DN.D7.1R 130612/0141", "ER28C-2DN.B7.1R 130604/0141", "ER28C-2DN.B7.1R 130605/0141", "ER28C-2DN.C7.1R 130606/0141", "ER28C-2DN.D7.1R 130607/0141", "ER28C-2DN.E7.1R 130608/0141", "ER31C-2DN.B7.1R 130599/0141", "ER31C-2DN.C7.1R 130600/0141", "ER31C-2DN.D7.1R 130601/0141", "ER31C-2DN.E7.1R 130602/0141", "ER31C-2DN.F7.1R 130603/0141", "ER35C-4DN.C7.1R 131399/0141", "ER35C-4DN.D7.1R 130595/0141", "ER35C-2DN.D7.1R 130596/0141", "ER35C-2DN.E7.1R 130597/0141", "ER35C-2DN.F7.1R 130598/0141", "ER40C-4DN.C7.1R 130589/0141", "ER40C-4DN.D7.1R 130590/0141", "ER40C-4DN.E7.1R 130591/0141", "ER40C-4DN.E7.1R 130592/0141", "ER40C-2DN.F7.1R 130593/0141", "ER40C-2DN.G7.1R 130594/0141", "ER45C-4DN.C7.1R 130582/0141", "ER45C-4DN.D7.1R 130583/0141", "ER45C-4DN.E7.1R 130584/0141", "ER45C-4DN.E7.1R 130585/0141", "ER45C-4DN.F7.1R 130586/0141", "ER45C-4DN.G7.1R 130587/0141", "ER45C-2DN.G7.1R 130588/0141", "ER50C-4DN.D7.1R 130575/0141", "ER50C-4DN.E7.1R 130576/0141", "ER50C-4DN.E7.1R 130577/0141", "ER50C-4DN.F7.1R 130578/0141", "ER50C-4DN.G7.1R 130579/0141", "ER50C-4DN.H7.1R 130580/0141", "ER50C-4DN.I7.1R 130581/0141", "ER56C-6DN.E7.1R 130568/0141", "ER56C-4DN.E7.1R 130569/0141", "ER56C-4DN.E7.1R 130570/0141", "ER56C-4DN.F7.1R 130571/0141", "ER56C-4DN.G7.1R 130572/0141", "ER56C-4DN.H7.1R 163660/0141", "ER56C-4DN.I7.1R 163661/0141", "ER63C-6DN.E7.1R 130560/0141", "ER63C-6DN.F7.1R 130561/0141", "ER63C-6DN.G7.1R 130562/0141", "ER63C-4DN.F7.1R 130563/0141", "ER63C-4DN.G7.1R 130564/0141", "ER63C-4DN.H7.1R 130565/0141", "ER63C-4DN.I7.1R 163662/0141", "ER71C-6DN.F7.1R 163664/0141", "ER71C-6DN.G7.1R 163665/0141", "ER71C-6DN.H7.1R 130554/0141", "ER71C-6DN.H7.1R 130555/0141", "ER71C-4DN.H7.1R 130556/0141", "ER71C-4DN.I7.1R 130557/0141", "ER71C-4DN.K7.1R 130558/0141", "ER71C-4DN.L7.1R 130559/0141", "ER80C-6DN.H7.1R 130545/0141", "ER80C-6DN.H7.1R 130546/0141", "ER80C-6DN.I7.1R 130547/0141", "ER80C-6DN.K7.1R 130548/0141", "ER80C-4DN.K7.1R 130549/0141", "ER80C-4DN.L7.1R 130550/0141", "ER80C-4DN.M7.1R 130551/0141", "ER90C-6DN.I7.1R 130539/0141", "ER90C-6DN.K7.1R 130540/0141", "ER90C-6DN.M7.1R 130541/0141", "ER90C-6DN.N7.1R 130542/0141", "ER90C-6DN.N7.1R 130543/0141", "ER90C-4DN.N7.1R 130544/0141", "ER10C-6DN.M7.1R 130531/0141", "ER10C-6DN.N7.1R 130532/0141", "ER10C-6DN.N7.1R 130533/0141", "ER10C-6DN.R7.1R 130534/0141", "ER10C-6DN.S7.1R 130535/0141", "ER11C-6DN.R7.1R 112466/0141", "ER11C-6DN.S7.1R 112467/0141", "ER11C-6DN.T7.1R 112468/0141", "ER11C-6DN.U7.1R 113408/0141", "ER11C-6DN.W7.1R 113405/0141", "ER11C-6DN.R7.4R 114329/0141", "ER71I-6DN.F7.1R 115953/0141", "ER71I-6DN.G7.1R 115954/0141", "ER71I-6DN.H7.1R 115955/0141", "ER71I-6DN.H7.1R 115956/0141", "ER71I-4DN.H7.1R 115957/0141", "ER71I-4DN.I7.1R 115958/0141", "ER71I-4DN.K7.1R 115959/0141", "ER80I-6DN.H7.1R 115961/0141", "ER80I-6DN.H7.1R 115962/0141", "ER80I-6DN.I7.1R 115963/0141", "ER80I-6DN.K7.1R 115964/0141", "ER80I-4DN.K7.1R 115965/0141", "ER80I-4DN.L7.1R 115966/0141", "ER90I-8DN.I7.1R 115968/0141", "ER90I-8DN.I7.1R 115969/0141", "ER90I-6DN.I7.1R 115970/0141", "ER90I-6DN.K7.1R 115971/0141", "ER90I-6DN.M7.1R 115972/0141", "ER90I-6DN.N7.1R 115973/0141", "ER90I-6DN.N7.1R 115974/0141", "ER10I-8DN.I7.1R 115976/0141", "ER10I-8DN.K7.1R 115977/0141", "ER10I-8DN.M7.1R 115978/0141", "ER10I-6DN.M7.1R 115979/0141", "ER10I-6DN.N7.1R 115980/0141", "ER10I-6DN.N7.1R 115981/0141", "ER10I-6DN.R7.1R 115982/0141", "ER11I-8DN.N7.1R 115984/0141", "ER11I-8DN.P7.1R 115985/0141", "ER11I-6DN.N7.1R 115986/0141", "ER11I-6DN.R7.1R 115987/0141", "ER71I-6IN.F7.1R 116051/0P61", "ER71I-6IN.F7.1R 116052/0P61", "ER71I-6IN.H7.1R 116053/0P61", "ER71I-6IN.H7.1R 116054/0P61", "ER80I-6IN.H7.1R 116055/0P61", "ER80I-6IN.H7.1R 116056/0P61", "ER80I-6IN.H7.1R 116057/0P61", "ER80I-6IN.H7.1R 116058/0P61", "ER90I-6IN.H7.1R 116059/0P61", "ER90I-6IN.H7.1R 116060/0P61", "ER90I-6IN.H7.1R 116061/0P61", "ER10I-6IN.H7.1R 116064/0P61", "ER10I-8IN.K7.1R 116065/0P61", "ER10I-8IN.K7.1R 116066/0P61", "ER10I-8IN.K7.1R 116067/0P61", "ER11I-8IN.K7.1R 116068/0P61", "ER11I-8IN.K7.1R 116069/0P61", "ER63C-4DN.I7.1R 130566/0141", "ER56C-4DN.H7.1R 130573/0141", "ER56C-4DN.I7.1R 130574/0141", "ER22C-2DN.B7.1R 130614/0Z41", "ER22C-2DN.B7.1R 130615/0Z41", "ER25C-2DN.B7.1R 130609/0Z41", "ER25C-2DN.B7.1R 130610/0Z41", "ER25C-2DN.C7.1R 130611/0Z41", "ER25C-2DN.D7.1R 130612/0Z41", "ER28C-2DN.B7.1R 130604/0Z41", "ER28C-2DN.B7.1R 130605/0Z41", "ER28C-2DN.C7.1R 130606/0Z41", "ER28C-2DN.D7.1R 130607/0Z41", "ER28C-2DN.E7.1R 130608/0Z41", "ER31C-2DN.B7.1R 130599/0Z41", "ER31C-2DN.C7.1R 130600/0Z41", "ER31C-2DN.D7.1R 130601/0Z41", "ER31C-2DN.E7.1R 130602/0Z41", "ER31C-2DN.F7.1R 130603/0Z41", "ER35C-4DN.C7.1R 131399/0Z41", "ER35C-4DN.D7.1R 130595/0Z41", "ER35C-2DN.D7.1R 130596/0Z41", "ER35C-2DN.E7.1R 130597/0Z41", "ER35C-2DN.F7.1R 130598/0Z41", "ER40C-4DN.C7.1R 130589/0Z41", "ER40C-4DN.E7.1R 130591/0Z41", "ER40C-4DN.E7.1R 130592/0Z41", "ER40C-2DN.F7.1R 130593/0Z41", "ER40C-2DN.G7.1R 130594/0Z41", "ER45C-4DN.C7.1R 130582/0Z41", "ER45C-4DN.D7.1R 130583/0Z41", "ER45C-4DN.E7.1R 130584/0Z41", "ER45C-4DN.E7.1R 130585/0Z41", "ER45C-4DN.F7.1R 130586/0Z41", "ER45C-4DN.G7.1R 130587/0Z41", "ER45C-2DN.G7.1R 130588/0Z41", "ER50C-4DN.D7.1R 130575/0Z41", "ER50C-4DN.E7.1R 130576/0Z41", "ER50C-4DN.E7.1R 130577/0Z41", "ER50C-4DN.F7.1R 130578/0Z41", "ER50C-4DN.G7.1R 130579/0Z41", "ER50C-4DN.H7.1R 130580/0Z41", "ER50C-4DN.I7.1R 130581/0Z41", "ER56C-6DN.E7.1R 130568/0Z41", "ER56C-4DN.E7.1R 130569/0Z41", "ER56C-4DN.E7.1R 130570/0Z41", "ER56C-4DN.F7.1R 130571/0Z41", "ER56C-4DN.G7.1R 130572/0Z41", "ER63C-6DN.E7.1R 130560/0Z41", "ER63C-6DN.F7.1R 130561/0Z41", "ER63C-6DN.G7.1R 130562/0Z41", "ER63C-4DN.F7.1R 130563/0Z41", "ER63C-4DN.G7.1R 130564/0Z41", "ER63C-4DN.H7.1R 130565/0Z41", "ER71C-6DN.H7.1R 130554/0Z41", "ER71C-6DN.H7.1R 130555/0Z41", "ER71C-4DN.H7.1R 130556/0Z41", "ER71C-4DN.I7.1R 130557/0Z41", "ER71C-4DN.K7.1R 130558/0Z41", "ER71C-4DN.L7.1R 130559/0Z41", "ER80C-6DN.H7.1R 130545/0Z41", "ER80C-6DN.H7.1R 130546/0Z41", "ER80C-6DN.I7.1R 130547/0Z41", "ER80C-6DN.K7.1R 130548/0Z41", "ER80C-4DN.K7.1R 130549/0Z41", "ER80C-4DN.L7.1R 130550/0Z41", "ER80C-4DN.M7.1R 130551/0Z41", "ER90C-8DN.I7.1R 130537/0Z41", "ER90C-8DN.I7.1R 130538/0Z41", "ER90C-6DN.I7.1R 130539/0Z41", "ER90C-6DN.K7.1R 130540/0Z41", "ER90C-6DN.M7.1R 130541/0Z41", "ER90C-6DN.N7.1R 130542/0Z41", "ER90C-6DN.N7.1R 130543/0Z41", "ER90C-4DN.N7.1R 130544/0Z41", "ER10C-8DN.I7.1R 130528/0Z41", "ER10C-8DN.K7.1R 130529/0Z41", "ER10C-8DN.M7.1R 130530/0Z41", "ER10C-6DN.M7.1R 130531/0Z41", "ER10C-6DN.N7.1R 130532/0Z41", "ER10C-6DN.N7.1R 130533/0Z41", "ER10C-6DN.R7.1R 130534/0Z41", "ER10C-6DN.S7.1R 130535/0Z41", "ER11C-8DN.N7.1R 112463/0Z41", "ER11C-8DN.P7.1R 112464/0Z41", "ER11C-8DN.R7.1R 112465/0Z41", "ER11C-6DN.R7.1R 112466/0Z41", "ER11C-6DN.S7.1R 112467/0Z41", "ER11C-6DN.T7.1R 112468/0Z41", "ER11C-6DN.U7.1R 113408/0Z41", "ER11C-6DN.W7.1R 113405/0Z41" };



        /// <summary>
        /// The same exported entry point is bound from a 32-bit and a 64-bit library, and
        /// ZAJsonRequest picks between them at run time.
        /// </summary>
        [DllImport("FANselect.dll", EntryPoint = "ZAJsonRequestA")]
        public static extern IntPtr ZAJsonRequestAx86(string Request);

        [DllImport("FANselect64.dll", EntryPoint = "ZAJsonRequestA")]
        public static extern IntPtr ZAJsonRequestAx64(string Request);

        /// <summary>
        /// Resets the fan cache and the motor status. The next CalculateFan then sends a new
        /// request, because a null previous status never equals the current one.
        /// </summary>
        public static void Clear()
        {
            Fans = null;
            PreviousMotorStatus = null;
        }

        /// <summary>
        /// Sends one serialized request to the library matching the process bitness and reads the
        /// returned pointer as an ANSI string, which callers deserialize.
        /// </summary>
        public static string ZAJsonRequest(string Request)
        {
            if (Environment.Is64BitProcess)
            {
                return Marshal.PtrToStringAnsi(ZAJsonRequestAx64(Request));
            }
            return Marshal.PtrToStringAnsi(ZAJsonRequestAx86(Request));
        }

        /// <summary>
        /// Returns the given user name, or a built-in default when the argument is null or empty.
        /// GetPassword applies the same rule to the password.
        /// </summary>
        public static string GetUserName(string UserName = null)
        {
            return (string.IsNullOrEmpty(UserName) ? "USERNAME_PLACEHOLDER" : UserName);
        }

        public static string GetPassword(string Password = null)
        {
            return (string.IsNullOrEmpty(Password) ? "PASSWORD_PLACEHOLDER" : Password);
        }

        /// <summary>
        /// 계산 결과에서 CFanInfo의 새 인스턴스를 생성합니다.
        /// </summary>
        public static CFanInfo CreateFanInfo(CZiehlAbeggWebOutput Item, string Info = null)
        {
            // An IS_EC value of exactly "1" marks an EC motor, which is recorded as combined. Any
            // other value, including null, gives an AC motor recorded as separate.
            CMotorType MotorType = Item.IS_EC == "1" ? CMotorType.EC : CMotorType.AC;
            // Dimensions, ZA_BG, MOTOR_SHAFT and ZA_WEIGHT are parsed with the invariant culture,
            // so decimal points in the service strings are read the same on any locale. The
            // remaining arguments are fixed literals.
            return new CFanInfo(CFanTrademark.ZiehlAbeggWeb, CFanType.Plenum,
                Item.FanName, MotorType == CMotorType.EC ? CMotorStatus.Combined : CMotorStatus.Separate, MotorType, false, false, CFanFrameType.SingleFrame,
                CConversion.ToDoubleIC(Item.INSTALLATION_WIDTH_MM), CConversion.ToDoubleIC(Item.INSTALLATION_HEIGHT_MM),
                CConversion.ToDoubleIC(Item.INSTALLATION_LENGTH_MM), CConversion.ToDoubleIC(Item.ZA_BG), CConversion.ToDoubleIC(Item.MOTOR_SHAFT), 0, 0,
                CConversion.ToDoubleIC(Item.ZA_WEIGHT), 0, 0, Info);
        }


        /// <summary>
        /// 팬을 계산하거나 차트를 그립니다.
        /// </summary>
        public static CZiehlAbeggWebOutput CalculateFan(CZiehlAbeggWebProductType ProductType, bool UseOldDatabase, string UserName, string Password,
            CZiehlAbeggWebCalculateType CalculateType, CElectricSupply ElectricSupply, CMotorStatus MotorStatus, string FanName,
            double AirFlow, double StaticPressureDrop, double AirDensity, double Temperature, int Frequency, double MotorPowerCorrection,
            bool Single, bool FirstTime, bool ShowNotDefinedFans, bool CalculatingNotDefinedFans,
            string FileName, int Width, int Height)
        {
            #region 해당 계산을 정의하려면 데이터베이스를 사용하십시오.
            // Decides whether the working database may need replacing. A null previous choice, or
            // one different from UseOldDatabase, starts the file check below.
            bool ChangeDatabase = (PreviousUseOldDatabase == null) || !(PreviousUseOldDatabase.Value == UseOldDatabase);
            if (ChangeDatabase)
            {
                if (File.Exists(DatabaseFile))
                {
                    long Size = new FileInfo(DatabaseFile).Length;
                    // The variant already in place is recognised by file size alone: 60–70 million
                    // bytes counts as the old database and 95–105 million bytes as the new one. A
                    // matching size skips the copy.
                    if ((UseOldDatabase && Size >= 60000000L && Size <= 70000000L) || (!UseOldDatabase && Size >= 95000000L && Size <= 105000000L))
                    {
                        ChangeDatabase = false;
                    }
                }
                if (ChangeDatabase)
                {
                    // Copies release02_old.db3 or release02_new.db3 over the working file. If the
                    // source is absent, the working file is left as it is.
                    string SourceDatabaseFile = Path.Combine(DatabaseDirectory, UseOldDatabase ? "release02_old.db3" : "release02_new.db3");
                    if (File.Exists(SourceDatabaseFile))
                    {
                        File.Copy(SourceDatabaseFile, DatabaseFile, true);
                    }
                }
            }
            #endregion
            #region 팬 이름 형식 대신 유형 이름, 물품번호를 반환합니다.
            // Splits the name at spaces. For example, "ER28C-2DN.C7.1R 130606/0Z41" gives type
            // "ER28C-2DN.C7.1R" and article "130606/0Z41". A name with fewer than two parts ends
            // the call with null.
            string[] Parts = GetFanNameParts(FanName);
            if (Parts == null) return null;
            string Type = GetType(Parts);
            string ArticleNo = GetArticleNo(Parts);
            #endregion
            // Charts are always requested for one fan, so the reply is then read as a single
            // record, not an array.
            bool RequestSingleFan = Single || CalculateType == CZiehlAbeggWebCalculateType.Chart;
            // The service is only queried on a first call or after the motor status changes.
            // Otherwise the cached Fans list is searched as is. Calls made while calculating
            // not-defined fans never query here.
            if ((FirstTime || PreviousMotorStatus != MotorStatus) && !CalculatingNotDefinedFans)
            {
                PreviousMotorStatus = MotorStatus;
                // While not-defined fans are shown and a list already exists, new results are
                // appended to it. In every other case the cache starts empty.
                if (Fans == null || !ShowNotDefinedFans)
                {
                    Fans = new List<CZiehlAbeggWebOutput>();
                }

                CZiehlAbeggWebInput Input = new CZiehlAbeggWebInput();
                Input.username = GetUserName(UserName);
                Input.password = GetPassword(Password);
                Input.spec_products = ProductType.ToString();
                if (!ShowNotDefinedFans)
                {
                    // The nominal frequency is sent only for separate motors with a non-zero
                    // frequency. Otherwise it is an empty string. It is left untouched when
                    // not-defined fans are shown.
                    Input.nominal_frequency = (MotorStatus == CMotorStatus.Separate) && (Frequency != 0) ?
                        Frequency.ToString() : "";
                }
                // For combined motors with a specific supply, phase, voltage and frequency come
                // from the supply enum name. This overwrites the nominal frequency set just above.
                if ((MotorStatus == CMotorStatus.Combined) && (ElectricSupply != CElectricSupply.NotSpecified))
                {
                    int Phase = 0, Voltage = 0, SupplyFrequency = 0;
                    if (SplitElectricSupply(ElectricSupply, ref Phase, ref Voltage, ref SupplyFrequency))
                    {
                        Input.current_phase = Phase.ToString();
                        Input.voltage = Voltage.ToString();
                        Input.nominal_frequency = SupplyFrequency.ToString();
                    }
                }
                // Numeric fields are formatted with the invariant culture so the request always
                // uses '.' as the decimal separator.
                Input.motor_safety_margin = MotorPowerCorrection.ToString(CultureInfo.InvariantCulture);
                // Type and article number are sent only for single-fan and chart requests. A
                // multi-fan request leaves them unset and gets back an array of candidates.
                if (RequestSingleFan)
                {
                    Input.fan_type = Type;
                    Input.article_no = ArticleNo;
                }
                Input.qv = AirFlow.ToString(CultureInfo.InvariantCulture);
                Input.psf = StaticPressureDrop.ToString(CultureInfo.InvariantCulture);
                // A zero air density or temperature leaves that field unset instead of sending 0.
                if (AirDensity != 0)
                {
                    Input.air_density = AirDensity.ToString(CultureInfo.InvariantCulture);
                }
                if (Temperature != 0)
                {
                    Input.ambient_temperature = Temperature.ToString(CultureInfo.InvariantCulture);
                }
                // A single fan calculation uses "select" and a chart uses "get_chart" with
                // parameter "air_performance". A multi-fan calculation keeps whatever cmd and
                // cmd_param the new input object starts with.
                Input.cmd = CalculateType == CZiehlAbeggWebCalculateType.Fan ? (Single ? "select" : Input.cmd) : "get_chart";
                Input.cmd_param = CalculateType == CZiehlAbeggWebCalculateType.Fan ? Input.cmd_param : "air_performance";
                if (CalculateType == CZiehlAbeggWebCalculateType.Chart)
                {
                    Input.chart_format = "png";
                    Input.chart_width = Width.ToString();
                    Input.chart_height = Height.ToString();
                }
                string Request = ZAJsonRequest(CJsonSerializer.Serializer.Serialize(Input));
                // The reply is deserialized as one record or as an array, matching
                // RequestSingleFan. A null result adds nothing to the cache.
                object Fan = CJsonSerializer.Serializer.Deserialize(Request, RequestSingleFan ? typeof(CZiehlAbeggWebOutput) : typeof(CZiehlAbeggWebOutput[]));
                if (Fan != null)
                {
                    if (RequestSingleFan)
                    {
                        Fans.Add(Fan as CZiehlAbeggWebOutput);
                    }
                    else
                    {
                        Fans.AddRange(Fan as CZiehlAbeggWebOutput[]);
                    }
                }
                // A chart result is handled here and returned directly, without the validity check
                // further down. Only the first cached record's CHART_FILE is used.
                if (!CUtils.IsNullOrEmpty(Fans) && CalculateType == CZiehlAbeggWebCalculateType.Chart)
                {
                    if (string.IsNullOrEmpty(Fans[0].CHART_FILE))
                    {
                        return null;
                    }
                    // Takes the bytes of the returned path in the default encoding, treats them as
                    // UTF-8, and converts them back to the default encoding before using the path.
                    string ChartFile = Encoding.Default.GetString(Encoding.Convert(Encoding.UTF8, Encoding.Default, Encoding.Default.GetBytes(Fans[0].CHART_FILE)));
                    if (!File.Exists(ChartFile))
                    {
                        return null;
                    }
                    // Any existing target is deleted first so the move can put the chart at
                    // FileName. A failed move returns null.
                    if (File.Exists(FileName))
                    {
                        File.Delete(FileName);
                    }
                    try
                    {
                        File.Move(ChartFile, FileName);
                    }
                    catch
                    {
                        return null;
                    }
                    return Fans[0];
                }
            }
            // With Ctrl+Shift+Alt held on a first call that shows not-defined fans, the
            // not-defined list is rebuilt from FanNames. GetFanInfos calls CalculateFan again,
            // which overwrites Fans and PreviousMotorStatus, so both are restored afterwards.
            if (CFanCommon.IsControlShiftAltPressed() && FirstTime && ShowNotDefinedFans && !CalculatingNotDefinedFans)
            {
                List<CZiehlAbeggWebOutput> SavedFans = Fans;
                CFanCommon.ClearNotDefinedFans();
                CFanCommon.NotDefinedFans.AddRange(GetFanInfos(ProductType, UseOldDatabase, UserName, Password, FanNames));
                Fans = SavedFans;
                PreviousMotorStatus = MotorStatus;
            }
            if (!CUtils.IsNullOrEmpty(Fans))
            {
                // On a first call that shows not-defined fans, each cached fan not yet registered
                // under this trademark and name is added to the not-defined list.
                if (FirstTime && ShowNotDefinedFans)
                {
                    foreach (CZiehlAbeggWebOutput Item in Fans)
                    {
                        if (CFanCommon.NotDefinedFans[CFanTrademark.ZiehlAbeggWeb, Item.FanName, false, false] == null)
                        {
                            CFanCommon.NotDefinedFans.Add(CreateFanInfo(Item));
                        }
                    }
                }
                foreach (CZiehlAbeggWebOutput Item in Fans)
                {
                    // Returns the first cached record whose type and article number match. That
                    // record counts as unusable (null) unless IS_VALID is "1" and at least one of
                    // ZA_PL or ZA_PSYS is non-empty.
                    if (CUtils.InvariantCompare(Item.TYPE, Type) && CUtils.InvariantCompare(Item.ARTICLE_NO, ArticleNo))
                    {
                        if (Item.IS_VALID != "1" || (string.IsNullOrEmpty(Item.ZA_PL) && string.IsNullOrEmpty(Item.ZA_PSYS)))
                        {
                            return null;
                        }
                        return Item;
                    }
                }
            }
            // Also reached when the cache is empty or no record matches the requested type and
            // article.
            return null;
        }

        /// <summary>
        /// CalculateFan()를 호출합니다.
        /// </summary>
        public static CZiehlAbeggWebOutput CalculateFan(CZiehlAbeggWebProductType ProductType, bool UseOldDatabase, string UserName, string Password,
            CElectricSupply ElectricSupply, CMotorStatus MotorStatus,  string FanName,
            double AirFlow, double StaticPressureDrop, double AirDensity, double Temperature,
            int Frequency, double MotorPowerCorrection, bool Single, bool FirstTime, bool ShowNotDefinedFans,
            bool CalculatingNotDefinedFans)
        {
            // Runs a fan calculation with no chart: the file name is null and width and height are
            // 0, and the chart branch ignores them.
            return CalculateFan(ProductType, UseOldDatabase, UserName, Password, CZiehlAbeggWebCalculateType.Fan, ElectricSupply, MotorStatus, FanName,
                AirFlow, StaticPressureDrop, AirDensity, Temperature, Frequency, MotorPowerCorrection, Single, FirstTime, ShowNotDefinedFans, CalculatingNotDefinedFans,
                null, 0, 0);
        }

        /// <summary>
        /// 차트를 그립니다.
        /// </summary>
        public static CZiehlAbeggWebOutput DrawChart(CZiehlAbeggWebProductType ProductType, bool UseOldDatabase, string UserName, string Password,
            CElectricSupply ElectricSupply, CMotorStatus MotorStatus, string FanName,
            double AirFlow, double StaticPressureDrop, double AirDensity, double Temperature,
            int Frequency, double MotorPowerCorrection,
            string FileName, int Width, int Height)
        {
            // Chart requests pass Single and FirstTime as true, so the service is always queried,
            // and ShowNotDefinedFans as false, so the cache is replaced.
            CZiehlAbeggWebOutput Item = CalculateFan(ProductType, UseOldDatabase, UserName, Password, CZiehlAbeggWebCalculateType.Chart, ElectricSupply, MotorStatus, FanName,
                AirFlow, StaticPressureDrop, AirDensity, Temperature, Frequency, MotorPowerCorrection, true, true, false, false,
                FileName, Width, Height);
            // The signature is drawn on FileName even when the chart step returned null.
            CHVACCalculatorCommon.DrawSoftwareSignature(FileName);
            return Item;
        }

        /// <summary>
        /// 팬 이름 형식 배열을 가져옵니다.
        /// </summary>
        public static string[] GetFanNameParts(string FanName)
        {
            // Repeated spaces are collapsed by RemoveEmptyEntries. Any parts after the second are
            // kept but ignored by GetType and GetArticleNo.
            string[] Parts = FanName.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (Parts.Length < 2)
            {
                return null;
            }
            return Parts;
        }

        /// <summary>
        /// 팬 이름 형식에서 유형을 가져옵니다.
        /// </summary>
        public static string GetType(string[] Parts)
        {
            // Expects the array from GetFanNameParts: index 0 is the type and index 1 the article
            // number.
            return Parts[0];
        }

        /// <inheritdoc cref="GetType(String[])"/>
        public static string GetType(string FanName)
        {
            // For a name with fewer than two parts, this indexes an empty two-element array and so
            // returns null. GetArticleNo(string) follows the same pattern.
            return GetType(GetFanNameParts(FanName) ?? new string[2]);
        }

        /// <summary>
        /// 팬 이름 형식에서 첫 번째 유형을 가져옵니다.
        /// </summary>
        public static string GetFirstType(string FanName)
        {
            string Type = GetType(FanName);
            if (Type != null)
            {
                // Returns the text before the first '-', e.g. "ER28C" from "ER28C-2DN.C7.1R". A
                // type without '-' gives null.
                string[] Parts = Type.Split(new char[] { '-' }, StringSplitOptions.RemoveEmptyEntries);
                if (Parts.Length < 2)
                {
                    return null;
                }
                return Parts[0];
            }
            return null;
        }

        /// <summary>
        /// 팬 이름 형식에서 기사 번호를 가져옵니다.
        /// </summary>
        public static string GetArticleNo(string[] Parts)
        {
            return Parts[1];
        }

        /// <inheritdoc cref="GetArticleNo(String[])"/>
        public static string GetArticleNo(string FanName)
        {
            return GetArticleNo(GetFanNameParts(FanName) ?? new string[2]);
        }

        /// <summary>
        /// CElectricSupply 상수 이름을 '_'로 나누어 위상, 전압, 주파수를 가져옵니다.
        /// </summary>
        public static bool SplitElectricSupply(CElectricSupply ElectricSupply, ref int Phase, ref int Voltage, ref int Frequency)
        {
            // Parses the enum constant's name, e.g. a name shaped like Prefix_3_400_50 gives phase
            // 3, voltage 400 and frequency 50. Any name with fewer than four '_' parts fails. The
            // ref values may already be changed when the positivity check returns false.
            if (ElectricSupply == CElectricSupply.NotSpecified)
            {
                return false;
            }
            string[] Parts = ElectricSupply.ToString().Split('_');
            if (CUtils.IsNullOrEmpty(Parts) || Parts.Length < 4)
            {
                return false;
            }
            Phase = CConversion.ToInt(Parts[1]);
            Voltage = CConversion.ToInt(Parts[2]);
            Frequency = CConversion.ToInt(Parts[3]);
            return Phase > 0 && Voltage > 0 && Frequency > 0;
        }

        /// <summary>
        /// 주전원 공급 문자열에서 '~' 앞의 위상을 가져옵니다.
        /// </summary>
        public static int GetPhaseFromMainsSupply(string MainsSupply)
        {
            // Defaults to three phases when the string is empty or has no '~'. Otherwise the text
            // before '~' is converted, e.g. "1~230V" gives 1.
            int Phase = 3;
            if (!string.IsNullOrEmpty(MainsSupply))
            {
                int Position = MainsSupply.IndexOf('~');
                if (Position != -1)
                {
                    Phase = CConversion.ToInt(MainsSupply.Substring(0, Position));
                }
            }
            return Phase;
        }

        /// <summary>
        /// 팬 이름 배열을 가져옵니다.
        /// </summary>
        public static string[] GetFanNames(CZiehlAbeggWebOutput[] Outputs)
        {
            // Keeps the order of Outputs and any repeated names.
            List<string> Names = new List<string>();
            foreach (CZiehlAbeggWebOutput Item in Outputs)
            {
                Names.Add(Item.FanName);
            }
            return Names.ToArray();
        }

        /// <summary>
        /// 모든 팬을 반환합니다.
        /// </summary>
        public static CZiehlAbeggWebOutput[] GetAllFans(double AirFlow, double PressureDrop, CZiehlAbeggWebProductType ProductType,
            string UserName = null, string Password = null)
        {
            // Sends only credentials, product type, air flow and pressure, so the reply is the
            // candidate array for that single duty point without touching the cache.
            CZiehlAbeggWebInput Input = new CZiehlAbeggWebInput();
            Input.username = GetUserName(UserName);
            Input.password = GetPassword(Password);
            Input.spec_products = ProductType.ToString();
            Input.qv = AirFlow.ToString(CultureInfo.InvariantCulture);
            Input.psf = PressureDrop.ToString(CultureInfo.InvariantCulture);
            string Request = ZAJsonRequest(CJsonSerializer.Serializer.Serialize(Input));
            return CJsonSerializer.Serializer.Deserialize(Request, typeof(CZiehlAbeggWebOutput[])) as CZiehlAbeggWebOutput[];
        }

        /// <summary>
        /// CFanInfo의 배열을 가져옵니다.
        /// </summary>
        public static CFanInfo[] GetFanInfos(CZiehlAbeggWebProductType ProductType, bool UseOldDatabase, 
            string UserName = null, string Password = null, string[] FanNames = null)
        {
            List<CFanInfo> Items = new List<CFanInfo>();
            // With a name list, each name is calculated alone at twenty duty points from i = 61
            // (18300 air flow, 1220 pressure) to i = 80 (24000, 1600). Each non-null result adds
            // one entry.
            if (!CUtils.IsNullOrEmpty(FanNames))
            {
                for (int i = 61; i <= 80; i++)
                {
                    int AirFlow = i * 300;
                    int PressureDrop = i * 20;
                    foreach (string FanName in FanNames)
                    {
                        // These runs use fixed values: 1.2 density, 20 temperature, 50 frequency
                        // and 0 motor correction. They pass ShowNotDefinedFans as false, so every
                        // call replaces the shared Fans cache with its single result.
                        CZiehlAbeggWebOutput Output = CalculateFan(ProductType, UseOldDatabase, null, null, CElectricSupply.NotSpecified, CMotorStatus.Separate,
                            FanName, AirFlow, PressureDrop, 1.2, 20, 50, 0, true, true, false, false);
                        if (Output != null)
                        {
                            Items.Add(CreateFanInfo(Output));
                        }
                    }
                }
                return Items.ToArray();
            }
            // Without a name list, 101 duty points are swept, from 100 air flow and 10 pressure up
            // to 10100 and 1010. Each fan is kept once, tagged with the first duty point that
            // returned it, e.g. "500;50".
            for (int i = 1; i <= 101; i++)
            {
                double AirFlow = i * 100, PressureDrop = i * 10;
                // The array is copied into a list before iterating.
                foreach (CZiehlAbeggWebOutput Item in new List<CZiehlAbeggWebOutput>(GetAllFans(AirFlow, PressureDrop, ProductType, UserName, Password)))
                {
                    bool Found = false;
                    foreach (CFanInfo Info in Items)
                    {
                        if (Info.FanName == Item.FanName)
                        {
                            Found = true;
                            break;
                        }
                    }
                    if (!Found)
                    {
                        Items.Add(CreateFanInfo(Item, AirFlow.ToString() + ";" + PressureDrop.ToString()));
                    }
                }
            }
            return Items.ToArray();
        }

        public static void Test()
        {
            // Runs three single-fan calculations that switch the database choice between calls and
            // then prints every fan name found by the duty-point sweep.
            CZiehlAbeggWebOutput Item = CalculateFan(CZiehlAbeggWebProductType.PF_00, true, null, null, 
                CElectricSupply.NotSpecified, CMotorStatus.Combined, "RH35C-ZID.DC.CR 114500",
                4000, 400, 1.2, 20, 50, 0, true, true, false, false);

            CZiehlAbeggWebOutput Item2 = CalculateFan(CZiehlAbeggWebProductType.PF_50, false, null, null, 
                CElectricSupply.NotSpecified, CMotorStatus.Combined, "ER28C-2DN.C7.1R 130606/0Z41",
                4000, 400, 1.2, 20, 50, 0, true, true, false, false);

            CZiehlAbeggWebOutput Item3 = CalculateFan(CZiehlAbeggWebProductType.PF_00, true, null, null, 
                CElectricSupply.NotSpecified, CMotorStatus.Combined, "RH35C-ZID.DC.CR 114500",
                4000, 400, 1.2, 20, 50, 0, true, true, false, false);

            CFanInfo[] Items = GetFanInfos(CZiehlAbeggWebProductType.PF_50, false);
            if (Items != null)
            {
                string Text = "";
                foreach (CFanInfo Item4 in Items)
                {
                    Text += Item4.FanName + Environment.NewLine;
                }
                Console.WriteLine(Text);
            }

        }
    }
}
