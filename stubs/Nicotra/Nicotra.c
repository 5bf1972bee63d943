/*
 * Stand-in for the fan library Nicotra.dll behind CNicotraLibrary and the chart stand-in (not the
 * vendor's code). Its catalogue is the fan list that CNicotraLibrary names: each series and suffix
 * over a run of the standard sizes (mm) or, for the inch fans, of the wheels "wheel-width" (inches).
 * A name it does not list is unknown; a
 * listed fan is rated by the plain fan model of ../common/fancurve.h. The structs are the library's
 * CGetStandardsFanAloneOutput, CGetCalculationFanAloneInput/Output and CFanOutput, field by field.
 */
#include "../common/fancurve.h"

typedef struct { double result, unknown01, max_air_volume, max_total_pressure, max_fan_rpm, max_shaft_power, moment_of_inertia, blades, weight, width, height, depth, shaft_diameter, max_radial_force; } standards_output;
typedef struct { double option, installation, density, temperature, altitude, flow, static_pressure, total_pressure, rpm, shaft_power, efficiency, sound_power, power_correction; } calculation_input;
typedef struct
{
    double error, installation, density, temperature, altitude, flow, static_pressure, total_pressure, rpm, shaft_power, efficiency;
    double sound_power_level_outlet, sound_power_outlet, sound_power_inlet, outlet[8], inlet[8], smallest_motor_power, sound_power_level_inlet;
} calculation_output;

static const double sizes[] = { 160, 180, 200, 225, 250, 280, 315, 355, 400, 450, 500, 560, 630, 710, 800, 900, 1000 };
#define SIZE_COUNT (int)(sizeof(sizes) / sizeof(sizes[0]))

/* A series with a suffix, over the sizes from first to last. */
typedef struct { const char *series, *suffix; double first, last; } family;
static const family catalogue[] = {
    { "ADH", "G2K", 250, 1000 }, { "ADH", "G2K2", 250, 1000 }, { "ADH", "G2L", 160, 500 }, { "ADH", "G2R", 160, 630 }, { "ADH", "K", 200, 1000 },
    { "ADH", "K1", 315, 1000 }, { "ADH", "K2", 500, 1000 }, { "ADH", "L", 160, 710 }, { "ADH", "R", 160, 710 },
    { "ADY", "K", 250, 800 }, { "ADY", "K1", 315, 800 }, { "ADY", "K2", 500, 800 }, { "ADY", "L", 250, 710 }, { "ADY", "R", 250, 710 },
    { "ASH", "K1-LG", 315, 1000 }, { "ASH", "K1-RD", 315, 1000 }, { "ASH", "K-LG", 250, 1000 }, { "ASH", "K-RD", 250, 1000 },
    { "ASH", "L-LG", 200, 630 }, { "ASH", "L-RD", 200, 630 }, { "ASH", "R-LG", 200, 630 }, { "ASH", "R-RD", 200, 630 },
    { "ASH", "T1-LG", 315, 1000 }, { "ASH", "T1-RD", 315, 1000 }, { "ASH", "T-LG", 315, 1000 }, { "ASH", "T-RD", 315, 1000 },
    { "RDH", "G2K", 250, 1000 }, { "RDH", "G2K2", 250, 1000 }, { "RDH", "K", 200, 1000 }, { "RDH", "K1", 315, 1000 }, { "RDH", "K2", 500, 1000 },
    { "RDH", "L", 180, 560 }, { "RDH", "R", 180, 710 },
    { "RDY", "K", 315, 1000 }, { "RDY", "K1", 315, 1000 }, { "RDY", "K2", 500, 1000 }, { "RDY", "L", 315, 560 }, { "RDY", "R", 315, 710 },
    { "PFN1", "RD", 250, 1000 },
    { "RDA", "G2K", 315, 1000 }, { "RDA", "G2K2", 315, 1000 }, { "RDA", "K", 315, 1000 }, { "RDA", "K1", 315, 1000 }, { "RDA", "K2", 500, 1000 },
    { "RDA", "L", 315, 560 }, { "RDA", "R", 315, 710 },
    { "RSH", "K1-LG", 315, 1000 }, { "RSH", "K1-RD", 315, 1000 }, { "RSH", "K-LG", 250, 1000 }, { "RSH", "K-RD", 250, 1000 },
    { "RSH", "L-LG", 250, 560 }, { "RSH", "L-RD", 250, 560 }, { "RSH", "R-LG", 250, 630 }, { "RSH", "R-RD", 250, 630 },
    { "RSH", "T1-LG", 315, 1000 }, { "RSH", "T1-RD", 315, 1000 }, { "RSH", "T-LG", 315, 1000 }, { "RSH", "T-RD", 315, 1000 },
};
#define CATALOGUE_SIZE (int)(sizeof(catalogue) / sizeof(catalogue[0]))

