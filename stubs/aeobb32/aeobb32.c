/*
 * Stand-in for the fan selection library aeobb32.dll behind CComefriLibrary and the fan-graph
 * stand-in (not the vendor's code). Its 32-bit stdcall entry names are mapped onto these plain
 * names by the dllmap in HVACCalculator.Common.Library.dll.config. calc_fan rates the fan whose
 * code holds a size by the plain fan model of ../common/fancurve.h: a standard size in mm (160 to
 * 1600), or else, as the American names have it, a wheel of 7 to 63 inches with its width beside
 * it ("1818" is 18 by 18 inches, "94" 9 by 4, "12" a 12-inch wheel)
 * and gives one row when it meets the duty, none otherwise or without a series; the other calls
 * read that row. The structs mirror the library's, packed to 4 bytes. The database folder is
 * accepted and decides nothing.
 */
#include "../common/fancurve.h"

#pragma pack(push, 4)
typedef struct { double vreq, preq, rotq, ro20; int total, isfreout, diameter, debug_level; char fancode[31], serie[4]; } calc_fan_input;
typedef struct
{
    char t_codven[32], t_nombas[16], t_telstd[10], t_desstd[26], t_seriev[4];
    int t_palava, t_doppia, t_nlimit, t_nfunzi, t_maxqui, t_numpal, t_diamet;
    float t_jkgmvv;
    double t_phifun, t_psifun, t_etatot, t_etasta, t_etaint, t_etains, t_etatof, t_uFunzi;
    float t_kWmaxv;
    double t_kWFunz, t_kWFu20, t_kwmcal, t_kwmoto, t_sefval, t_ptotfu, t_pstafu, t_pdynfu, t_portfu, t_ptfu20, t_psfu20, t_cuscfu;
    double lw[12];          /* t_lw3fun .. t_lw5Afu: overall levels, plain and A-weighted */
    double octave[6][8];    /* t_l3w006 .. t_l5w800 */
    double octave_a[6][8];  /* t_l3A006 .. t_l5A800 */
} working_data;
typedef struct { short t_instabA1, t_instabA2, t_instabA3, t_etaMaxLeftSide, t_specexe; double t_pstamin; char t_tipfan[2]; short t_diaalb; } working_data_est;
typedef struct
{
    char t_pultip[9], t_tabus1[9], t_tabus2[9];
    int t_pulngo, t_puldi1, t_puldi2, t_luncin, t_intera, t_flgtec, t_flgcos, t_rpmven, t_dialve, t_rpmmot, t_dialmo;
    double t_durcus, t_pottra, t_velcin, t_tircin, t_tstaun, t_tirost, t_forpro, t_defles, t_durmot;
} trans_data;
typedef struct { char t_codmar[9]; int t_volmot, t_frqmot; char t_fancode[31]; int t_nfunzi; double t_kWfunz; int t_fatinv; char t_tiptran[2]; double rotq, altitude; } motor_input;
typedef struct
{
    char t_codmot[21], t_codmar[9], t_tipmot[9], t_nommot[16], t_tagnum[9], t_formot[9], t_isomot[9], t_numpol[9], t_tipcus[17];
    short t_numgir, t_numgib, t_diaalb, t_dminpu, t_volmot, t_frqmot;
    int t_maxlif;
    float t_potenz, t_carrad, t_fatcus, t_potenb, t_potbhp;
    char t_tipeff[4];
    float t_nomamp, t_nomeff, t_pesmot;
    char t_tagcat[9];
    float t_quotae, t_quotac, t_quotab, t_quotal, t_inerzi, t_fatcsp, t_cosphi;
} motor_output;
typedef struct { char fancode[31]; int t_nfunzi, t_rpmmot, t_frqmot; double t_kWfunz, t_potenz; int t_fatinv; } inverter_input;
typedef struct { double t_frqinv, t_rpminv, t_powmot, t_frqmax, t_maxrpm, t_powmax, t_pwmtok, t_avail; } inverter_output;
#pragma pack(pop)

