/*
 * Holds the request and response fields of a fan-search exchange as plain properties, almost all
 * of them strings. The input type gives some properties initial values, so a fresh instance
 * already has cmd, language, frequency, product range, tolerance, unit system and version set. The
 * output type adds only a combined FanName and a semicolon-separated ToString. Nothing here sends,
 * parses or checks data; callers fill and read the properties.
 */
using System;

namespace HVACCalculator.Common.Library
{
    public class CZiehlAbeggWebInput
    {
        /// <summary>
        /// Properties without an initializer start as null; only those with one carry a value on a
        /// new instance.
        /// </summary>
        public string username { get; set; }
        public string password { get; set; }
        /// <summary>
        /// Numeric inputs are typed as string, so the caller picks the text format, including the
        /// decimal separator; nothing here converts or checks them.
        /// </summary>
        public string air_density { get; set; }
        public string airflow_volume_reserve { get; set; }
        public string ambient_temperature { get; set; }
        public string article_no { get; set; }
        public string bottom_margin { get; set; }
        public string chart_dir { get; set; }
        public string chart_format { get; set; }
        public string chart_height { get; set; }
        public string chart_width { get; set; }
        /// <summary>
        /// cmd and cmd_param start as "search" and "0", so a new instance already carries a command
        /// without the caller setting one.
        /// </summary>
        public string cmd { get; set; } = "search";
        public string cmd_param { get; set; } = "0";
        public string current_phase { get; set; }
        public string disable_result_filter { get; set; }
        public string erp_class { get; set; }
        public string fan_size { get; set; }
        public string fan_type { get; set; }
        public string fontname_label { get; set; }
        public string fontname_text { get; set; }
        public string fontsize_factor { get; set; }
        public string fontsize_label { get; set; }
        public string fontsize_text { get; set; }
        /// <summary>
        /// Flags like this hold the text "true" rather than a bool, so they are handled as text;
        /// reformat_response is the only bool member.
        /// </summary>
        public string full_octave_band { get; set; } = "true";
        public string grill_influence { get; set; }
        public string installation_height_mm { get; set; }
        public string installation_length_mm { get; set; }
        public string installation_width_mm { get; set; }
        public string insert_motor_data { get; set; } = "true";
        public string insert_nominal_values { get; set; } = "true";
        public string language { get; set; } = "EN";
        public string left_margin { get; set; }
        public string linewidth_factor { get; set; }
        public string linewidth_min { get; set; }
        public string mains_operation { get; set; }
        public string motor_safety_margin { get; set; }
        public string motor_technology { get; set; }
        /// <summary>
        /// Even numeric defaults such as this frequency and the tolerance below are stored as plain
        /// digit text, not numbers.
        /// </summary>
        public string nominal_frequency { get; set; } = "50";
        public string pf { get; set; }
        public string product_design { get; set; }
        /// <summary>
        /// Several range codes are packed into one string joined by '|'; the default lists three.
        /// </summary>
        public string product_range { get; set; } = "BR_01|BR_06|BR_21";
        public string protection_class { get; set; }
        public string psf { get; set; }
        public string qv { get; set; }
        /// <summary>
        /// Being a bool, this starts as false, unlike the string flags above that start as "true"
        /// or null.
        /// </summary>
        public bool reformat_response { get; set; }
        public string right_margin { get; set; }
        public string search_tolerance { get; set; } = "10";
        public string sfp_class { get; set; }
        public string spec_products { get; set; }
        public string top_margin { get; set; }
        /// <summary>
        /// Unit system and version also default to short text values, so a caller who changes one
        /// must supply text, not a number.
        /// </summary>
        public string unit_system { get; set; } = "m";
        public string version { get; set; } = "1";
        public string voltage { get; set; }
    }

