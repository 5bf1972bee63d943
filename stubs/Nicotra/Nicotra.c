/*
 * Stand-in for the fan library Nicotra.dll behind CNicotraLibrary and the chart stand-in (not the
 * vendor's code). A fan is known when its name holds a size of three or more digits (mm); it is
 * rated by the plain fan model of ../common/fancurve.h. The structs are the library's
 * CGetStandardsFanAloneOutput and CGetCalculationFanAloneInput/Output, field by field.
 */
#include "../common/fancurve.h"

typedef struct { double result, unknown01, max_air_volume, max_total_pressure, max_fan_rpm, max_shaft_power, moment_of_inertia, blades, weight, width, height, depth, shaft_diameter, max_radial_force; } standards_output;
typedef struct { double option, installation, density, temperature, altitude, flow, static_pressure, total_pressure, rpm, shaft_power, efficiency, sound_power, power_correction; } calculation_input;
typedef struct
{
    double error, installation, density, temperature, altitude, flow, static_pressure, total_pressure, rpm, shaft_power, efficiency;
    double sound_power_level_outlet, sound_power_outlet, sound_power_inlet, outlet[8], inlet[8], smallest_motor_power, sound_power_level_inlet;
} calculation_output;

static const double sizes[] = { 180, 200, 225, 250, 280, 315, 355, 400, 450, 500, 560, 630, 710, 800, 900, 1000, 1120, 1250, 1400, 1600 };
static char dll_path[1024];

static double known_size(const char *name)
{
    double size = fan_size_from_name(name);
    return size >= 100 && size <= 2500 ? size : 0;
}

void SETDLLPATH(const char *path) { snprintf(dll_path, sizeof(dll_path), "%s", path ? path : ""); }

int GET_PRODUCTS(char *products)
{
    int count = sizeof(sizes) / sizeof(sizes[0]);
    products[0] = 0;
    for (int i = 0; i < count; i++) sprintf(products + strlen(products), "%s%.0f mm", i ? ";" : "", sizes[i]);
    return count;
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
    double q = out->max_air_volume * 0.55;
    fan_rate(size, q, fan_curve_pressure(size, out->max_fan_rpm, 1.2, q), 1.2, &best);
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
