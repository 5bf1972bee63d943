/*
 * Stand-in for the fan catalogue library PunkerDllCat.dll behind CPunkerLibrary (not the vendor's
 * code). Its catalogue is the impeller list that CPunkerLibrary.cs names (four series, each impeller
 * "Series D x W-E" with its speed limit). CAT_SEARCH_EX and CAT_SEARCH rate them by the plain fan
 * model of ../common/fancurve.h and keep those that meet the duty within their speed limit;
 * CAT_RESULTW, CAT_ERPVAL and CAT_KENNL hand back a result's names, duty values, ErP values at the
 * best point, sound spectra (-1 sound power, 0 sound pressure) and the curves of every kind from 1 to 15; CAT_LISTSW
 * lists the groups (list 0, from -2 on) and the housing angles (list 1).
 * Strings are UTF-16, as Mono passes CharSet.Unicode strings to native code.
 */
#include <stdint.h>
#include "../common/fancurve.h"

#define MAX_RESULTS 64
#define TEXT_SIZE 256

typedef struct { const char *series; double size, width, max_speed; } impeller;

static const impeller catalogue[] = {
    { "Dclassic", 225, 63, 6400 }, { "Dclassic", 250, 71, 5800 }, { "Dclassic", 280, 80, 5200 }, { "Dclassic", 315, 90, 4600 },
    { "Dclassic", 355, 100, 4100 }, { "Dclassic", 400, 112, 3600 }, { "Dclassic", 450, 125, 3200 }, { "Dclassic", 500, 140, 2900 },
    { "Dclassic", 560, 160, 2600 }, { "Dclassic", 630, 180, 2300 }, { "Dclassic", 710, 200, 2100 }, { "Dclassic", 800, 224, 1850 },
    { "Dclassic", 900, 250, 1600 }, { "Dclassic", 1000, 280, 1400 },
    { "R63D2-ALU", 250, 71, 5800 }, { "R63D2-ALU", 280, 80, 5200 }, { "R63D2-ALU", 315, 90, 4600 }, { "R63D2-ALU", 355, 100, 4100 },
    { "R63D2-ALU", 400, 112, 3600 }, { "R63D2-ALU", 450, 125, 3200 }, { "R63D2-ALU", 500, 140, 2900 }, { "R63D2-ALU", 560, 160, 2600 },
    { "R63D2-ALU", 630, 180, 2300 }, { "R63D2-ALU", 710, 200, 2100 }, { "R63D2-ALU", 800, 224, 1850 }, { "R63D2-ALU", 900, 250, 1600 },
    { "R63D2-ALU", 1000, 280, 1400 },
    { "Dlight", 225, 63, 4700 }, { "Dlight", 250, 71, 4200 }, { "Dlight", 280, 80, 3750 }, { "Dlight", 315, 90, 3350 },
    { "Dlight", 355, 100, 2950 }, { "Dlight", 400, 112, 2650 }, { "Dlight", 450, 125, 2350 }, { "Dlight", 500, 140, 2100 },
    { "Dlight", 560, 160, 1850 }, { "Dlight", 630, 180, 1550 },
    { "Dprime", 315, 94, 4600 }, { "Dprime", 355, 106, 4100 }, { "Dprime", 400, 120, 3600 }, { "Dprime", 450, 135, 3200 },
    { "Dprime", 500, 150, 2900 }, { "Dprime", 560, 168, 2600 }, { "Dprime", 630, 189, 2300 }, { "Dprime", 710, 213, 2100 },
    { "Dprime", 800, 240, 1850 }, { "Dprime", 900, 270, 1600 }, { "Dprime", 1000, 300, 1400 },
};
#define CATALOGUE_SIZE (int)(sizeof(catalogue) / sizeof(catalogue[0]))
static const char *groups[] = { "All", "Fans only", "Dclassic", "R63D2-ALU", "Dlight", "Dprime" };

static fan_duty results[MAX_RESULTS];
static const impeller *found[MAX_RESULTS];
static double reserve[MAX_RESULTS];
static int result_count;

