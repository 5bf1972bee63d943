/*
 * Declares the fan maker and fan type selectors and the value types used to pass fan, motor,
 * transmission and inverter data between managed code and unmanaged memory. The enums use explicit
 * integer values, so each member maps to a fixed number. The two plain-double structs rely on the
 * default sequential layout. The structs in the calculation region pin their layout with
 * StructLayout and MarshalAs, so field order, field types and buffer sizes define the byte image
 * that is marshaled. Any change to them must be matched by the unmanaged side.
 */
using System.Runtime.InteropServices;

namespace HVACCalculator.Common.Library
{
    /// <summary>
    /// Each member has an explicit value, so code can compare or store these numbers directly.
    /// Reordering members keeps their meaning, but renumbering one changes which maker a stored or
    /// passed number selects. FendaLia_User follows Custom at 12, so a new member needs a value not
    /// yet used.
    /// </summary>
    public enum CFanTrademark
    {
        Nicotra = 0,
        ZiehlAbegg = 1,
        Ixbedor = 2,
        NicotraGebhardt = 3,
        Comefri = 4,
        ZiehlAbeggWeb = 5,
        Punker = 6,
        SolerPalau = 7,
        ComefriUSA = 8,
        FendaLia = 9,
        Sanmu = 10,
        Custom = 11,
        FendaLia_User = 12
    }
    /// <summary>
    /// The values run from 0 to 4 in declaration order. A value cast from an integer outside that
    /// range is still accepted by the type and must be range-checked by the caller.
    /// </summary>
    public enum CFanType
    {
        ForwardCurvedInch = 0,
        ForwardCurved = 1,
        BackwardCurved = 2,
        Plenum = 3,
        CentrifugalAirfoil = 4
    }
    /// <summary>
    /// Every field is a double, including those holding flags and types, so a caller stores flag or
    /// type codes as whole numbers in a double. With no StructLayout attribute the struct is still
    /// sequential by default, giving 13 consecutive 8-byte fields.
    /// </summary>
    public struct CGetCalculationFanAloneInput
    {
        public double OptionFlag;
        public double InstallationType;
        public double AirDensity;
        public double Temperature;
        public double Altitude;
        public double AirFlow;
        public double StaticPressureDrop;
        public double TotalPressureDrop;
        public double FanRPM;
        public double ShaftPower;
        public double Efficiency;
        public double SoundPowerLevel;
        public double PowerCorrectionFactor;
    }
	/// <summary>
	/// Holds 14 doubles in the declared order. Any consumer that reads the struct by position
	/// depends on that order staying the same.
	/// </summary>
	public struct CGetStandardsFanAloneOutput
	{
		public double Result;
		public double Unknown01;
		public double MaxAirVolume;
		public double MaxTotalPressure;
		public double MaxFanRPM;
		public double MaxShaftPower;
		public double MomentOfInertia;
		public double NoOfBlades;
		public double Weight;
		public double Width;
		public double Height;
		public double Depth;
		public double ShaftDiameter;
		public double MaxRadialForceAtShaftEnd;
	}
    #region calcoli
    /// <summary>
    /// Pack = 4 caps field alignment at 4 bytes. A double can therefore start at any multiple of 4
    /// rather than 8. The offsets below follow from that rule, so removing Pack shifts every later
    /// field.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct CGet_Working_Data_Output
    {
        /// <summary>
        /// ByValTStr embeds a fixed inline character buffer. With the default ANSI character set,
        /// SizeConst counts bytes and includes the terminating null. This field therefore carries
        /// at most 31 characters, and longer strings are cut when marshaled. The five strings here
        /// take 32+16+10+26+4 = 88 bytes, so the first int starts at offset 88.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string t_codven;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string t_nombas;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 10)]
        public string t_telstd;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 26)]
        public string t_desstd;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4)]
        public string t_seriev;
        public int t_palava;
        public int t_doppia;
        public int t_nlimit;
        public int t_nfunzi;
        public int t_maxqui;
        public int t_numpal;
        public int t_diamet;
        /// <summary>
        /// The seven ints end at offset 116, so this float sits at 116 and the next double starts
        /// at 120.
        /// </summary>
        public float t_jkgmvv;
        public double t_phifun;
        public double t_psifun;
        public double t_etatot;
        public double t_etasta;
        public double t_etaint;
        public double t_etains;
        public double t_etatof;
        public double t_uFunzi;
        /// <summary>
        /// This float is 4 bytes wide amid doubles. After eight doubles from offset 120 it lands at
        /// 184, which places the next field at 188.
        /// </summary>
        public float t_kWmaxv;
        /// <summary>
        /// With Pack = 4 this double starts at offset 188, where natural 8-byte alignment would
        /// have moved it to 192.
        /// </summary>
        public double t_kWFunz;
        public double t_kWFu20;
        public double t_kwmcal;
        public double t_kwmoto;
        public double t_sefval;
        public double t_ptotfu;
        public double t_pstafu;
        public double t_pdynfu;
        public double t_portfu;
        public double t_ptfu20;
        public double t_psfu20;
        public double t_cuscfu;
        public double t_lw3fun;
        public double t_lw3Afu;
        public double t_lw4fun;
        public double t_lw4Afu;
        public double t_lw6fun;
        public double t_lw6Afu;
        public double t_lw6dfu;
        public double t_lw6dAf;
        public double t_lw7fun;
        public double t_lw7Afu;
        public double t_lw5fun;
        public double t_lw5Afu;
        /// <summary>
        /// From here the fields come in groups of eight doubles sharing a prefix and ending in the
        /// same suffix sequence. Marshaling copies them purely by position, so a group cannot be
        /// reordered or shortened without moving every field after it.
        /// </summary>
        public double t_l3w006;
        public double t_l3w012;
        public double t_l3w025;
        public double t_l3w050;
        public double t_l3w100;
        public double t_l3w200;
        public double t_l3w400;
        public double t_l3w800;
        public double t_l4w006;
        public double t_l4w012;
        public double t_l4w025;
        public double t_l4w050;
        public double t_l4w100;
        public double t_l4w200;
        public double t_l4w400;
        public double t_l4w800;
        public double t_l6w006;
        public double t_l6w012;
        public double t_l6w025;
        public double t_l6w050;
        public double t_l6w100;
        public double t_l6w200;
        public double t_l6w400;
        public double t_l6w800;
        public double t_l6dw06;
        public double t_l6dw12;
        public double t_l6dw25;
        public double t_l6dw50;
        public double t_l6dw10;
        public double t_l6dw20;
        public double t_l6dw40;
        public double t_l6dw80;
        public double t_l7w006;
        public double t_l7w012;
        public double t_l7w025;
        public double t_l7w050;
        public double t_l7w100;
        public double t_l7w200;
        public double t_l7w400;
        public double t_l7w800;
        public double t_l5w006;
        public double t_l5w012;
        public double t_l5w025;
        public double t_l5w050;
        public double t_l5w100;
        public double t_l5w200;
        public double t_l5w400;
        public double t_l5w800;
        /// <summary>
        /// A second run of eight-double groups repeats the prefix pattern above with A in place of
        /// w. The same positional rule applies through the last field.
        /// </summary>
        public double t_l3A006;
        public double t_l3A012;
        public double t_l3A025;
        public double t_l3A050;
        public double t_l3A100;
        public double t_l3A200;
        public double t_l3A400;
        public double t_l3A800;
        public double t_l4A006;
        public double t_l4A012;
        public double t_l4A025;
        public double t_l4A050;
        public double t_l4A100;
        public double t_l4A200;
        public double t_l4A400;
        public double t_l4A800;
        public double t_l6A006;
        public double t_l6A012;
        public double t_l6A025;
        public double t_l6A050;
        public double t_l6A100;
        public double t_l6A200;
        public double t_l6A400;
        public double t_l6A800;
        public double t_l6dA06;
        public double t_l6dA12;
        public double t_l6dA25;
        public double t_l6dA50;
        public double t_l6dA10;
        public double t_l6dA20;
        public double t_l6dA40;
        public double t_l6dA80;
        public double t_l7A006;
        public double t_l7A012;
        public double t_l7A025;
        public double t_l7A050;
        public double t_l7A100;
        public double t_l7A200;
        public double t_l7A400;
        public double t_l7A800;
        public double t_l5A006;
        public double t_l5A012;
        public double t_l5A025;
        public double t_l5A050;
        public double t_l5A100;
        public double t_l5A200;
        public double t_l5A400;
        public double t_l5A800;
    }
    /// <summary>
    /// Three 9-byte strings fill 27 bytes. The first int is then aligned up to offset 28, and the
    /// eleven ints end at 72, where the doubles begin.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct CGet_Trans_Data_Output
    {
        /// <summary>
        /// At most eight characters fit, because one of the 9 bytes holds the terminating null.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
        public string t_pultip;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
        public string t_tabus1;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
        public string t_tabus2;
        public int t_pulngo;
        public int t_puldi1;
        public int t_puldi2;
        public int t_luncin;
        public int t_intera;
        public int t_flgtec;
        public int t_flgcos;
        public int t_rpmven;
        public int t_dialve;
        public int t_rpmmot;
        public int t_dialmo;
        public double t_durcus;
        public double t_pottra;
        public double t_velcin;
        public double t_tircin;
        public double t_tstaun;
        public double t_tirost;
        public double t_forpro;
        public double t_defles;
        public double t_durmot;
    }
    /// <summary>
    /// Five shorts take 10 bytes, so the double below is padded to offset 12 under Pack = 4. The
    /// 2-byte string then sits at 20 and the last short at 22, for 24 bytes in all.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct CGet_Working_Data_Est_Output
    {
        public short t_instabA1;
        public short t_instabA2;
        public short t_instabA3;
        public short t_etaMaxLeftSide;
        public short t_specexe;
        public double t_pstamin;
        /// <summary>
        /// A SizeConst of 2 leaves room for only one character plus the terminator.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
        public string t_tipfan;
        public short t_diaalb;
    }
    /// <summary>
    /// The 9-byte string ends at offset 9, so t_volmot is padded to start at 12.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct CGet_Proposed_Motor_Input
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
        public string t_codmar;
        public int t_volmot;
        public int t_frqmot;
        /// <summary>
        /// This buffer holds up to 30 characters. The same size is used for the code field of
        /// CGet_Inverter_Data_Input, so a value that fits one also fits the other.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 31)]
        public string t_fancode;
        public int t_nfunzi;
        public double t_kWfunz;
        public int t_fatinv;
        /// <summary>
        /// Only a single character survives marshaling in this 2-byte buffer.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
        public string t_tiptran;
        /// <summary>
        /// The two trailing doubles follow a 2-byte string. They are aligned to the next multiple
        /// of 4, not of 8.
        /// </summary>
        public double rotq;
        public double altitude;
    }
    /// <summary>
    /// Nine strings precede the numeric fields, taking 21+8×9+16+17 = 126 bytes. The shorts are
    /// 2-byte aligned and start right at offset 126.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct CGet_Proposed_Motor_Output
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 21)]
        public string t_codmot;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
        public string t_codmar;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
        public string t_tipmot;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string t_nommot;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
        public string t_tagnum;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
        public string t_formot;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
        public string t_isomot;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
        public string t_numpol;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 17)]
        public string t_tipcus;
        public short t_numgir;
        public short t_numgib;
        public short t_diaalb;
        public short t_dminpu;
        public short t_volmot;
        public short t_frqmot;
        /// <summary>
        /// The six shorts end at offset 138, so this int is padded to 140.
        /// </summary>
        public int t_maxlif;
        public float t_potenz;
        public float t_carrad;
        public float t_fatcus;
        public float t_potenb;
        public float t_potbhp;
        /// <summary>
        /// Like the other 2-to-4-byte buffers, this one holds SizeConst minus one characters: three
        /// here.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4)]
        public string t_tipeff;
        public float t_nomamp;
        public float t_nomeff;
        public float t_pesmot;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
        public string t_tagcat;
        public float t_quotae;
        public float t_quotac;
        public float t_quotab;
        public float t_quotal;
        public float t_inerzi;
        public float t_fatcsp;
        public float t_cosphi;
    }
    /// <summary>
    /// The 31-byte string is followed by padding to offset 32 before the ints.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct CGet_Inverter_Data_Input
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 31)]
        public string fancode;
        public int t_nfunzi;
        public int t_rpmmot;
        public int t_frqmot;
        /// <summary>
        /// Three ints after offset 32 end at 44, a multiple of 4, so this double starts there with
        /// no padding.
        /// </summary>
        public double t_kWfunz;
        public double t_potenz;
        public int t_fatinv;
    }
    /// <summary>
    /// The output struct has eight doubles and no strings, so it occupies exactly 64 bytes in field
    /// order.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct CGet_Inverter_Data_Output
    {
        public double t_frqinv;
        public double t_rpminv;
        public double t_powmot;
        public double t_frqmax;
        public double t_maxrpm;
        public double t_powmax;
        public double t_pwmtok;
        public double t_avail;
    }
    #endregion
}
