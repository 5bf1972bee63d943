/*
 * Stand-in for the Ziehl-Abegg selection library FANselect64.dll (and FANselect.dll, the same
 * source) behind CZiehlAbeggWebLibrary (not the vendor's code). ZAJsonRequestA reads the JSON
 * request and answers with the ANSI JSON of one fan or an array of fans: "search" lists the
 * fans of the product type that meet qv/psf, "select" rates the fan of fan_type/article_no,
 * "get_chart" writes a PNG of the curve and duty point and names it in CHART_FILE. A fan's size
 * is read from its type name (ER28C: 280 mm, ER11C: 1100 mm); it is rated by the plain fan model
 * of ../common/fancurve.h. The user name and password are handed on and not looked at. An
 * unreadable fan type gives an empty answer.
 */
#include <stdarg.h>
#include <unistd.h>
#include "../common/fancurve.h"

static char *answer;
static size_t answer_size;

/* The string (or bare) value of "key" in a flat JSON object, "" when it is missing or null. */
static void json_get(const char *json, const char *key, char *value, size_t n)
{
    char pattern[64];
    snprintf(pattern, sizeof(pattern), "\"%s\":", key);
    const char *p = strstr(json, pattern);
    value[0] = 0;
    if (!p) return;
    p += strlen(pattern);
    if (!strncmp(p, "null", 4)) return;
    size_t i = 0;
    if (*p == '"') { p++; while (*p && *p != '"' && i < n - 1) value[i++] = *p++; }
    else while (*p && *p != ',' && *p != '}' && i < n - 1) value[i++] = *p++;
    value[i] = 0;
}

static double json_number(const char *json, const char *key, double fallback)
{
    char value[64];
    json_get(json, key, value, sizeof(value));
    return value[0] ? atof(value) : fallback;
}

static void append(const char *format, ...)
{
    va_list args;
    size_t used = answer ? strlen(answer) : 0;
    if (answer_size - used < 4096) { answer_size = answer_size * 2 + 65536; answer = realloc(answer, answer_size); if (!used) answer[0] = 0; }
    va_start(args, format);
    vsnprintf(answer + used, answer_size - used, format, args);
    va_end(args);
}

static double size_of_type(const char *type)
{
    const char *p = type;
    while (*p && (*p < '0' || *p > '9')) p++;
    if (p == type || !p[0] || !p[1] || (p[2] != 'C' && p[2] != 'I')) return 0;
    int digits = (p[0] - '0') * 10 + p[1] - '0';
    return digits < 20 ? digits * 100 : digits * 10;
}