static char data_path[1024];

static double fan_size_mm(const char *name)
{
    static const double standard[] = { 160, 180, 200, 225, 250, 280, 315, 355, 400, 450, 500, 560, 630, 710, 800, 900, 1000, 1120, 1250, 1400, 1600 };
    double size = fan_size_from_name(name);
    for (size_t i = 0; i < sizeof(standard) / sizeof(standard[0]); i++) if (size == standard[i]) return size;
    const char *digits = name + strcspn(name, "0123456789");
    int count = (int)strspn(digits, "0123456789");
    if (count == 0 || count > 4) return 0;
    int wheel = count == 1 ? digits[0] - '0' : (digits[0] - '0') * 10 + digits[1] - '0', width = -1;
    if (wheel > 63 || count == 3) { wheel = count == 3 && wheel <= 63 ? wheel : digits[0] - '0'; width = atoi(digits + (wheel >= 10 ? 2 : 1)); }
    else if (count == 4) width = atoi(digits + 2);
    return wheel >= 7 && wheel <= 63 && width <= 63 && width != 0 ? wheel * 25.4 : 0;
}
static fan_duty row;
static char row_code[32], row_serie[4];
static int row_count;

int SETDLLPATH(const char *path) { snprintf(data_path, sizeof(data_path), "%s", path ? path : ""); return 0; }

int Ver(char *version) { strcpy(version, "stand-in 1.0"); return 0; }

int calc_fan(calc_fan_input *in)
{
    row_count = 0;
    double size = fan_size_mm(in->fancode);
    if (!in->serie[0] || size == 0) return 0;
    if (!fan_rate(size, in->vreq, in->preq, in->rotq > 0 ? in->rotq : 1.2, &row)) return 0;
    snprintf(row_code, sizeof(row_code), "%s", in->fancode);
    snprintf(row_serie, sizeof(row_serie), "%s", in->serie);
    return row_count = 1;
}

int get_working_data(working_data *out, int index)
{
    if (index < 0 || index >= row_count) return 1;
    memset(out, 0, sizeof(*out));
    const fan_duty *d = &row;
    snprintf(out->t_codven, sizeof(out->t_codven), "%s", row_code);
    snprintf(out->t_nombas, sizeof(out->t_nombas), "%.15s", row_code);
    snprintf(out->t_seriev, sizeof(out->t_seriev), "%s", row_serie);
    out->t_nlimit = (int)d->max_speed; out->t_nfunzi = (int)(d->speed + 0.5);
    out->t_maxqui = (int)fan_free_flow(d->size, d->speed); out->t_numpal = d->size < 400 ? 7 : 9; out->t_diamet = (int)d->size;
    out->t_jkgmvv = (float)(20 * pow(d->size / 1000, 4));
    double tip = 3.14159265 * d->size / 1000 * d->speed / 60, area = 3.14159265 * d->size * d->size / 4e6;
    out->t_uFunzi = tip;
    out->t_phifun = d->flow / 3600 / (area * tip);
    out->t_psifun = d->total_pressure / (d->density * tip * tip / 2);
    out->t_etatot = d->efficiency * 100; out->t_etasta = d->efficiency * 100 * d->pressure / d->total_pressure;
    out->t_kWFunz = d->shaft_power; out->t_kWFu20 = d->shaft_power * 1.2 / d->density; out->t_kWmaxv = (float)(d->shaft_power * 1.3);
    out->t_ptotfu = d->total_pressure; out->t_pstafu = d->pressure; out->t_pdynfu = d->total_pressure - d->pressure;
    out->t_ptfu20 = d->total_pressure * 1.2 / d->density; out->t_psfu20 = d->pressure * 1.2 / d->density;
    for (int i = 0; i < 12; i++) out->lw[i] = d->sound_power - (i % 2 ? 3 : 0) - (i / 2) * 0.5;
    for (int k = 0; k < 6; k++)
        for (int i = 0; i < 8; i++) { out->octave[k][i] = d->octave[i] - k * 0.5; out->octave_a[k][i] = d->octave[i] - k * 0.5 - 26.0 / (i + 1); }
    return 0;
}

