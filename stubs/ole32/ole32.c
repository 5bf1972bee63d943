/*
 * Stand-in for the coil calculation COM component (CLSID E76D27EF-CE0A-4822-B63E-5539CA476668)
 * that CCoils32Library creates (not the vendor's code). Mono creates COM objects through
 * CoCreateInstance from ole32.dll, so this is libole32.so: its CoCreateInstance returns a coil
 * object whose vtable follows the interface Coils32.ShowCoils32 (IUnknown, then one setter per
 * request value in declaration order, Show, Output). Show works out a plain result from the
 * request: a heat balance with an effectiveness from the air-side NTU, and the air-side pressure
 * drop from the face velocity and the row count.
 */
#include <math.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

typedef int32_t HRESULT;
#define S_OK 0
#define E_NOINTERFACE ((HRESULT)0x80004002)
#define E_POINTER ((HRESULT)0x80004003)
#define E_INVALIDARG ((HRESULT)0x80070057)
#define REGDB_E_CLASSNOTREG ((HRESULT)0x80040154)
#define DISP_E_TYPEMISMATCH ((HRESULT)0x80020005)

typedef struct { uint32_t a; uint16_t b, c; uint8_t d[8]; } GUID;
typedef struct { uint16_t vt, r1, r2, r3; union { double d; float f; int32_t i; int16_t s; int64_t l; uint16_t *str; }; void *pad; } VARIANT;

enum { AirFlow, AirInletRelHum, AirInletTemp, AirSideFoulingFactor, AtmPressure, CalculationMode, CoilHeight, CoilLength,
       CoilsGeometry, CoilsType, CondensationTemp, EvaporationTemp, FinMaterialCode, FinPitch, FluidCode, FluidRate,
       FluidSideFoulingFactor, FluidType, GasPressure, GSotr, GSurr, NCirc, NRows, NTubes, Press, PrintingTest, Rapl,
       SecurityFactor, TempFluidIn, TempFluidOut, TubeMaterialCode, FieldCount };
enum { Heating = 1, Cooling, Condensing, DirectExpansion, Steam, Pumpevaporator };

typedef struct Coil
{
    void **vtable;
    int refs;
    double value[FieldCount];
    int not_a_number[FieldCount];
    double output[17];
} Coil;

static const GUID clsid = { 0xE76D27EF, 0xCE0A, 0x4822, { 0xB6, 0x3E, 0x55, 0x39, 0xCA, 0x47, 0x66, 0x68 } };
static const GUID iid_unknown = { 0, 0, 0, { 0xC0, 0, 0, 0, 0, 0, 0, 0x46 } };
static const GUID iid_coil = { 0x6571DDBA, 0xC373, 0x4615, { 0x9A, 0x7B, 0xA3, 0x56, 0xFB, 0x8E, 0x3A, 0x93 } };

static HRESULT QueryInterface(Coil *self, const GUID *iid, void **out)
{
    if (!out) return E_POINTER;
    if (memcmp(iid, &iid_unknown, sizeof(GUID)) && memcmp(iid, &iid_coil, sizeof(GUID))) { *out = NULL; return E_NOINTERFACE; }
    self->refs++;
    *out = self;
    return S_OK;
}
static uint32_t AddRef(Coil *self) { return ++self->refs; }
static uint32_t Release(Coil *self)
{
    int refs = --self->refs;
    if (refs == 0) free(self);
    return refs;
}

/* A request value: numbers of any width, or text that reads as a number. */
static HRESULT set_variant(Coil *self, int field, VARIANT v)
{
    self->not_a_number[field] = 0;
    switch (v.vt)
    {
    case 0: case 1: self->value[field] = 0; break;
    case 2: self->value[field] = v.s; break;
    case 3: case 22: self->value[field] = v.i; break;
    case 4: self->value[field] = v.f; break;
    case 5: self->value[field] = v.d; break;
    case 11: self->value[field] = v.s ? 1 : 0; break;
    case 20: self->value[field] = (double)v.l; break;
    case 8:
    {
        char text[64] = { 0 }, *end;
        for (int i = 0; v.str && v.str[i] && i < 63; i++) text[i] = v.str[i] < 128 ? (char)v.str[i] : '?';
        self->value[field] = strtod(text, &end);
        self->not_a_number[field] = end == text || *end;
        break;
    }
    default: return DISP_E_TYPEMISMATCH;
    }
    return S_OK;
}

#define SETTER(F) static HRESULT put_##F(Coil *self, VARIANT v) { return set_variant(self, F, v); }
#define ENUM_SETTER(F) static HRESULT put_##F(Coil *self, int32_t v) { self->value[F] = v; self->not_a_number[F] = 0; return S_OK; }
SETTER(AirFlow) SETTER(AirInletRelHum) SETTER(AirInletTemp) SETTER(AirSideFoulingFactor) SETTER(AtmPressure) ENUM_SETTER(CalculationMode)
SETTER(CoilHeight) SETTER(CoilLength) SETTER(CoilsGeometry) ENUM_SETTER(CoilsType) SETTER(CondensationTemp) SETTER(EvaporationTemp)
SETTER(FinMaterialCode) SETTER(FinPitch) SETTER(FluidCode) SETTER(FluidRate) SETTER(FluidSideFoulingFactor) ENUM_SETTER(FluidType)
SETTER(GasPressure) SETTER(GSotr) SETTER(GSurr) SETTER(NCirc) SETTER(NRows) SETTER(NTubes) SETTER(Press) ENUM_SETTER(PrintingTest)
SETTER(Rapl) ENUM_SETTER(SecurityFactor) SETTER(TempFluidIn) SETTER(TempFluidOut) SETTER(TubeMaterialCode)

