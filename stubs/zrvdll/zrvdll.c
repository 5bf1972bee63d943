/*
 * Stand-in for the local fan library zrvdll.dll behind CZiehlAbeggLibrary (not the vendor's
 * code). Its fans are the preferred sizes 250..1000 mm, named "GR<size/10>C-4DN" with the part
 * number "<size>/Z01", and the 315 mm fan once more under the part number that the library's Test
 * names (130613/Z01); they are rated by the plain fan model of ../common/fancurve.h. Drawings and
 * graphs are enhanced metafiles written by hand and opened through libgdiplus, whose metafile
 * object is what Mono's Metafile(IntPtr, bool) takes as a handle. The key is handed on and not
 * looked at.
 */
#include <dlfcn.h>
#include <stdint.h>
#include "../common/fancurve.h"

static const struct { const char *part; double size; } parts[] = {
    { "250/Z01", 250 }, { "280/Z01", 280 }, { "315/Z01", 315 }, { "355/Z01", 355 }, { "400/Z01", 400 }, { "450/Z01", 450 }, { "500/Z01", 500 },
    { "560/Z01", 560 }, { "630/Z01", 630 }, { "710/Z01", 710 }, { "800/Z01", 800 }, { "900/Z01", 900 }, { "1000/Z01", 1000 }, { "130613/Z01", 315 },
};
#define FAN_COUNT (sizeof(parts) / sizeof(parts[0]))
static char db_path[1024];

static double part_size(const char *part)
{
    for (size_t i = 0; part && i < FAN_COUNT; i++) if (!strcmp(parts[i].part, part)) return parts[i].size;
    return 0;
}

static void fan_line(char *line, size_t n, size_t i) { snprintf(line, n, "GR%.0fC-4DN,%s,Plenum\r\n", parts[i].size / 10, parts[i].part); }

void Set_DBPath(const char *path) { snprintf(db_path, sizeof(db_path), "%s", path ? path : ""); }
void Check_DB(char *error) { error[0] = 0; }

int List_FansEx(const char *key, char *types, int length, char *error)
{
    types[0] = error[0] = 0;
    for (size_t i = 0; i < FAN_COUNT; i++)
    {
        char line[64];
        fan_line(line, sizeof(line), i);
        if ((int)(strlen(types) + strlen(line)) >= length) { strcpy(error, "Buffer too small"); return 1; }
        strcat(types, line);
    }
    return 0;
}

void List_Fans(const char *key, char *types, char *error) { List_FansEx(key, types, 100000, error); }

/* Nominal values: 0 size mm, 1 diameter mm, 2 maximum speed rpm, 3 maximum flow m3/h, 4 maximum pressure Pa, 5 maximum shaft power kW,
   10 weight kg, 11 width, 12 height, 13 length mm. */
void Retrieve_Nominal_Values(const char *part, char *text, double *values, char *error)
{
    double size = part_size(part);
    error[0] = 0;
    if (size == 0) { sprintf(error, "Unknown part number %.60s", part ? part : ""); return; }
    fan_duty best;
    double speed = fan_max_speed(size), flow = fan_free_flow(size, speed);
    fan_at(size, speed, 1.2, flow * 0.55, &best);
    sprintf(text, "GR%.0fC-4DN;%s", size / 10, part);
    values[0] = size; values[1] = size; values[2] = speed; values[3] = flow; values[4] = fan_curve_pressure(size, speed, 1.2, 0);
    values[5] = best.shaft_power; values[10] = 6 + 90 * pow(size / 1000, 2); values[11] = values[12] = size * 1.6; values[13] = size * 0.9;
}

/* Duty values: 0 flow m3/h, 1 static and 2 total pressure Pa, 3 speed rpm, 4 shaft power kW, 5 efficiency %, 6 sound power dB, 7-14 octaves. */
void Calculate_Duty(const char *part, const double *params, double *values, char *error)
{
    double size = part_size(part);
    fan_duty d;
    error[0] = 0;
    if (size == 0) { sprintf(error, "Unknown part number %.60s", part ? part : ""); return; }
    if (!fan_rate(size, params[1], params[2], params[0], &d)) { strcpy(error, "Duty point out of the fan's range"); return; }
    values[0] = d.flow; values[1] = d.pressure; values[2] = d.total_pressure; values[3] = d.speed;
    values[4] = d.shaft_power; values[5] = d.efficiency * 100; values[6] = d.sound_power;
    for (int i = 0; i < 8; i++) values[7 + i] = d.octave[i];
}

