/*
 * Stand-in for the fan catalogue library PunkerDllCat.dll behind CPunkerLibrary (not the vendor's
 * code). CAT_SEARCH_EX rates impellers of the sizes 180..1000 mm (named "Dclassic D x W-E" below
 * 500 mm and "Dprime D x W-E" from there) by the plain fan model of ../common/fancurve.h and keeps
 * those that meet the duty within the speed limit; CAT_RESULTW and CAT_KENNL hand back a result's
 * names, duty values, sound spectrum (-1) and curves (0 sound pressure, 1 pressure over flow).
 * Strings are UTF-16, as Mono passes CharSet.Unicode strings to native code.
 */
#include <stdint.h>
#include "../common/fancurve.h"

#define MAX_RESULTS 32
#define TEXT_SIZE 256

static const double sizes[] = { 180, 200, 225, 250, 280, 315, 355, 400, 450, 500, 560, 630, 710, 800, 900, 1000 };
static fan_duty results[MAX_RESULTS];
static double reserve[MAX_RESULTS];
static int result_count;

static void put_text(uint16_t *target, const char *text)
{
    if (!target) return;
    int i = 0;
    for (; text[i] && i < TEXT_SIZE - 1; i++) target[i] = (unsigned char)text[i];
    target[i] = 0;
}

static void fan_name(const fan_duty *d, char *name, size_t size)
{
    snprintf(name, size, "%s %.0f x %.0f-E", d->size < 500 ? "Dclassic" : "Dprime", d->size, floor(d->size * (d->size < 500 ? 0.28 : 0.3) + 0.5));
}

int CAT_LOADW(const uint16_t *path) { return 0; }
int CAT_LANG(int language) { return language >= 0 && language <= 2 ? 0 : 1; }

int CAT_SEARCH_EX(double flow, double pressure, double reserve_percent, double speed, double max_speed, double density, double d2_min, double d2_max,
                  double width_min, double width_max, double lp_distance, int kind, int angle, int group, int flooded, int housing, int sort,
                  int erp_category, int erp_poles, int erp_frequency, int erp_filter, int *count)
{
    result_count = 0;
    for (size_t i = 0; i < sizeof(sizes) / sizeof(sizes[0]) && result_count < MAX_RESULTS; i++)
    {
        double d = sizes[i];
        if ((d2_min > 0 && d < d2_min) || (d2_max > 0 && d > d2_max)) continue;
        fan_duty *r = &results[result_count];
        if (!fan_rate(d, flow, pressure, density > 0 ? density : 1.2, r)) continue;
        if (max_speed > 0 && r->speed > max_speed) continue;
        reserve[result_count++] = reserve_percent;
    }
    *count = result_count;
    return flow > 0 && pressure > 0 ? 0 : 1;
}

int CAT_RESULTW(int index, uint16_t *impeller, uint16_t *impeller_pdf, uint16_t *housing, uint16_t *housing_pdf, uint16_t *housing_angle,
                uint16_t *inlet, uint16_t *inlet_pdf, uint16_t *picture, uint16_t *picture_big, double *v, double *dp_free, double *dp_total,
                double *lpa, double *lwa, double *n, double *shaft, double *motor, double *eta_free, double *eta_total, double *width,
                double *overlap, int *remark)
{
    if (index < 0 || index >= result_count) return 1;
    const fan_duty *r = &results[index];
    char name[TEXT_SIZE];
    fan_name(r, name, sizeof(name));
    put_text(impeller, name);
    snprintf(name, sizeof(name), "Housing %.0f", r->size * 1.4); put_text(housing, name);
    snprintf(name, sizeof(name), "Inlet %.0f", r->size * 0.7); put_text(inlet, name);
    put_text(housing_angle, "0");
    put_text(impeller_pdf, ""); put_text(housing_pdf, ""); put_text(inlet_pdf, ""); put_text(picture, ""); put_text(picture_big, "");
    *v = r->flow; *dp_free = r->pressure; *dp_total = r->total_pressure;
    *lwa = r->sound_power - 3; *lpa = *lwa - 11; *n = r->speed;
    *shaft = r->shaft_power; *motor = r->shaft_power * (1 + reserve[index] / 100);
    *eta_free = r->efficiency * 100; *eta_total = r->efficiency * 100 * r->total_pressure / r->pressure;
    *width = r->size * 0.3 + 40; *overlap = 0; *remark = 0;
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
    if (curve != 1) return 2;
    double qmax = fan_free_flow(r->size, r->speed);
    *count = 20;
    for (int i = 0; i < 20; i++)
    {
        x[i] = qmax * i / 19;
        y[i] = fan_curve_pressure(r->size, r->speed, r->density, x[i]);
    }
    return 0;
}
