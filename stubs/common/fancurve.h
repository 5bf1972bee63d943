/*
 * Shared by the native fan stand-ins in stubs/ (not a vendor's code): one plain fan model and a
 * PNG chart writer. The model is a single dimensionless curve, pressure = P0 (1 - (q/Qmax)^2), with
 * its efficiency peaking at 55 % of Qmax, scaled by the fan laws (flow ~ n D^3, pressure ~ rho
 * n^2 D^2) to the impeller size in the fan's name and to the speed that meets the duty.
 */
#ifndef FANCURVE_H
#define FANCURVE_H
#include <math.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define FAN_D0 400.0      /* reference size, mm */
#define FAN_N0 1450.0     /* reference speed, rpm */
#define FAN_Q0 12000.0    /* free-blowing flow at the reference, m3/h */
#define FAN_P0 900.0      /* shut-off pressure at the reference and 1.2 kg/m3, Pa */

typedef struct
{
    double size, flow, pressure, density; /* mm, m3/h, Pa, kg/m3 */
    double speed, max_speed;              /* rpm */
    double q_ratio;                       /* flow / free-blowing flow at that speed */
    double efficiency;                    /* fraction */
    double shaft_power;                   /* kW */
    double total_pressure, velocity;      /* Pa, m/s at the outlet */
    double sound_power;                   /* overall dB */
    double octave[8];                     /* 63 Hz .. 8 kHz, dB */
    int ok;                               /* the fan can run at this duty */
} fan_duty;

/* The first number of three or more digits in a fan name is its size in mm. */
static inline double fan_size_from_name(const char *name)
{
    for (const char *p = name; p && *p; p++)
        if (*p >= '0' && *p <= '9')
        {
            char *end;
            double v = strtod(p, &end);
            if (end - p >= 3) return v;
            p = end - 1;
        }
    return 0;
}

static inline double fan_max_speed(double size) { return FAN_N0 * 1.8 * FAN_D0 / size; }

/* Pressure of the fan of this size at this speed and flow. */
static inline double fan_curve_pressure(double size, double speed, double density, double flow)
{
    double s = size / FAN_D0, k = speed / FAN_N0, qmax = FAN_Q0 * k * s * s * s;
    double p = FAN_P0 * (density / 1.2) * k * k * s * s * (1 - (flow / qmax) * (flow / qmax));
    return p > 0 ? p : 0;
}

static inline double fan_free_flow(double size, double speed) { double s = size / FAN_D0; return FAN_Q0 * speed / FAN_N0 * s * s * s; }

/* The fan of this size at this speed and flow, on its curve. Its efficiency 0.8 (1 - x^2), x = (q_ratio - 0.55) / 0.55,
   is q_ratio times the shape below, so that the shaft power and the sound, which go with flow / efficiency, hold at no flow. */
static inline void fan_at(double size, double speed, double density, double flow, fan_duty *d)
{
    memset(d, 0, sizeof(*d));
    d->size = size; d->speed = speed; d->flow = flow; d->density = density > 0 ? density : 1.2;
    double qmax = fan_free_flow(size, speed), area = 3.14159265 * size * size / 4e6;
    d->max_speed = fan_max_speed(size);
    d->q_ratio = flow / qmax;
    d->pressure = fan_curve_pressure(size, speed, d->density, flow);
    double shape = 0.8 * (2 - d->q_ratio / 0.55) / 0.55;
    d->efficiency = d->q_ratio * shape;
    d->velocity = flow / 3600 / area;
    d->total_pressure = d->pressure + d->density * d->velocity * d->velocity / 2;
    d->shaft_power = qmax / 3600 * d->total_pressure / shape / 1000;
    d->sound_power = 40 + 10 * log10(qmax / 3600 * 0.8 / shape) + 20 * log10(d->total_pressure);
    /* The spectrum's shape, shifted so that the eight bands add up to the overall level. */
    double energy = 0;
    for (int i = 0; i < 8; i++) { d->octave[i] = -1.5 * abs(i - 3) - (i > 3 ? i - 3 : 0); energy += pow(10, d->octave[i] / 10); }
    for (int i = 0; i < 8; i++) d->octave[i] += d->sound_power - 10 * log10(energy);
    d->ok = d->speed <= d->max_speed && d->q_ratio >= 0.15 && d->q_ratio <= 0.9;
}

