/*
 * Stand-in for the DRI rotor components Ecofresh_F2_200Sorption_2_6_17 and
 * Ecofresh_S_200_Conden_3_5_17 behind CDRILibrary (not the vendor's code): the members CDRILibrary
 * sets and reads. Both series work out a plain effectiveness heat and moisture balance for a 200 mm
 * deep wheel: the sorption series moves moisture with most of its thermal effectiveness, the
 * condensation series only a small part. An air stream that would leave above saturation
 * condenses the surplus water, and its latent heat stays in the air. Model 0 takes the smallest
 * wheel whose face velocity stays under 3.5 m/s.
 */
using System;

namespace Ecofresh
{
    /// <summary>The members both series share.</summary>
    public interface IRotor
    {
        bool DRIunitSI { get; set; }
        bool DRIinputOAUnitDBTRH { get; set; }
        bool DRIinputRAUnitDBTRH { get; set; }
        bool DRIinputOAUnitDBTGR { get; set; }
        bool DRIinputRAUnitDBTGR { get; set; }
        bool DRIinputLeakage { get; set; }
        bool DRIinputMassflowCfm { get; set; }
        bool DRIPurgeWithout { get; set; }
        double DRIinputSupplyAir { get; set; }
        double DRIinputReturnAir { get; set; }
        float DRIinputMassflowSs { get; set; }
        float DRIinputMassflowEs { get; set; }
        double DRIinputAltitude { get; set; }
        double DRIinputOAS_DBT { get; set; }
        double DRIinputOAS_RH { get; set; }
        double DRIinputOAW_DBT { get; set; }
        double DRIinputOAW_RH { get; set; }
        double DRIinputRaS_DBT { get; set; }
        double DRIinputRaS_RH { get; set; }
        double DRIinputRaW_DBT { get; set; }
        double DRIinputRaW_RH { get; set; }
        double DRIoutCassetteWidth { get; }
        double DRIoutCassetteHight { get; }
        double DRIoutCassetteDepth { get; }
        double DRIoutCassetteWeight { get; }
        float DRIoutLeakageOacf { get; }
        float DRIoutLeakageEatr { get; }
        float DRIoutTotalEffectiveness { get; }
        float DRIoutHumEffectiveness { get; }
        double DRIoutERWithWheelTotalWinter_KW { get; }
        double DRIoutEfficiencyWinterSupplyTotal { get; }
        double DRIoutSaW_DBT { get; }
        double DRIoutSaW_RH { get; }
        double DRIoutSaVelocity { get; }
        float DRIoutPDActualSupplyW { get; }
        double DRIoutEaW_DBT { get; }
        double DRIoutEaW_RH { get; }
        double DRIoutRaVelocity { get; }
        float DRIoutPDActualExhaustW { get; }
        double DRIoutERWithWheelTotalSummer_KW { get; }
        double DRIoutEfficiencySummerSupplyTotal { get; }
        double DRIoutSaS_DBT { get; }
        double DRIoutSaS_RH { get; }
        float DRIoutPDActualSupplyS { get; }
        double DRIoutEaS_DBT { get; }
        double DRIoutEaS_RH { get; }
        float DRIoutPDActualExhaustS { get; }
        void CalculateOutput();
        void CalculateOutputModel();
    }

    public abstract class CRotorModel : IRotor
    {
        public bool DRIunitSI { get; set; }
        public bool DRIinputOAUnitDBTRH { get; set; }
        public bool DRIinputRAUnitDBTRH { get; set; }
        public bool DRIinputOAUnitDBTGR { get; set; }
        public bool DRIinputRAUnitDBTGR { get; set; }
        public bool DRIinputLeakage { get; set; }
        public bool DRIinputMassflowCfm { get; set; }
        public bool DRIPurgeWithout { get; set; }
        public double DRIinputSupplyAir { get; set; }
        public double DRIinputReturnAir { get; set; }
        public float DRIinputMassflowSs { get; set; }
        public float DRIinputMassflowEs { get; set; }
        public double DRIinputAltitude { get; set; }
        public double DRIinputOAS_DBT { get; set; }
        public double DRIinputOAS_RH { get; set; }
        public double DRIinputOAW_DBT { get; set; }
        public double DRIinputOAW_RH { get; set; }
        public double DRIinputRaS_DBT { get; set; }
        public double DRIinputRaS_RH { get; set; }
        public double DRIinputRaW_DBT { get; set; }
        public double DRIinputRaW_RH { get; set; }