static void put_text(uint16_t *target, const char *text)
{
    if (!target) return;
    int i = 0;
    for (; text[i] && i < TEXT_SIZE - 1; i++) target[i] = (unsigned char)text[i];
    target[i] = 0;
}

int CAT_LOADW(const uint16_t *path) { return 0; }
int CAT_LANG(int language) { return language >= 0 && language <= 2 ? 0 : 1; }

int CAT_LISTSW(int list, int line, uint16_t *item)
{
    char text[TEXT_SIZE];
    if (list == 0 && line >= -2 && line < (int)(sizeof(groups) / sizeof(groups[0])) - 2) put_text(item, groups[line + 2]);
    else if (list == 1 && line == 0) put_text(item, "undivided");
    else if (list == 1 && line > 0 && line <= 23) { snprintf(text, sizeof(text), "divided %d deg", line * 15); put_text(item, text); }
    else return 1;
    return 0;
}

/* Group -2 is every impeller, -1 the bare fans (all of them here), 0.. one series of the list. */
int CAT_SEARCH(double flow, double pressure, double reserve_percent, double speed, double max_speed, double density, double d2_min, double d2_max,
               double width_min, double width_max, double lp_distance, int kind, int angle, int group, int flooded, int housing, int sort, int *count)
{
    result_count = 0;
    for (int i = 0; i < CATALOGUE_SIZE && result_count < MAX_RESULTS; i++)
    {
        const impeller *f = &catalogue[i];
        if (group >= 0 && (group + 2 >= (int)(sizeof(groups) / sizeof(groups[0])) || strcmp(groups[group + 2], f->series))) continue;
        if ((d2_min > 0 && f->size < d2_min) || (d2_max > 0 && f->size > d2_max)) continue;
        fan_duty *r = &results[result_count];
        fan_rate(f->size, flow, pressure, density > 0 ? density : 1.2, r);
        if (r->speed <= 0 || r->speed > f->max_speed || (max_speed > 0 && r->speed > max_speed) || r->q_ratio < 0.15 || r->q_ratio > 0.9) continue;
        found[result_count] = f;
        reserve[result_count++] = reserve_percent;
    }
    *count = result_count;
    return flow > 0 && pressure > 0 ? 0 : 1;
}

int CAT_SEARCH_EX(double flow, double pressure, double reserve_percent, double speed, double max_speed, double density, double d2_min, double d2_max,
                  double width_min, double width_max, double lp_distance, int kind, int angle, int group, int flooded, int housing, int sort,
                  int erp_category, int erp_poles, int erp_frequency, int erp_filter, int *count)
{
    return CAT_SEARCH(flow, pressure, reserve_percent, speed, max_speed, density, d2_min, d2_max, width_min, width_max, lp_distance, kind, angle, group,
                      flooded, housing, sort, count);
}

int CAT_RESULTW(int index, uint16_t *impeller_name, uint16_t *impeller_pdf, uint16_t *housing, uint16_t *housing_pdf, uint16_t *housing_angle,
                uint16_t *inlet, uint16_t *inlet_pdf, uint16_t *picture, uint16_t *picture_big, double *v, double *dp_free, double *dp_total,
                double *lpa, double *lwa, double *n, double *shaft, double *motor, double *eta_free, double *eta_total, double *width,
                double *overlap, int *remark)
{
    if (index < 0 || index >= result_count) return 1;
    const fan_duty *r = &results[index];
    const impeller *f = found[index];
    char name[TEXT_SIZE];
    snprintf(name, sizeof(name), "%s %.0f x %.0f-E", f->series, f->size, f->width); put_text(impeller_name, name);
    snprintf(name, sizeof(name), "Housing %.0f", r->size * 1.4); put_text(housing, name);
    snprintf(name, sizeof(name), "Inlet %.0f", r->size * 0.7); put_text(inlet, name);
    put_text(housing_angle, "0");
    put_text(impeller_pdf, ""); put_text(housing_pdf, ""); put_text(inlet_pdf, ""); put_text(picture, ""); put_text(picture_big, "");
    *v = r->flow; *dp_free = r->pressure; *dp_total = r->total_pressure;
    *lwa = r->sound_power - 3; *lpa = *lwa - 11; *n = r->speed;
    *shaft = r->shaft_power; *motor = r->shaft_power * (1 + reserve[index] / 100);
    /* Each efficiency is the flow times its pressure over the shaft power. */
    *eta_free = r->flow / 3600 * r->pressure / (r->shaft_power * 1000) * 100;
    *eta_total = r->flow / 3600 * r->total_pressure / (r->shaft_power * 1000) * 100;
    *width = f->width + 40; *overlap = 0; *remark = 0;
    return 0;
}