/* Rates the fan of this size at the duty: the speed whose curve passes through it, and the rest from there. */
static inline int fan_rate(double size, double flow, double pressure, double density, fan_duty *d)
{
    memset(d, 0, sizeof(*d));
    d->size = size; d->flow = flow; d->pressure = pressure; d->density = density > 0 ? density : 1.2;
    if (size <= 0 || flow <= 0 || pressure <= 0) return 0;
    double s = size / FAN_D0, r = d->density / 1.2, q = flow / FAN_Q0;
    double k2 = (pressure + FAN_P0 * r * q * q / (s * s * s * s)) / (FAN_P0 * r * s * s);
    fan_at(size, FAN_N0 * sqrt(k2), d->density, flow, d);
    d->pressure = pressure;
    return d->ok;
}

static inline unsigned int png_crc(const unsigned char *p, size_t n, unsigned int c)
{
    c = ~c;
    while (n--) { c ^= *p++; for (int k = 0; k < 8; k++) c = c & 1 ? 0xEDB88320u ^ (c >> 1) : c >> 1; }
    return ~c;
}

static inline void png_chunk(FILE *f, const char *type, const unsigned char *data, unsigned int n)
{
    unsigned char b[4] = { n >> 24, n >> 16, n >> 8, n };
    fwrite(b, 1, 4, f); fwrite(type, 1, 4, f); if (n) fwrite(data, 1, n, f);
    unsigned int c = png_crc(data, n, png_crc((const unsigned char *)type, 4, 0));
    unsigned char e[4] = { c >> 24, c >> 16, c >> 8, c };
    fwrite(e, 1, 4, f);
}

/* A round axis step (1, 2 or 5 times a power of ten) that divides 0..max into at most six parts. */
static inline double chart_step(double max)
{
    double step = pow(10, floor(log10(max / 6)));
    return max / step <= 6 ? step : max / (2 * step) <= 6 ? 2 * step : max / (5 * step) <= 6 ? 5 * step : 10 * step;
}

/* Writes a whole number in black 3 x 5 pixel digits (times scale) into the RGB rows, its middle (centre) or right end at x, its top at y. */
static inline void chart_number(unsigned char *raw, int w, int h, int x, int y, int scale, double value, int centre)
{
    static const unsigned short digits[10] = { 0x7B6F, 0x2C97, 0x73E7, 0x73CF, 0x5BC9, 0x79CF, 0x79EF, 0x7249, 0x7BEF, 0x7BCF };
    char text[16];
    int n = snprintf(text, sizeof(text), "%.0f", value), left = x - (centre ? n * 2 : n * 4) * scale;
    for (int c = 0; c < n; c++)
        for (int b = 0; b < 15 * scale * scale; b++)
        {
            int bit = b / (scale * scale), X = left + c * 4 * scale + bit % 3 * scale + b % scale, Y = y + bit / 3 * scale + b / scale % scale;
            if (digits[text[c] - '0'] >> (14 - bit) & 1 && X >= 0 && X < w && Y >= 0 && Y < h) memset(raw + Y * ((size_t)w * 3 + 1) + 1 + X * 3, 0, 3);
        }
}

/* Writes a PNG at 96 dpi (stored, uncompressed deflate blocks): the fan curve at the duty's speed (blue) and the duty point (red)
   on axes with round scales and their values (m3/h, Pa), inside the margins that the caller crops away. */