/* The inch fans: a series with a suffix over a run, first to last, of its series' wheels. */
static const char *const as_wheels[] = { "9-4", "10-6", "12-6", "15-8", "18-8", "22-11", "25-13", "30-14" };
static const char *const at_wheels[] = { "7-7", "9-7", "9-9", "10-8", "10-10", "12-9", "12-12", "15-11", "15-15", "18-13", "18-18",
                                         "20-15", "20-20", "22-15", "22-22", "25-20", "25-25", "28-20", "28-28", "30-20", "30-28" };
typedef struct { const char *series, *suffix; const char *const *wheels; const char *first, *last; } inch_family;
static const inch_family inch_catalogue[] = {
    { "AS", "C-LG", as_wheels, "9-4", "30-14" }, { "AS", "C-RD", as_wheels, "9-4", "30-14" }, { "AS", "T-LG", as_wheels, "9-4", "30-14" },
    { "AS", "T-RD", as_wheels, "9-4", "30-14" },
    { "AT", "AR", at_wheels, "9-7", "18-18" }, { "AT", "G2C", at_wheels, "9-7", "30-28" }, { "AT", "G2C-C2", at_wheels, "20-15", "30-28" },
    { "AT", "G2L", at_wheels, "7-7", "18-18" }, { "AT", "G2T-LG", at_wheels, "7-7", "18-18" }, { "AT", "G2T-RD", at_wheels, "7-7", "18-18" },
    { "AT", "G2Y-LG", at_wheels, "7-7", "18-18" }, { "AT", "G2Y-RD", at_wheels, "7-7", "18-18" }, { "AT", "G3C", at_wheels, "12-9", "30-28" },
    { "AT", "G3C-C2", at_wheels, "20-15", "30-28" }, { "AT", "S", at_wheels, "7-7", "18-18" }, { "AT", "SC", at_wheels, "7-7", "18-18" },
    { "AT", "SC2", at_wheels, "7-7", "18-18" }, { "AT", "TIC", at_wheels, "20-15", "30-28" },
    { "ATU", "AR", at_wheels, "9-7", "18-18" }, { "ATU", "G2L", at_wheels, "7-7", "18-18" }, { "ATU", "S", at_wheels, "7-7", "18-18" },
    { "ATU", "SC", at_wheels, "7-7", "18-18" }, { "ATU", "SC2", at_wheels, "7-7", "18-18" }, { "ATU", "TIC", at_wheels, "20-15", "30-28" },
};
#define INCH_CATALOGUE_SIZE (int)(sizeof(inch_catalogue) / sizeof(inch_catalogue[0]))
static char dll_path[1024];

static int lists(const family *f, double size) { return size >= f->first && size <= f->last; }
static void fan_name(const family *f, double size, char *name, size_t length) { snprintf(name, length, "%s %.0f %s", f->series, size, f->suffix); }

/* Every name the catalogue lists (each fits CFanOutput's 18 characters), metric then inch, with its wheel size in mm
   (an inch wheel's first number times 25.4). */
static char names[1024][18];
static double name_sizes[1024];
static int name_count;

static void list_names(void)
{
    if (name_count) return;
    for (int i = 0; i < CATALOGUE_SIZE; i++)
        for (int k = 0; k < SIZE_COUNT; k++)
            if (lists(&catalogue[i], sizes[k]))
            {
                fan_name(&catalogue[i], sizes[k], names[name_count], sizeof(names[0]));
                name_sizes[name_count++] = sizes[k];
            }
    for (int i = 0; i < INCH_CATALOGUE_SIZE; i++)
    {
        const inch_family *f = &inch_catalogue[i];
        int k = 0;
        while (strcmp(f->wheels[k], f->first)) k++;
        do
        {
            snprintf(names[name_count], sizeof(names[0]), "%s %s %s", f->series, f->wheels[k], f->suffix);
            name_sizes[name_count++] = atof(f->wheels[k]) * 25.4;
        } while (strcmp(f->wheels[k++], f->last));
    }
}

/* The size of a listed fan, 0 for a name the catalogue does not hold. */
static double known_size(const char *name)
{
    list_names();
    for (int n = 0; name && n < name_count; n++)
        if (!strcmp(names[n], name)) return name_sizes[n];
    return 0;
}

/* Whether the listed name is a fan of the series "SERIES-SUFFIX": the series, a size, then the suffix. */
static int in_series(const char *name, const char *key)
{
    const char *dash = key ? strchr(key, '-') : NULL;
    if (!dash) return 0;
    size_t series = dash - key, suffix = strlen(dash + 1), length = strlen(name);
    return !strncmp(name, key, series) && name[series] == ' ' && length > series + suffix + 1 && name[length - suffix - 1] == ' ' && !strcmp(name + length - suffix, dash + 1);
}

void SETDLLPATH(const char *path) { snprintf(dll_path, sizeof(dll_path), "%s", path ? path : ""); }

int GET_PRODUCTS(char *products)
{
    products[0] = 0;
    list_names();
    for (int n = 0; n < name_count; n++)
    {
        if (n) strcat(products, ";");
        strcat(products, names[n]);
    }
    return name_count;
}