        public double DRIoutCassetteWidth { get; protected set; }
        public double DRIoutCassetteHight { get; protected set; }
        public double DRIoutCassetteDepth { get; protected set; }
        public double DRIoutCassetteWeight { get; protected set; }
        public float DRIoutLeakageOacf { get; protected set; }
        public float DRIoutLeakageEatr { get; protected set; }
        public float DRIoutTotalEffectiveness { get; protected set; }
        public float DRIoutHumEffectiveness { get; protected set; }
        public double DRIoutERWithWheelTotalWinter_KW { get; protected set; }
        public double DRIoutEfficiencyWinterSupplyTotal { get; protected set; }
        public double DRIoutSaW_DBT { get; protected set; }
        public double DRIoutSaW_RH { get; protected set; }
        public double DRIoutSaVelocity { get; protected set; }
        public float DRIoutPDActualSupplyW { get; protected set; }
        public double DRIoutEaW_DBT { get; protected set; }
        public double DRIoutEaW_RH { get; protected set; }
        public double DRIoutRaVelocity { get; protected set; }
        public float DRIoutPDActualExhaustW { get; protected set; }
        public double DRIoutERWithWheelTotalSummer_KW { get; protected set; }
        public double DRIoutEfficiencySummerSupplyTotal { get; protected set; }
        public double DRIoutSaS_DBT { get; protected set; }
        public double DRIoutSaS_RH { get; protected set; }
        public float DRIoutPDActualSupplyS { get; protected set; }
        public double DRIoutEaS_DBT { get; protected set; }
        public double DRIoutEaS_RH { get; protected set; }
        public float DRIoutPDActualExhaustS { get; protected set; }
        protected double WinterCondensation_KW, SummerCondensation_KW;

        public abstract void CalculateOutput();
        public abstract void CalculateOutputModel();

        /// <summary>Share of the thermal effectiveness with which the series moves moisture.</summary>
        protected abstract double MoistureShare { get; }

        /// <summary>Wheel diameter in mm of model number Model (1, 2, …).</summary>
        protected static double Diameter(int Model) { return 300 + 200 * Model; }

        protected int ChooseModel(int MaximumModel)
        {
            for (int Model = 1; Model <= MaximumModel; Model++)
                if (FaceVelocity(Math.Max(SupplyFlow, ReturnFlow), Diameter(Model)) <= 3.5) return Model;
            return MaximumModel;
        }

        private double Density { get { return 1.2 * Math.Pow(1 - 2.25577e-5 * DRIinputAltitude, 5.25588); } }
        private double SupplyFlow { get { return DRIinputMassflowCfm ? DRIinputMassflowSs / Density * 3600 : DRIinputSupplyAir; } }
        private double ReturnFlow { get { return DRIinputMassflowCfm ? DRIinputMassflowEs / Density * 3600 : DRIinputReturnAir; } }
        private static double FaceVelocity(double Flow, double Diameter) { return Flow / 3600 / (Math.PI * Diameter * Diameter / 4e6 / 2); }
        private static double Saturation(double T) { return 610.94 * Math.Exp(17.625 * T / (T + 243.04)); }
        private double Pressure { get { return 101325 * Math.Pow(1 - 2.25577e-5 * DRIinputAltitude, 5.25588); } }
        private double HumidityRatio(double T, double RH) { double Pw = RH / 100 * Saturation(T); return 0.622 * Pw / (Pressure - Pw); }
        private double RelativeHumidity(double T, double X) { return Math.Min(100, X * Pressure / (0.622 + X) / Saturation(T) * 100); }
        private static double Enthalpy(double T, double X) { return 1.006 * T + X * (2501 + 1.86 * T); }