    public class CZiehlAbeggWebOutput
    {
        /// <summary>
        /// Every response value is a string, including ones that look numeric or boolean such as
        /// IS_VALID and IS_EC, so callers must parse or compare text; a field that was never set
        /// stays null.
        /// </summary>
        public string AIR_VELOCITY { get; set; }
        public string ARTICLE_NO { get; set; }
        public string BLUETOOTH { get; set; }
        public string BOTTOM_MARGIN { get; set; }
        public string CALC_AIR_DENSITY { get; set; }
        public string CALC_ALTITUDE { get; set; }
        public string CALC_LW5_OKT { get; set; }
        public string CALC_LW6_OKT { get; set; }
        public string CALC_LWA5_OKT { get; set; }
        public string CALC_LWA6_OKT { get; set; }
        public string CALC_NOZZLE_PRESSURE { get; set; }
        public string CALC_N_RATED { get; set; }
        public string CALC_P1_MAX { get; set; }
        public string CALC_PL_MAX { get; set; }
        public string CALC_PSYS_MAX { get; set; }
        public string CALC_TEMP_C { get; set; }
        public string CAPACITOR_CAPACITANCE { get; set; }
        public string CAPACITOR_VOLTAGE { get; set; }
        public string CHART_FILE { get; set; }
        public string CHART_MAX_X { get; set; }
        public string CHART_MAX_Y { get; set; }
        public string CHART_MIN_X { get; set; }
        public string CHART_MIN_Y { get; set; }
        public string CHART_VIEWER_URL { get; set; }
        public string CIRCUIT { get; set; }
        public string COSPHI { get; set; }
        public string CURRENT_PHASE { get; set; }
        public string DENSITY_INFLUENCE { get; set; }
        public string DRAWING_FILE { get; set; }
        public string EC_TYPE { get; set; }
        public string EFFICIENCY_STAT { get; set; }
        public string EFFICIENCY_TOT { get; set; }
        public string ERP_CLASS { get; set; }
        public string ERP_METHOD { get; set; }
        public string ERP_N_ACTUAL { get; set; }
        public string ERP_N_STAT { get; set; }
        public string ERP_N_TRAGET { get; set; }
        public string ERP_VSD { get; set; }
        public string FAN_EFFICIENCY_GRADE { get; set; }
        public string FEI_FACTOR { get; set; }
        public string GRILL_INFLUENCE { get; set; }
        public string INCREASE_OF_CURRENT { get; set; }
        public string INDEX { get; set; }
        public string INSTALLATION_HEIGHT_MM { get; set; }
        public string INSTALLATION_LENGTH_MM { get; set; }
        public string INSTALLATION_POS { get; set; }
        public string INSTALLATION_POS_H { get; set; }
        public string INSTALLATION_POS_VO { get; set; }
        public string INSTALLATION_POS_VU { get; set; }
        public string INSTALLATION_WIDTH_MM { get; set; }
        public string IS_EC { get; set; }
        public string IS_VALID { get; set; }
        public string KFACTOR { get; set; }
        public string LEFT_MARGIN { get; set; }
        public string MAX_TEMPERATURE_C { get; set; }
        public string MEASUREMENT_ID { get; set; }
        public string MOTOR_IE_CLASS { get; set; }
        public string MOTOR_POLES { get; set; }
        public string MOTOR_SHAFT { get; set; }
        public string NOMINAL_FREQUENCY { get; set; }
        public string NOMINAL_IECMOTOR_EFFICIENCY { get; set; }
        public string NOMINAL_SPEED { get; set; }
        public string NOMINAL_VOLTAGE { get; set; }
        public string NOZZLE_GUARD { get; set; }
        public string PHASE_DIFFERENCE { get; set; }
        public string POWER_INPUT_KW { get; set; }
        public string POWER_OUTPUT_KW { get; set; }
        public string PRODUCT_IMG { get; set; }
        public string PROTECTION_CLASS_IP { get; set; }
        public string PROTECTION_CLASS_THCL { get; set; }
        public string RIGHT_MARGIN { get; set; }
        public string TOP_MARGIN { get; set; }
        public string TYPE { get; set; }
        public string VOLTAGE_TOLERANCE { get; set; }
        public string ZA_BG { get; set; }
        public string ZA_ETAF { get; set; }
        public string ZA_ETAF_L { get; set; }
        public string ZA_ETAF_L_MAINS_OPERATED { get; set; }
        public string ZA_ETAF_SYS { get; set; }
        public string ZA_ETAF_SYS_MAINS_OPERATED { get; set; }
        public string ZA_ETAM { get; set; }
        public string ZA_ETASF { get; set; }
        public string ZA_ETASF_L { get; set; }
        public string ZA_ETASF_L_MAINS_OPERATED { get; set; }
        public string ZA_ETASF_SYS { get; set; }
        public string ZA_ETASF_SYS_MAINS_OPERATED { get; set; }
        public string ZA_F { get; set; }
        public string ZA_FBP { get; set; }
        public string ZA_I { get; set; }
        public string ZA_LW5 { get; set; }
        public string ZA_LW6 { get; set; }
        public string ZA_LWA5 { get; set; }
        public string ZA_LWA6 { get; set; }
        public string ZA_MAINS_SUPPLY { get; set; }
        public string ZA_N { get; set; }
        public string ZA_NMAX { get; set; }
        public string ZA_P1 { get; set; }
        public string ZA_PD { get; set; }
        public string ZA_PF { get; set; }
        public string ZA_PF_MAINS_OPERATED { get; set; }
        public string ZA_PL { get; set; }
        public string ZA_PSF { get; set; }
        public string ZA_PSF_MAINS_OPERATED { get; set; }
        public string ZA_PSYS { get; set; }
        public string ZA_QV { get; set; }
        public string ZA_QV_MAINS_OPERATED { get; set; }
        public string ZA_SFP { get; set; }
        public string ZA_SFP_CLASS { get; set; }
        public string ZA_TC { get; set; }
        public string ZA_U { get; set; }
        public string ZA_UN { get; set; }
        public string ZA_WEIGHT { get; set; }
        public string ZAWALL_ARRANGEMENT { get; set; }

        /// <summary>
        /// Joins TYPE and ARTICLE_NO with a space, in the same name-then-code order CreateFanInfo
        /// builds. String concatenation treats a null part as empty, so TYPE null and ARTICLE_NO
        /// "123" give " 123".
        /// </summary>
        public string FanName { get { return TYPE + " " + ARTICLE_NO; } }

        /// <summary>
        /// Produces six semicolon-separated fields: name, width, height, length, ZA_BG and
        /// ZA_WEIGHT. Only ZA_WEIGHT has its dots turned into commas, so "12.5" becomes "12,5",
        /// while a dot in any other field stays as it is.
        /// </summary>
        public override string ToString()
        {
            // The null-conditional operator leaves a null weight as null, which concatenation
            // turns into an empty last field instead of an exception.
            return FanName + ";" + INSTALLATION_WIDTH_MM + ";" + INSTALLATION_HEIGHT_MM + ";" + INSTALLATION_LENGTH_MM + ";" + ZA_BG + ";" + ZA_WEIGHT?.Replace(".", ",");
        }
    }
}