static HRESULT Show(Coil *self)
{
    static const int numeric[] = { AirFlow, AirInletTemp, CoilHeight, CoilLength, FinPitch, NRows, NTubes, NCirc, TempFluidIn, TempFluidOut, FluidRate };
    for (size_t i = 0; i < sizeof(numeric) / sizeof(numeric[0]); i++)
        if (self->not_a_number[numeric[i]]) return DISP_E_TYPEMISMATCH;
    double *o = self->output, *v = self->value;
    memset(o, 0, sizeof(self->output));
    int type = (int)v[CoilsType];
    double fluid_in = type == Steam || type == Condensing ? v[CondensationTemp] : type == DirectExpansion || type == Pumpevaporator ? v[EvaporationTemp] : v[TempFluidIn];
    double fluid_out = type == Steam || type == Condensing || type == DirectExpansion || type == Pumpevaporator ? fluid_in : v[TempFluidOut];
    double face = v[CoilHeight] * v[CoilLength] / 1e6, rows = v[NRows], circuits = v[NCirc] > 0 ? v[NCirc] : v[NTubes];
    double fluid_mean = (fluid_in + fluid_out) / 2, drive = fluid_mean - v[AirInletTemp];
    if (v[AirFlow] <= 0 || face <= 0 || rows <= 0 || v[NTubes] <= 0 || v[FinPitch] <= 0 || circuits <= 0 || fabs(drive) < 0.1 || type < Heating || type > Pumpevaporator)
        return S_OK; /* not a valid request: element 0 stays 0 */
    double pressure = v[AtmPressure] > 0 ? v[AtmPressure] : 101325;
    double density = pressure / (287.05 * (v[AirInletTemp] + 273.15)), mass = v[AirFlow] / 3600 * density, cp = 1006;
    double velocity = v[AirFlow] / 3600 / face;
    double area = face * rows * 25 / v[FinPitch];                       /* external area, m2 */
    double h_air = (30 + 15 * velocity) / (1 + 1000 * v[AirSideFoulingFactor]);
    double ntu = h_air * area / (mass * cp), effectiveness = 1 - exp(-ntu);
    double capacity = effectiveness * mass * cp * drive;                /* W, positive when heating the air */
    double air_out = v[AirInletTemp] + capacity / (mass * cp);
    double fluid_dt = fabs(fluid_in - fluid_out);
    double fluid_flow = v[FluidRate] > 0 && (int)v[CalculationMode] == 1 ? v[FluidRate] / 3600 : fluid_dt > 0 ? fabs(capacity) / (4186 * fluid_dt) / 1000 : 0; /* m3/s */
    double tube_section = circuits * 3.14159265 * 0.01 * 0.01 / 4;
    double liquid_speed = fluid_flow / tube_section;
    double length = v[CoilLength] / 1000;
    o[0] = 1;
    o[1] = fabs(fluid_in - air_out);
    o[2] = fabs(air_out - v[AirInletTemp]);
    o[3] = liquid_speed;
    o[4] = length > 0 ? area / length : 0;
    o[5] = o[4] * 0.05;
    o[6] = type == DirectExpansion ? o[4] * 0.02 : 0;
    o[7] = 0.05;
    o[8] = type == DirectExpansion ? 0.02 : 0;
    o[9] = h_air;
    o[10] = 3000 * pow(liquid_speed > 0 ? liquid_speed : 0.01, 0.8) / (1 + 1000 * v[FluidSideFoulingFactor]);
    o[11] = type == DirectExpansion ? h_air * 0.9 : 0;
    o[12] = o[11];
    o[13] = 4.5 * rows * pow(velocity, 1.8) * sqrt(2.5 / v[FinPitch]);
    o[14] = 0.03 * (rows * v[NTubes] / circuits * length / 0.01) * 1000 * liquid_speed * liquid_speed / 2; /* Darcy, 10 mm tubes */
    o[15] = type == Steam ? o[14] / 1e5 : 0;
    o[16] = o[14] * 1.1;
    return S_OK;
}

static HRESULT Output(Coil *self, int32_t index, double *result)
{
    if (!result) return E_POINTER;
    if (index < 0 || index >= 17) return E_INVALIDARG;
    *result = self->output[index];
    return S_OK;
}

static void *coil_vtable[] = {
    QueryInterface, AddRef, Release,
    put_AirFlow, put_AirInletRelHum, put_AirInletTemp, put_AirSideFoulingFactor, put_AtmPressure, put_CalculationMode,
    put_CoilHeight, put_CoilLength, put_CoilsGeometry, put_CoilsType, put_CondensationTemp, put_EvaporationTemp,
    put_FinMaterialCode, put_FinPitch, put_FluidCode, put_FluidRate, put_FluidSideFoulingFactor, put_FluidType,
    put_GasPressure, put_GSotr, put_GSurr, put_NCirc, put_NRows, put_NTubes, put_Press, put_PrintingTest,
    put_Rapl, put_SecurityFactor, put_TempFluidIn, put_TempFluidOut, put_TubeMaterialCode,
    Show, Output
};

HRESULT CoCreateInstance(const GUID *rclsid, void *outer, uint32_t context, const GUID *riid, void **out)
{
    if (!out) return E_POINTER;
    *out = NULL;
    if (memcmp(rclsid, &clsid, sizeof(GUID))) return REGDB_E_CLASSNOTREG;
    Coil *coil = calloc(1, sizeof(Coil));
    if (!coil) return E_POINTER;
    coil->vtable = coil_vtable;
    HRESULT hr = QueryInterface(coil, riid, out);
    if (hr != S_OK) free(coil);
    return hr;
}