static void fan_json(const char *type, const char *article, const char *request, int with_chart)
{
    double size = size_of_type(type), density = json_number(request, "air_density", 1.2);
    fan_duty d;
    int valid = fan_rate(size, json_number(request, "qv", 0), json_number(request, "psf", 0), density, &d);
    char phase[8], voltage[8], frequency[8], margin[16];
    json_get(request, "current_phase", phase, sizeof(phase));
    json_get(request, "voltage", voltage, sizeof(voltage));
    json_get(request, "nominal_frequency", frequency, sizeof(frequency));
    json_get(request, "motor_safety_margin", margin, sizeof(margin));
    int ec = strstr(type, "ZID") != NULL, phases = phase[0] ? atoi(phase) : 3;
    append("{\"TYPE\":\"%s\",\"ARTICLE_NO\":\"%s\",\"IS_VALID\":\"%d\",\"IS_EC\":\"%d\",\"ZA_BG\":\"%.0f\",\"ZA_WEIGHT\":\"%.1f\",\"MOTOR_SHAFT\":\"%.0f\"",
           type, article, valid, ec, size, 6 + 90 * pow(size / 1000, 2), 20 + size / 25);
    append(",\"INSTALLATION_WIDTH_MM\":\"%.0f\",\"INSTALLATION_HEIGHT_MM\":\"%.0f\",\"INSTALLATION_LENGTH_MM\":\"%.0f\"", size * 1.6, size * 1.6, size * 0.9);
    append(",\"CURRENT_PHASE\":\"%d\",\"NOMINAL_VOLTAGE\":\"%s\",\"NOMINAL_FREQUENCY\":\"%s\",\"ZA_MAINS_SUPPLY\":\"%d~ %sV %sHz\"",
           phases, voltage[0] ? voltage : phases == 1 ? "230" : "400", frequency[0] ? frequency : "50", phases, voltage[0] ? voltage : phases == 1 ? "230" : "400", frequency[0] ? frequency : "50");
    if (valid)
    {
        double motor = d.shaft_power * (1 + atof(margin) / 100);
        append(",\"ZA_QV\":\"%.1f\",\"ZA_PSF\":\"%.1f\",\"ZA_PF\":\"%.1f\",\"ZA_N\":\"%.0f\",\"ZA_NMAX\":\"%.0f\",\"ZA_PL\":\"%.3f\",\"ZA_PSYS\":\"%.3f\",\"ZA_P1\":\"%.3f\"",
               d.flow, d.pressure, d.total_pressure, d.speed, d.max_speed, d.shaft_power, motor, motor / 0.9);
        append(",\"ZA_ETAF\":\"%.1f\",\"ZA_ETASF\":\"%.1f\",\"ZA_LWA5\":\"%.1f\",\"ZA_LWA6\":\"%.1f\",\"CALC_AIR_DENSITY\":\"%.3f\",\"AIR_VELOCITY\":\"%.2f\"",
               d.efficiency * 100, d.efficiency * 100 * d.pressure / d.total_pressure, d.sound_power - 2, d.sound_power - 3, d.density, d.velocity);
        append(",\"CALC_LW5_OKT\":\"%.1f;%.1f;%.1f;%.1f;%.1f;%.1f;%.1f;%.1f\"", d.octave[0], d.octave[1], d.octave[2], d.octave[3], d.octave[4], d.octave[5], d.octave[6], d.octave[7]);
        if (with_chart)
        {
            static char file[64];
            snprintf(file, sizeof(file), "/tmp/fanselect-%d.png", (int)getpid());
            if (fan_write_chart(file, (int)json_number(request, "chart_width", 640), (int)json_number(request, "chart_height", 480), &d, 0, 0))
                append(",\"CHART_FILE\":\"%s\"", file);
        }
    }
    append("}");
}

const char *ZAJsonRequestA(const char *request)
{
    char cmd[32], type[64], article[64], products[16];
    if (answer) answer[0] = 0;
    append("");
    json_get(request, "cmd", cmd, sizeof(cmd));
    json_get(request, "fan_type", type, sizeof(type));
    json_get(request, "article_no", article, sizeof(article));
    json_get(request, "spec_products", products, sizeof(products));
    if (!strcmp(cmd, "select") || !strcmp(cmd, "get_chart"))
    {
        if (size_of_type(type) > 0) fan_json(type, article, request, !strcmp(cmd, "get_chart"));
        return answer;
    }
    static const double sizes[] = { 220, 250, 280, 310, 350, 400, 450, 500, 560, 630, 710, 800, 900, 1000 };
    int ec = !strcmp(products, "PF_00") || !strcmp(products, "PF_01"), first = 1;
    append("[");
    for (size_t i = 0; i < sizeof(sizes) / sizeof(sizes[0]); i++)
    {
        fan_duty d;
        if (!fan_rate(sizes[i], json_number(request, "qv", 0), json_number(request, "psf", 0), json_number(request, "air_density", 1.2), &d)) continue;
        int digits = sizes[i] >= 1000 ? (int)sizes[i] / 100 : (int)sizes[i] / 10;
        snprintf(type, sizeof(type), ec ? "RH%02dC-ZID.DC.CR" : "ER%02dC-4DN.F7.1R", digits);
        snprintf(article, sizeof(article), "%s%.0f", ec ? "9" : "1", sizes[i] * 100);
        if (!first) append(",");
        first = 0;
        fan_json(type, article, request, 0);
    }
    append("]");
    return answer;
}