        /// <summary>The outlet state of a stream of enthalpy H (kJ/kg) and moisture X: past saturation the surplus condenses.</summary>
        private void Settle(double H, double X, out double T, out double SettledX)
        {
            double Low = -80, High = 120;
            for (int I = 0; I < 100; I++)
            {
                double Middle = (Low + High) / 2;
                if (Enthalpy(Middle, Math.Min(X, HumidityRatio(Middle, 100))) < H) Low = Middle; else High = Middle;
            }
            T = High;
            SettledX = Math.Min(X, HumidityRatio(High, 100));
        }

        protected void Calculate(int Model)
        {
            double D = Diameter(Model), Vs = FaceVelocity(SupplyFlow, D), Vr = FaceVelocity(ReturnFlow, D);
            double Ntu = 4 * Math.Sqrt(2.5 / Math.Max((Vs + Vr) / 2, 0.1)), Ratio = Math.Min(SupplyFlow, ReturnFlow) / Math.Max(Math.Max(SupplyFlow, ReturnFlow), 1e-9);
            double Effectiveness = Ntu / (1 + Ntu) * (Ratio < 1 ? (1 + Ratio) / 2 + (1 - Ratio) / 2 * Ratio : 1);
            DRIoutTotalEffectiveness = (float)(Effectiveness * 100);
            DRIoutHumEffectiveness = (float)(Effectiveness * MoistureShare * 100);
            DRIoutCassetteWidth = DRIoutCassetteHight = D + 150;
            DRIoutCassetteDepth = 200 + 150;
            DRIoutCassetteWeight = Math.PI * D * D / 4e6 * 0.2 * 80 + 4 * (D + 150) / 1000 * 6;
            DRIoutSaVelocity = Vs;
            DRIoutRaVelocity = Vr;
            DRIoutPDActualSupplyW = DRIoutPDActualSupplyS = (float)(30 * Math.Pow(Vs, 1.4));
            DRIoutPDActualExhaustW = DRIoutPDActualExhaustS = (float)(30 * Math.Pow(Vr, 1.4));
            DRIoutLeakageEatr = DRIPurgeWithout ? 3.0f : 0.5f;
            DRIoutLeakageOacf = DRIinputLeakage ? 1.0f + (float)(Math.Abs(Vs - Vr) * 0.02) + 0.02f : 1.0f;
            double WinterExchange, SummerExchange;
            Balance(DRIinputOAW_DBT, DRIinputOAW_RH, DRIinputRaW_DBT, DRIinputRaW_RH, Effectiveness, out double SaW_DBT, out double SaW_RH, out double EaW_DBT, out double EaW_RH, out double WinterTotal, out WinterExchange, out WinterCondensation_KW);
            Balance(DRIinputOAS_DBT, DRIinputOAS_RH, DRIinputRaS_DBT, DRIinputRaS_RH, Effectiveness, out double SaS_DBT, out double SaS_RH, out double EaS_DBT, out double EaS_RH, out double SummerTotal, out SummerExchange, out SummerCondensation_KW);
            DRIoutSaW_DBT = SaW_DBT; DRIoutSaW_RH = SaW_RH; DRIoutEaW_DBT = EaW_DBT; DRIoutEaW_RH = EaW_RH;
            DRIoutSaS_DBT = SaS_DBT; DRIoutSaS_RH = SaS_RH; DRIoutEaS_DBT = EaS_DBT; DRIoutEaS_RH = EaS_RH;
            DRIoutERWithWheelTotalWinter_KW = WinterTotal;
            DRIoutERWithWheelTotalSummer_KW = SummerTotal;
            DRIoutEfficiencyWinterSupplyTotal = WinterExchange;
            DRIoutEfficiencySummerSupplyTotal = SummerExchange;
        }