void Select_Fan(const char *key, const char *series, const double *params, char *types, char *error)
{
    types[0] = error[0] = 0;
    for (size_t i = 0; i < FAN_COUNT; i++)
    {
        fan_duty d;
        char line[64];
        if (!fan_rate(parts[i].size, params[1], params[2], params[0], &d)) continue;
        fan_line(line, sizeof(line), i);
        strcat(types, line);
    }
    if (!types[0]) strcpy(error, "No fan found");
}

/* Writes an enhanced metafile of one 640 x 600 polyline and opens it through libgdiplus. */
static void *metafile(const int16_t *points, int count, char *error)
{
    char file[] = "/tmp/zrvdllXXXXXX";
    int fd = mkstemp(file);
    if (fd < 0) { strcpy(error, "No temporary file"); return NULL; }
    FILE *f = fdopen(fd, "wb");
    uint32_t header[27] = { 1, 108, 0, 0, 639, 599, 0, 0, 16900, 15900, 0x464D4520, 0x10000, 0, 3, 1, 0, 0, 0, 640, 600, 169, 159, 0, 0, 0, 169333, 158750 };
    uint32_t line_size = 28 + 4 * count, eof[5] = { 14, 20, 0, 16, 20 };
    header[12] = 108 + line_size + 20;
    uint32_t line[7] = { 87, line_size, 0, 0, 639, 599, (uint32_t)count };
    fwrite(header, 4, 27, f); fwrite(line, 4, 7, f); fwrite(points, 4, count, f); fwrite(eof, 4, 5, f);
    fclose(f);
    void *gdiplus = dlopen("libgdiplus.so.0", RTLD_LAZY);
    int (*startup)(uintptr_t *, const void *, void *) = gdiplus ? (int (*)(uintptr_t *, const void *, void *))dlsym(gdiplus, "GdiplusStartup") : NULL;
    int (*create)(const uint16_t *, void **) = gdiplus ? (int (*)(const uint16_t *, void **))dlsym(gdiplus, "GdipCreateMetafileFromFile") : NULL;
    struct { uint32_t version; void *debug; int no_thread, no_codecs; } input = { 1, NULL, 0, 0 };
    static uintptr_t token;
    if (startup && !token) startup(&token, &input, NULL); /* once, before the caller's first use of System.Drawing */
    uint16_t wide[sizeof(file)];
    for (size_t i = 0; i < sizeof(file); i++) wide[i] = (unsigned char)file[i];
    void *result = NULL;
    if (!create || create(wide, &result) != 0) { strcpy(error, "libgdiplus did not open the metafile"); result = NULL; }
    remove(file);
    return result;
}

void *Retrieve_Graph(const char *part, const double *params, const char *path, char *error)
{
    double size = part_size(part);
    fan_duty d;
    error[0] = 0;
    if (size == 0) { sprintf(error, "Unknown part number %.60s", part ? part : ""); return NULL; }
    if (!fan_rate(size, params[1], params[2], params[0], &d)) { strcpy(error, "Duty point out of the fan's range"); return NULL; }
    int16_t points[2 * 40];
    double qmax = fan_free_flow(size, d.speed), pmax = fan_curve_pressure(size, d.speed, d.density, 0) * 1.1;
    for (int i = 0; i < 40; i++)
    {
        double q = qmax * i / 39;
        points[2 * i] = (int16_t)(80 + 540 * q / qmax);
        points[2 * i + 1] = (int16_t)(560 - 480 * fan_curve_pressure(size, d.speed, d.density, q) / pmax);
    }
    return metafile(points, 40, error);
}

void *Retrieve_DrawingEx(const char *part, const char *path, char *error)
{
    double size = part_size(part);
    error[0] = 0;
    if (size == 0) { sprintf(error, "Unknown part number %.60s", part ? part : ""); return NULL; }
    int16_t half = (int16_t)(size * 0.25), points[] = { 320 - half, 300 - half, 320 + half, 300 - half, 320 + half, 300 + half, 320 - half, 300 + half, 320 - half, 300 - half };
    return metafile(points, 5, error);
}

void *Retrieve_Drawing(const char *part, char *error) { return Retrieve_DrawingEx(part, "", error); }
