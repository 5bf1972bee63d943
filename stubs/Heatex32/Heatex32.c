/*
 * Stand-in for the plate and rotor heat exchanger library Heatex32.dll behind CHeatexLibrary (not
 * the vendor's code). It works out a plain effectiveness (NTU) heat and moisture balance from
 * the exchanger's size and the two air streams, and a price and weight from the size. An air stream
 * that would leave above saturation condenses the surplus water, and its latent heat stays in the
 * balance. The rotor's output gives moisture in g/kg and powers in W, as CHeatexRotorOutput says.
 * The key is received and not looked at. The structs are the library's, read and written field by
 * field.
 */
#include <math.h>
#include <stdio.h>
#include <string.h>

typedef struct { double warm_flow, warm_t, warm_x, cold_flow, cold_t, cold_x, pressure, size; } plate_input;
typedef struct { double error, warm_t_out, warm_x_out, cold_t_out, cold_x_out, efficiency_warm, efficiency_cold, warm_dp, cold_dp; } plate_output;
typedef struct { double size, discount; } plate_price_input;
typedef struct { double error, gross, net, weight; } plate_price_output;
typedef struct { double warm_flow, warm_t, warm_x, cold_flow, cold_t, cold_x, diameter, depth, pressure, wheel_type; } rotor_input;

/* CHeatexRotorOutput, CHeatexRotorPriceInput and CHeatexRotorPriceOutput by field index. */
enum { R_Error, R_WarmFlowIn, R_WarmPressureIn, R_WarmTIn, R_WarmXIn, R_ColdFlowIn, R_ColdPressureIn, R_ColdTIn, R_ColdXIn,
       R_OuterDiameter = 10, R_RotationalSpeed, R_RotorDepth = 13, R_DifferentialPressure, R_InletAirPressure = 16, R_WheelType = 18,
       R_WarmFlowOut = 21, R_WarmPressureOut, R_WarmTOut, R_WarmXOut, R_ColdFlowOut, R_ColdPressureOut, R_ColdTOut, R_ColdXOut,
       R_TotalPower, R_TemperatureEfficiencyWarm = 31, R_TemperatureEfficiencyCold, R_ExchangerWeight = 34, R_WarmVelocityFace = 37,
       R_ColdVelocityFace, R_HumidityEfficiencyWarm, R_HumidityEfficiencyCold, R_SensiblePower = 44, R_LatentPower };
enum { P_OuterDiameter = 2, P_RotorDepth = 4, P_Discount = 15, P_Gross = 21, P_Net, P_Weight = 25 };
enum { WheelEN = 5, WheelEV = 6 };

static double density(double pressure, double t) { return (pressure > 0 ? pressure : 101325) / (287.05 * (t + 273.15)); }
static double counterflow(double ntu, double ratio) { return fabs(ratio - 1) < 1e-9 ? ntu / (1 + ntu) : (1 - exp(-ntu * (1 - ratio))) / (1 - ratio * exp(-ntu * (1 - ratio))); }

/* Moist air per kg of dry air: enthalpy J/kg of temperature deg C and moisture kg/kg, and the saturation moisture (over ice below 0). */
static double enthalpy(double t, double x) { return 1006 * t + x * (2501000 + 1860 * t); }
static double saturation(double t, double pressure)
{
    double ps = t >= 0 ? 611.2 * exp(17.62 * t / (243.12 + t)) : 611.2 * exp(22.46 * t / (272.62 + t));
    return 0.622 * ps / ((pressure > 0 ? pressure : 101325) - ps);
}

/* The outlet state of a stream of enthalpy h and moisture x: past saturation the surplus water condenses and its heat stays in the air. */
static void settle(double h, double x, double pressure, double *t, double *x_out)
{
    double low = -80, high = 120;
    for (int i = 0; i < 100; i++)
    {
        double middle = (low + high) / 2;
        if (enthalpy(middle, fmin(x, saturation(middle, pressure))) < h) low = middle; else high = middle;
    }
    *t = high;
    *x_out = fmin(x, saturation(high, pressure));
}

void GET_CALCULATION(unsigned char s1, unsigned char s2, plate_input *in, const char *key, unsigned char z1, unsigned char z2, plate_output *out)
{
    memset(out, 0, sizeof(*out));
    if (in->warm_flow <= 0 || in->cold_flow <= 0 || in->size <= 0) { out->error = 1; return; }
    double side = in->size / 1000, area = side * side * 200, face = side * side / 2, dt = in->warm_t - in->cold_t;
    double c_warm = in->warm_flow * (1006 + 1860 * in->warm_x), c_cold = in->cold_flow * (1006 + 1860 * in->cold_x), c_min = fmin(c_warm, c_cold);
    double q = counterflow(25 * area / c_min, c_min / fmax(c_warm, c_cold)) * c_min * dt;
    settle(enthalpy(in->warm_t, in->warm_x) - q / in->warm_flow, in->warm_x, in->pressure, &out->warm_t_out, &out->warm_x_out);
    settle(enthalpy(in->cold_t, in->cold_x) + q / in->cold_flow, in->cold_x, in->pressure, &out->cold_t_out, &out->cold_x_out);
    out->efficiency_warm = dt ? (in->warm_t - out->warm_t_out) / dt * 100 : 0;
    out->efficiency_cold = dt ? (out->cold_t_out - in->cold_t) / dt * 100 : 0;
    double v_warm = in->warm_flow / density(in->pressure, in->warm_t) / face, v_cold = in->cold_flow / density(in->pressure, in->cold_t) / face;
    out->warm_dp = 15 * pow(v_warm, 1.5);
    out->cold_dp = 15 * pow(v_cold, 1.5);
}