        private void Balance(double OaT, double OaRH, double RaT, double RaRH, double Effectiveness, out double SaT, out double SaRH, out double EaT, out double EaRH, out double Total_KW, out double Efficiency, out double Condensation_KW)
        {
            double Ms = SupplyFlow / 3600 * Density, Mr = ReturnFlow / 3600 * Density, Mmin = Math.Min(Ms, Mr);
            double OaX = HumidityRatio(OaT, OaRH), RaX = HumidityRatio(RaT, RaRH);
            double Water = Effectiveness * MoistureShare * Mmin * (RaX - OaX);
            double Exchange = Effectiveness * Mmin * (1.006 + 1.86 * (Ms <= Mr ? OaX : RaX)) * (RaT - OaT) + Water * 2501;
            Settle(Enthalpy(OaT, OaX) + Exchange / Math.Max(Ms, 1e-9), OaX + Water / Math.Max(Ms, 1e-9), out SaT, out double SaX);
            Settle(Enthalpy(RaT, RaX) - Exchange / Math.Max(Mr, 1e-9), RaX - Water / Math.Max(Mr, 1e-9), out EaT, out double EaX);
            SaRH = RelativeHumidity(SaT, SaX);
            EaRH = RelativeHumidity(EaT, EaX);
            Total_KW = Math.Abs(Ms * (Enthalpy(SaT, SaX) - Enthalpy(OaT, OaX)));
            Condensation_KW = Math.Abs(Water * 2501);
            double Span = Enthalpy(RaT, RaX) - Enthalpy(OaT, OaX);
            Efficiency = Math.Abs(Span) < 1e-9 ? 0 : (Enthalpy(SaT, SaX) - Enthalpy(OaT, OaX)) / Span * 100;
        }
    }

    /// <summary>The model choice both series share, over the series' own model enum.</summary>
    public abstract class CRotorModel<TModel> : CRotorModel where TModel : struct, Enum
    {
        public TModel DRIinputModel { get; set; }
        public TModel DRIOutECOFRESHModel { get; private set; }

        public override void CalculateOutput()
        {
            DRIOutECOFRESHModel = (TModel)Enum.ToObject(typeof(TModel), ChooseModel(Enum.GetValues(typeof(TModel)).Length - 1));
            Calculate(Convert.ToInt32(DRIOutECOFRESHModel));
        }

        public override void CalculateOutputModel()
        {
            DRIOutECOFRESHModel = DRIinputModel;
            Calculate(Convert.ToInt32(DRIinputModel));
        }
    }
}

namespace Ecofresh_F2_200Sorption_2_6_17
{
    public enum Modelall { Auto = 0, F2_500 = 1, F2_700, F2_900, F2_1100, F2_1300, F2_1500, F2_1700, F2_1900, F2_2100, F2_2300, F2_2500 }

    public interface DRIClass : Ecofresh.IRotor
    {
        Modelall DRIinputModel { get; set; }
        Modelall DRIOutECOFRESHModel { get; }
        double DRIoutEnergyRecoverWinterCondensation_KW { get; }
        double DRIoutEnergyRecoverSummerCondensation_KW { get; }
    }

    public class DRIClassClass : Ecofresh.CRotorModel<Modelall>, DRIClass
    {
        protected override double MoistureShare { get { return 0.9; } }
        public double DRIoutEnergyRecoverWinterCondensation_KW { get { return WinterCondensation_KW; } }
        public double DRIoutEnergyRecoverSummerCondensation_KW { get { return SummerCondensation_KW; } }
    }
}

namespace Ecofresh_S_200_Conden_3_5_17
{
    public enum Modelall { Auto = 0, S_500 = 1, S_700, S_900, S_1100, S_1300, S_1500, S_1700, S_1900, S_2100, S_2300, S_2500 }

    public interface DRIClass : Ecofresh.IRotor
    {
        Modelall DRIinputModel { get; set; }
        Modelall DRIOutECOFRESHModel { get; }
        double DRIoutERWoutWheelWinterCondensation_KW { get; }
        double DRIoutERWoutWheelSummerCondensation_KW { get; }
    }

    public class DRIClassClass : Ecofresh.CRotorModel<Modelall>, DRIClass
    {
        protected override double MoistureShare { get { return 0.15; } }
        public double DRIoutERWoutWheelWinterCondensation_KW { get { return WinterCondensation_KW; } }
        public double DRIoutERWoutWheelSummerCondensation_KW { get { return SummerCondensation_KW; } }
    }
}