/* The ErP values at the best point of the row's fan at its speed: measurement category A (free outlet, static
   efficiency), the motor's efficiency from its power, and the targets of the 2013 and 2015 grades (N 58 and 61). */
int CAT_ERPVAL(int index, int *category, int *kind, double *opti_v, double *opti_p, double *opti_power, double *opti_eta, double *motor_eta,
               double *target_2013, double *target_2015, double *grade)
{
    if (index < 0 || index >= result_count) return 1;
    const fan_duty *r = &results[index];
    fan_duty best;
    fan_at(r->size, r->speed, r->density, 0.55 * fan_free_flow(r->size, r->speed), &best);
    *category = 1; *kind = 0;
    *opti_v = best.flow; *opti_p = best.pressure;
    *motor_eta = 0.96 - 0.13 / sqrt(best.shaft_power + 0.3);
    *opti_power = best.shaft_power / *motor_eta;
    *opti_eta = best.flow / 3600 * best.pressure / (*opti_power * 1000) * 100;
    double base = *opti_power <= 10 ? 4.56 * log(*opti_power) - 10.5 : 1.1 * log(*opti_power) - 2.6;
    *target_2013 = base + 58; *target_2015 = base + 61; *grade = *opti_eta - base;
    return 0;
}

int CAT_KENNL(int index, int curve, int *count, double *x, double *y)
{
    if (index < 0 || index >= result_count) return 1;
    const fan_duty *r = &results[index];
    if (curve == -1 || curve == 0)
    {
        double shift = curve == 0 ? -11 : 0;
        x[0] = 0; y[0] = r->sound_power + shift;
        x[1] = 0; y[1] = r->sound_power - 3 + shift;
        for (int i = 0; i < 8; i++) { x[2 + i] = 63 << i; y[2 + i] = r->octave[i] + shift; }
        *count = 10;
        return 0;
    }
    if (curve < 1 || curve > 15) return 2;
    /* Kinds 1 to 15 at the row's speed and density over the same 20 flows: free-outlet and total pressure Pa, shaft power kW,
       free-outlet and total efficiency %, sound pressure and sound power level dB (each unweighted, then A-weighted) over the
       flow m3/h; over the flow number phi = V / (A u) (A the wheel's area, u its tip speed) the pressure numbers psi = 2 dp / (rho u^2),
       free outlet and total, the power number lambda = 2 P / (rho A u^3) and the two efficiencies; the torque N m over the flow. */
    double qmax = fan_free_flow(r->size, r->speed), u = 3.14159265 * r->size / 1000 * r->speed / 60, area = 3.14159265 * r->size * r->size / 4e6;
    *count = 20;
    for (int i = 0; i < 20; i++)
    {
        fan_duty p;
        fan_at(r->size, r->speed, r->density, qmax * i / 19, &p);
        double phi = p.flow / 3600 / (area * u), psi = 2 / (p.density * u * u), eta_free = p.efficiency * p.pressure / p.total_pressure * 100;
        double values[16] = { 0, p.pressure, p.total_pressure, p.shaft_power, eta_free, p.efficiency * 100,
                              p.sound_power - 11, p.sound_power - 14, p.sound_power, p.sound_power - 3, psi * p.pressure, psi * p.total_pressure,
                              2 * p.shaft_power * 1000 / (p.density * area * u * u * u), eta_free, p.efficiency * 100,
                              p.shaft_power * 1000 / (2 * 3.14159265 * p.speed / 60) };
        x[i] = curve >= 10 && curve <= 14 ? phi : p.flow;
        y[i] = values[curve];
    }
    return 0;
}