void GET_PRICE(unsigned char s1, unsigned char s2, plate_price_input *in, const char *key, unsigned char z1, unsigned char z2, plate_price_output *out, char *exchanger_code, char *damper_code)
{
    memset(out, 0, sizeof(*out));
    if (in->size <= 0) { out->error = 1; return; }
    double side = in->size / 1000;
    out->weight = side * side * 200 * 0.0001 * 2700;
    out->gross = 150 + 12 * out->weight;
    out->net = out->gross * (1 - in->discount / 100);
    if (exchanger_code) sprintf(exchanger_code, "PX-%.0f", in->size);
    if (damper_code) sprintf(damper_code, "PXD-%.0f", in->size);
}

void GET_WHEELCALC(unsigned char *s1, unsigned char *s2, rotor_input *in, const char *key, unsigned char z1, unsigned char z2, double *out)
{
    memset(out, 0, 61 * sizeof(double));
    out[R_WarmFlowIn] = in->warm_flow; out[R_WarmTIn] = in->warm_t; out[R_WarmXIn] = in->warm_x * 1000;
    out[R_ColdFlowIn] = in->cold_flow; out[R_ColdTIn] = in->cold_t; out[R_ColdXIn] = in->cold_x * 1000;
    out[R_OuterDiameter] = in->diameter; out[R_RotorDepth] = in->depth; out[R_InletAirPressure] = in->pressure; out[R_WheelType] = in->wheel_type;
    if (in->warm_flow <= 0 || in->cold_flow <= 0 || in->diameter <= 0 || in->depth <= 0) { out[R_Error] = 1; return; }
    double face = 3.14159265 * in->diameter * in->diameter / 4e6 / 2, dt = in->warm_t - in->cold_t, dx = in->warm_x - in->cold_x;
    double v_warm = in->warm_flow / density(in->pressure, in->warm_t) / face, v_cold = in->cold_flow / density(in->pressure, in->cold_t) / face;
    double ntu = 4 * (in->depth / 200) * pow(2.5 / ((v_warm + v_cold) / 2), 0.5);
    double c_warm = in->warm_flow * (1006 + 1860 * in->warm_x), c_cold = in->cold_flow * (1006 + 1860 * in->cold_x), c_min = fmin(c_warm, c_cold);
    double eff = counterflow(ntu, c_min / fmax(c_warm, c_cold));
    int sorption = (int)in->wheel_type == WheelEN || (int)in->wheel_type == WheelEV;
    double q = eff * c_min * dt, water = eff * (sorption ? 0.9 : 0.15) * fmin(in->warm_flow, in->cold_flow) * dx, heat = q + water * 2501000;
    double t_warm, x_warm, t_cold, x_cold;
    settle(enthalpy(in->warm_t, in->warm_x) - heat / in->warm_flow, in->warm_x - water / in->warm_flow, in->pressure, &t_warm, &x_warm);
    settle(enthalpy(in->cold_t, in->cold_x) + heat / in->cold_flow, in->cold_x + water / in->cold_flow, in->pressure, &t_cold, &x_cold);
    out[R_WarmFlowOut] = in->warm_flow; out[R_ColdFlowOut] = in->cold_flow;
    out[R_WarmTOut] = t_warm; out[R_ColdTOut] = t_cold;
    out[R_WarmXOut] = x_warm * 1000; out[R_ColdXOut] = x_cold * 1000;
    out[R_TemperatureEfficiencyWarm] = dt ? (in->warm_t - t_warm) / dt * 100 : 0;
    out[R_TemperatureEfficiencyCold] = dt ? (t_cold - in->cold_t) / dt * 100 : 0;
    out[R_HumidityEfficiencyWarm] = dx ? (in->warm_x - x_warm) / dx * 100 : 0;
    out[R_HumidityEfficiencyCold] = dx ? (x_cold - in->cold_x) / dx * 100 : 0;
    out[R_WarmVelocityFace] = v_warm; out[R_ColdVelocityFace] = v_cold;
    out[R_WarmPressureOut] = 30 * (in->depth / 200) * pow(v_warm, 1.4);
    out[R_ColdPressureOut] = 30 * (in->depth / 200) * pow(v_cold, 1.4);
    out[R_DifferentialPressure] = fabs(out[R_WarmPressureOut] - out[R_ColdPressureOut]);
    out[R_SensiblePower] = fabs(q);
    out[R_LatentPower] = fabs(water) * 2501000;
    out[R_TotalPower] = fabs(heat);
    out[R_ExchangerWeight] = 3.14159265 * in->diameter * in->diameter / 4e6 * in->depth / 1000 * 80;
}

void GET_WHEELPRICE(unsigned char s1, unsigned char s2, double *in, const char *key, unsigned char z1, unsigned char z2, double *out, char *exchanger_code)
{
    memcpy(out, in, 21 * sizeof(double));
    memset(out + 21, 0, 30 * sizeof(double));
    out[R_Error] = in[P_OuterDiameter] <= 0 || in[P_RotorDepth] <= 0;
    if (out[R_Error]) return;
    out[P_Weight] = 3.14159265 * in[P_OuterDiameter] * in[P_OuterDiameter] / 4e6 * in[P_RotorDepth] / 1000 * 80;
    out[P_Gross] = 400 + 60 * out[P_Weight];
    out[P_Net] = out[P_Gross] * (1 - in[P_Discount] / 100);
    if (exchanger_code) sprintf(exchanger_code, "RX-%.0f-%.0f", in[P_OuterDiameter], in[P_RotorDepth]);
}
