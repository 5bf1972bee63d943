/*
 * Stand-in for the DBM coil component DBMDLL.Coil behind CDBMLibrary (not the vendor's code).
 * ClCoil reads its input vector, 0 air flow m3/h, 1 air inlet temperature and 2 relative humidity,
 * 3 liquid inlet and 4 outlet temperature, 5 finned length and 6 height in mm, 7 rows, 8 fin pitch
 * in mm, 9 circuits, and works out a plain heat balance with an effectiveness from the air-side
 * NTU; air cooled below its dew point leaves saturated, and the capacity is the air's enthalpy
 * change. It returns 0 when calculated, 1 when the vector is too short and 2 when a value is out of
 * range or the heat cannot flow between air and liquid as the liquid's temperatures ask (in
 * counterflow the liquid leaves where the air enters); vRis holds the main results in the order of
 * the result members.
 */
using System;
using System.Globalization;

namespace DBMDLL
{
    public class Coil
    {
        public double[] vRis { get; private set; }
        public string CoilDesc { get; private set; }
        public string CollInput { get; private set; }
        public string CollOutput { get; private set; }
        public string CoilDescExhaust { get; private set; }
        public string CollInputExhaust { get; private set; }
        public string CollOutputExhaust { get; private set; }
        public double Capacity { get; private set; }
        public double CoilPrice { get; private set; }
        public double CoilWeight { get; private set; }
        public double CoilVolume { get; private set; }
        public double AirOutTemperature { get; private set; }
        public double AirOutHumidity { get; private set; }
        public double AirPressureDrop { get; private set; }
        public double AirVelocity { get; private set; }
        public double LiquidOutTemperature { get; private set; }
        public double LiquidVolume { get; private set; }
        public double LiquidPressureDrop { get; private set; }
        public double LiquidVelocity { get; private set; }
        public double LiquidWeight { get; private set; }
        public double OverallWidth { get; private set; }
        public double OverallHeight { get; private set; }
        public double OverallLength { get; private set; }

        private static double Saturation(double T) { return 610.94 * Math.Exp(17.625 * T / (T + 243.04)); }
        private static double HumidityRatio(double Vapour) { return 0.622 * Vapour / (101325 - Vapour); }
        private static double Enthalpy(double T, double X) { return 1006 * T + X * (2501000 + 1860 * T); }

        public int ClCoil(double[] Input)
        {
            if (Input == null || Input.Length < 10) return 1;
            double Flow = Input[0], AirIn = Input[1], RH = Input[2], LiquidIn = Input[3], LiquidOut = Input[4];
            double Length = Input[5] / 1000, Height = Input[6] / 1000, Rows = Input[7], FinPitch = Input[8], Circuits = Input[9];
            if (Flow <= 0 || Length <= 0 || Height <= 0 || Rows < 1 || FinPitch <= 0 || Circuits < 1 || RH < 0 || RH > 100 || LiquidIn == LiquidOut) return 2;
            if (LiquidOut > LiquidIn ? AirIn <= LiquidOut : AirIn >= LiquidOut) return 2;
            double Face = Length * Height, Mass = Flow / 3600 * 1.2, Cp = 1006;
            AirVelocity = Flow / 3600 / Face;
            double Area = Face * Rows * 25 / FinPitch, Ua = (30 + 15 * AirVelocity) * Area;
            double Effectiveness = 1 - Math.Exp(-Ua / (Mass * Cp)), LiquidMean = (LiquidIn + LiquidOut) / 2;
            double Heat = Effectiveness * Mass * Cp * (LiquidMean - AirIn);
            AirOutTemperature = AirIn + Heat / (Mass * Cp);
            double VapourIn = RH / 100 * Saturation(AirIn), Vapour = Math.Min(VapourIn, Saturation(AirOutTemperature));
            AirOutHumidity = Vapour / Saturation(AirOutTemperature) * 100;
            Heat = Mass * (Enthalpy(AirOutTemperature, HumidityRatio(Vapour)) - Enthalpy(AirIn, HumidityRatio(VapourIn)));
            Capacity = Math.Abs(Heat) / 1000;
            LiquidOutTemperature = LiquidOut;
            double LiquidFlow = Math.Abs(Heat) / (4186 * Math.Abs(LiquidIn - LiquidOut)) / 1000;
            LiquidVelocity = LiquidFlow / (Circuits * Math.PI * 0.01 * 0.01 / 4);
            double Tubes = Rows * Math.Ceiling(Height / 0.025);
            LiquidPressureDrop = 0.03 * (Tubes / Circuits * Length / 0.01) * 1000 * LiquidVelocity * LiquidVelocity / 2 / 1000;
            AirPressureDrop = 4.5 * Rows * Math.Pow(AirVelocity, 1.8) * Math.Sqrt(2.5 / FinPitch);
            LiquidVolume = Tubes * Length * Math.PI * 0.01 * 0.01 / 4 * 1000;
            LiquidWeight = LiquidVolume;
            CoilVolume = Face * Rows * 0.025;
            CoilWeight = Area * 0.00012 * 2700 + Tubes * Length * 0.3;
            CoilPrice = 100 + 9 * CoilWeight;
            OverallWidth = Input[5] + 120;
            OverallHeight = Input[6] + 60;
            OverallLength = Rows * 25 + 60;
            CoilDesc = string.Format(CultureInfo.InvariantCulture, "{0}R {1:0}x{2:0} FP{3:0.0}", Rows, Input[5], Input[6], FinPitch);
            CollInput = CollOutput = string.Format(CultureInfo.InvariantCulture, "DN{0:0}", Math.Max(15, Math.Sqrt(LiquidFlow * 4 / Math.PI / 1.5) * 1000));
            CoilDescExhaust = CollInputExhaust = CollOutputExhaust = "";
            vRis = new[] { Capacity, CoilPrice, CoilWeight, CoilVolume, AirOutTemperature, AirOutHumidity, AirPressureDrop, AirVelocity, LiquidOutTemperature, LiquidVolume, LiquidPressureDrop, LiquidVelocity, LiquidWeight, OverallWidth, OverallHeight, OverallLength };
            return 0;
        }
    }
}
