/*
 * Stand-in for the fan selection library VSQS.dll behind CIxbedorLibrary (not the vendor's code).
 * It selects, from the preferred sizes 200..1250 mm, the fans of the requested series that can
 * meet the duty by the plain fan model of ../common/fancurve.h, and hands back their names and
 * data. Data vector: 0 air flow m3/h, 1 static and 2 total pressure Pa, 3 outlet velocity m/s,
 * 4 density kg/m3, 5 size mm, 7 speed rpm, 8 maximum speed rpm, 11-18 inlet and 21-28 outlet
 * octave sound power 63 Hz..8 kHz dB, 29 shaft power kW, 30 motor power kW, 38 efficiency %,
 * 39 overall sound power dB.
 */
#include "../common/fancurve.h"

#define NAME_ROWS 100
#define NAME_LEN 255
#define DATA_SIZE 100

static const double sizes[] = { 200, 224, 250, 280, 315, 355, 400, 450, 500, 560, 630, 710, 800, 900, 1000, 1120, 1250 };
static fan_duty found[sizeof(sizes) / sizeof(sizes[0])];
static char series[NAME_LEN], subtype[NAME_LEN];
static double motor_factor;
static int found_count;

int FanSelectionEx2(const char *SeriesNames, const char *SubTypeNames, double AirFlow, double PressureDrop, int PressureType,
                    int AirDensityType, double AirDensity, double B, double T, double V, double MotorSafeCoff, int UserSetMotorSafeCoff)
{
    snprintf(series, sizeof(series), "%s", SeriesNames ? SeriesNames : "");
    snprintf(subtype, sizeof(subtype), "%s", SubTypeNames && *SubTypeNames ? SubTypeNames : "R");
    motor_factor = 1 + (UserSetMotorSafeCoff ? MotorSafeCoff : 15) / 100;
    found_count = 0;
    for (size_t i = 0; i < sizeof(sizes) / sizeof(sizes[0]); i++)
        if (fan_rate(sizes[i], AirFlow, PressureDrop, AirDensity, &found[found_count]))
            found_count++;
    return found_count;
}

void GetResultData(int Index, unsigned char *NameData, double *Data)
{
    if (Index < 0 || Index >= found_count) return;
    const fan_duty *d = &found[Index];
    memset(NameData, 0, NAME_ROWS * NAME_LEN);
    snprintf((char *)NameData, NAME_LEN, "%s", series);
    snprintf((char *)NameData + NAME_LEN, NAME_LEN, "%s", subtype);
    snprintf((char *)NameData + 2 * NAME_LEN, NAME_LEN, "%.0f", d->size);
    memset(Data, 0, DATA_SIZE * sizeof(double));
    Data[0] = d->flow; Data[1] = d->pressure; Data[2] = d->total_pressure; Data[3] = d->velocity;
    Data[4] = d->density; Data[5] = d->size; Data[7] = d->speed; Data[8] = d->max_speed;
    for (int i = 0; i < 8; i++) { Data[11 + i] = d->octave[i] - 3; Data[21 + i] = d->octave[i]; }
    Data[29] = d->shaft_power; Data[30] = d->shaft_power * motor_factor;
    Data[38] = d->efficiency * 100; Data[39] = d->sound_power;
}

void ExportPicture(double AirFlow, double PressureDrop, unsigned char *NameData, double *Data, int Width, int Height, const char *FileName)
{
    fan_duty d;
    fan_rate(fan_size_from_name((char *)NameData + 2 * NAME_LEN), AirFlow, PressureDrop, Data[4], &d);
    fan_write_chart(FileName, Width, Height, &d, 40, 70); /* CIxbedorLibrary crops 40 px above and 70 px below */
}