void GET_STANDARDS_FANALONE(const char *name, int z1, int z2, standards_output *out)
{
    memset(out, 0, sizeof(*out));
    double size = known_size(name);
    if (size == 0) { out->result = 1; return; }
    fan_duty best;
    out->max_fan_rpm = fan_max_speed(size);
    out->max_air_volume = fan_free_flow(size, out->max_fan_rpm);
    out->max_total_pressure = fan_curve_pressure(size, out->max_fan_rpm, 1.2, 0);
    fan_at(size, out->max_fan_rpm, 1.2, out->max_air_volume * 0.55, &best);
    out->max_shaft_power = best.shaft_power;
    out->blades = size < 400 ? 7 : 9;
    out->moment_of_inertia = 0.5 * pow(size / 1000, 4) * 40;
    out->width = out->height = size * 1.5;
    out->depth = size * 1.1;
    out->weight = 8 + 60 * pow(size / 1000, 2.5) * 10;
    out->shaft_diameter = 20 + size / 25;
    out->max_radial_force = out->weight * 9.81 * 3;
}

void GET_CALCULATION_FANALONE(int s1, int s2, calculation_input *in, const char *name, int z1, int z2, calculation_output *out)
{
    memset(out, 0, sizeof(*out));
    out->installation = in->installation; out->temperature = in->temperature; out->altitude = in->altitude;
    out->flow = in->flow; out->static_pressure = in->static_pressure;
    double size = known_size(name);
    double density = in->density > 0 ? in->density : 1.2 * pow(1 - 2.25577e-5 * in->altitude, 5.25588) * 293.15 / (273.15 + in->temperature);
    out->density = density;
    if (size == 0) { out->error = 1; return; }
    fan_duty d;
    if (!fan_rate(size, in->flow, in->static_pressure, density, &d)) { out->error = 2; return; }
    out->total_pressure = d.total_pressure; out->rpm = d.speed; out->shaft_power = d.shaft_power; out->efficiency = d.efficiency;
    out->sound_power_level_outlet = d.sound_power; out->sound_power_outlet = d.sound_power - 3;
    out->sound_power_level_inlet = d.sound_power - 2; out->sound_power_inlet = d.sound_power - 5;
    for (int i = 0; i < 8; i++) { out->outlet[i] = d.octave[i]; out->inlet[i] = d.octave[i] - 2; }
    out->smallest_motor_power = d.shaft_power * (in->power_correction > 0 ? in->power_correction : 1.15);
}

/* CFanOutput (packed): the name, a warning, the row and the duty in single precision. */
typedef struct __attribute__((packed))
{
    char name[18], warning[12];
    int row;
    float efficiency, pvol, total_pressure, static_pressure, dynamic_pressure, rpm, shaft_power, electric_power, tip_speed, velocity, lw_outlet, lw_inlet;
    float density, nb, ns, max_rpm, max_power, diameter, inertia, fl[5], ng, cw, cn, cps, spl_outlet, outlet[8], spl_inlet, inlet[8], esp, flow;
} fan_output;

/* Rates every fan of the series "SERIES-SUFFIX" at the input's duty into the caller's array (Mono hands in
   the buffer of the managed array, CNicotraLibrary's holds 1000 rows). */
void GET_CALCULATION_MULTIFANS(int s1, int s2, calculation_input *in, const char *series, int z1, int z2, double *error, fan_output **out)
{
    int count = 0;
    list_names();
    for (int n = 0; n < name_count; n++)
    {
        if (!in_series(names[n], series)) continue;
        if (!*out) { count++; continue; }
        fan_output *o = &(*out)[count];
        double size = name_sizes[n];
        memset(o, 0, sizeof(*o));
        snprintf(o->name, sizeof(o->name), "%s", names[n]);
        o->row = count++;
        double density = in->density > 0 ? in->density : 1.2;
        fan_duty d;
        if (!fan_rate(size, in->flow, in->static_pressure, density, &d)) { snprintf(o->warning, sizeof(o->warning), "no duty"); continue; }
        o->efficiency = d.efficiency * 100; o->total_pressure = d.total_pressure; o->static_pressure = d.pressure; o->dynamic_pressure = d.total_pressure - d.pressure;
        o->rpm = d.speed; o->shaft_power = d.shaft_power; o->tip_speed = 3.14159265 * size / 1000 * d.speed / 60; o->velocity = d.velocity;
        o->lw_outlet = d.sound_power; o->lw_inlet = d.sound_power - 2; o->density = density; o->max_rpm = d.max_speed; o->diameter = size; o->flow = d.flow;
        o->spl_outlet = d.sound_power - 11; o->spl_inlet = d.sound_power - 13;
        for (int i = 0; i < 8; i++) { o->outlet[i] = d.octave[i] - 11; o->inlet[i] = d.octave[i] - 13; }
    }
    *error = count ? 0 : 1;
}