int get_working_data_est(working_data_est *out, int index)
{
    if (index < 0 || index >= row_count) return 1;
    memset(out, 0, sizeof(*out));
    out->t_pstamin = fan_curve_pressure(row.size, row.speed, row.density, fan_free_flow(row.size, row.speed) * 0.9);
    strcpy(out->t_tipfan, row.size <= 630 ? "D" : "-");
    out->t_diaalb = (short)(20 + row.size / 25);
    return 0;
}

int get_trans_data(trans_data *out, int index)
{
    if (index < 0 || index >= row_count) return 1;
    memset(out, 0, sizeof(*out));
    strcpy(out->t_pultip, "SPA");
    out->t_rpmven = (int)row.speed; out->t_rpmmot = 1450;
    out->t_dialmo = 160; out->t_dialve = (int)(160.0 * 1450 / row.speed);
    out->t_pottra = row.shaft_power;
    out->t_velcin = 3.14159265 * out->t_dialmo / 1000 * 1450 / 60;
    return 0;
}

int get_proposed_motor(motor_input *in, motor_output *out)
{
    static const double ratings[] = { 0.37, 0.55, 0.75, 1.1, 1.5, 2.2, 3, 4, 5.5, 7.5, 11, 15, 18.5, 22, 30, 37, 45, 55, 75, 90, 110, 132, 160, 200 };
    memset(out, 0, sizeof(*out));
    double need = in->t_kWfunz * (1 + in->t_fatinv / 100.0);
    int i = 0, n = sizeof(ratings) / sizeof(ratings[0]);
    while (i < n - 1 && ratings[i] < need) i++;
    if (need <= 0 || ratings[i] < need) return 1;
    int poles = 2;
    double sync = 120.0 * in->t_frqmot;
    while (poles < 8 && sync / (poles + 2) * 0.96 >= in->t_nfunzi) poles += 2;
    out->t_potenz = (float)ratings[i];
    out->t_numgir = (short)(sync / poles * 0.96); out->t_volmot = (short)in->t_volmot; out->t_frqmot = (short)in->t_frqmot;
    snprintf(out->t_codmar, sizeof(out->t_codmar), "%s", in->t_codmar);
    snprintf(out->t_codmot, sizeof(out->t_codmot), "M%.2f-%dP", ratings[i], poles);
    snprintf(out->t_numpol, sizeof(out->t_numpol), "%d", poles);
    strcpy(out->t_tipeff, "IE3");
    out->t_nomeff = (float)(0.8 + 0.02 * log(ratings[i] + 1));
    out->t_cosphi = 0.85f;
    out->t_nomamp = (float)(ratings[i] * 1000 / (1.732 * in->t_volmot * out->t_cosphi * out->t_nomeff));
    out->t_pesmot = (float)(8 + 6 * ratings[i]);
    out->t_maxlif = 40000;
    return 0;
}

int get_inverter_data(inverter_input *in, inverter_output *out)
{
    memset(out, 0, sizeof(*out));
    if (in->t_rpmmot <= 0 || in->t_frqmot <= 0) return 1;
    out->t_frqinv = (double)in->t_frqmot * in->t_nfunzi / in->t_rpmmot;
    out->t_rpminv = in->t_nfunzi;
    out->t_powmot = in->t_kWfunz;
    out->t_frqmax = in->t_frqmot * 1.2;
    out->t_maxrpm = in->t_rpmmot * 1.2;
    out->t_powmax = in->t_potenz;
    out->t_pwmtok = in->t_kWfunz * (1 + in->t_fatinv / 100.0) <= in->t_potenz;
    out->t_avail = out->t_frqinv <= out->t_frqmax;
    return 0;
}