static inline int fan_write_chart(const char *file, int w, int h, const fan_duty *d, int top_margin, int bottom_margin)
{
    if (w <= 0 || h <= 0 || !file) return 0;
    size_t row = (size_t)w * 3 + 1, raw_size = row * h;
    unsigned char *raw = malloc(raw_size);
    if (!raw) return 0;
    memset(raw, 255, raw_size);
    for (int y = 0; y < h; y++) raw[y * row] = 0;
#define PUT(x, y, R, G, B) do { int X_ = (x), Y_ = (y); if (X_ >= 0 && X_ < w && Y_ >= 0 && Y_ < h) { unsigned char *p_ = raw + Y_ * row + 1 + X_ * 3; p_[0] = R; p_[1] = G; p_[2] = B; } } while (0)
    int scale = w >= 480 ? 2 : 1, inner = h - top_margin - bottom_margin;
    int left = w / 10 > 24 * scale ? w / 10 : 24 * scale, right = w - w / 20, top = top_margin + inner / 20;
    int bottom = h - bottom_margin - (inner / 10 > 9 * scale ? inner / 10 : 9 * scale);
    double qmax = fan_free_flow(d->size, d->speed), pmax = fan_curve_pressure(d->size, d->speed, d->density, 0);
    if (qmax > 0 && pmax > 0 && right > left && bottom > top)
    {
        double qstep = chart_step(qmax), pstep = chart_step(pmax * 1.1), qaxis = ceil(qmax / qstep) * qstep, paxis = ceil(pmax * 1.1 / pstep) * pstep;
        for (int k = 0; k * qstep <= qaxis + 1e-9; k++)
        {
            int x = left + (int)((right - left) * k * qstep / qaxis);
            for (int y = bottom; y < bottom + 3 * scale; y++) PUT(x, y, 0, 0, 0);
            chart_number(raw, w, h, x, bottom + 4 * scale, scale, k * qstep, 1);
        }
        for (int k = 0; k * pstep <= paxis + 1e-9; k++)
        {
            int y = bottom - (int)((bottom - top) * k * pstep / paxis);
            for (int x = left - 3 * scale; x < left; x++) PUT(x, y, 0, 0, 0);
            chart_number(raw, w, h, left - 4 * scale, y - 2 * scale, scale, k * pstep, 0);
        }
        for (int x = left; x <= right; x++) PUT(x, bottom, 0, 0, 0);
        for (int y = top; y <= bottom; y++) PUT(left, y, 0, 0, 0);
        for (int x = left; x <= right; x++)
        {
            double q = qaxis * (x - left) / (right - left);
            if (q > qmax) break;
            int y = bottom - (int)((bottom - top) * fan_curve_pressure(d->size, d->speed, d->density, q) / paxis);
            PUT(x, y, 0, 0, 255); PUT(x, y + 1, 0, 0, 255);
        }
        int dx = left + (int)((right - left) * d->flow / qaxis), dy = bottom - (int)((bottom - top) * d->pressure / paxis);
        for (int i = -4; i <= 4; i++) { PUT(dx + i, dy, 255, 0, 0); PUT(dx, dy + i, 255, 0, 0); }
    }
#undef PUT
    size_t blocks = (raw_size + 65534) / 65535, z_size = 2 + raw_size + blocks * 5 + 4;
    unsigned char *z = malloc(z_size), *o = z;
    if (!z) { free(raw); return 0; }
    *o++ = 0x78; *o++ = 0x01;
    unsigned int a = 1, b = 0;
    for (size_t i = 0; i < raw_size; i += 65535)
    {
        unsigned int n = raw_size - i < 65535 ? (unsigned int)(raw_size - i) : 65535;
        *o++ = i + n == raw_size; *o++ = n; *o++ = n >> 8; *o++ = ~n; *o++ = ~n >> 8;
        memcpy(o, raw + i, n); o += n;
        for (unsigned int k = 0; k < n; k++) { a = (a + raw[i + k]) % 65521; b = (b + a) % 65521; }
    }
    unsigned int adler = b << 16 | a;
    *o++ = adler >> 24; *o++ = adler >> 16; *o++ = adler >> 8; *o++ = adler;
    FILE *f = fopen(file, "wb");
    if (f)
    {
        unsigned char ihdr[13] = { w >> 24, w >> 16, w >> 8, w, h >> 24, h >> 16, h >> 8, h, 8, 2, 0, 0, 0 };
        unsigned char phys[9] = { 0, 0, 0x0E, 0xC4, 0, 0, 0x0E, 0xC4, 1 };
        fwrite("\x89PNG\r\n\x1a\n", 1, 8, f);
        png_chunk(f, "IHDR", ihdr, 13); png_chunk(f, "pHYs", phys, 9);
        png_chunk(f, "IDAT", z, (unsigned int)(o - z)); png_chunk(f, "IEND", NULL, 0);
        fclose(f);
    }
    free(z); free(raw);
    return f != NULL;
}
#endif
