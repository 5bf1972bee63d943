using Ecofresh_F2_200Sorption_2_6_17;
using Ecofresh_S_200_Conden_3_5_17;

namespace HVACCalculator.Common.Library
{
    public class CDRIRotorInput
    {
        public byte DRISerie { get; set; }
        public int DRIinputModel { get; set; }
        public bool DRIPurgeWithout { get; set; }
        public double DRIinputSupplyAir { get; set; }
        public double DRIinputReturnAir { get; set; }

        public double DRIinputMassflowSs { get; set; }
        public double DRIinputMassflowEs { get; set; }

        public double DRIinputAltitude { get; set; }

        public double DRIinputOAS_DBT { get; set; }
        public double DRIinputOAS_RH { get; set; }
        public double DRIinputOAW_DBT { get; set; }
        public double DRIinputOAW_RH { get; set; }
        public double DRIinputRaS_DBT { get; set; }
        public double DRIinputRaS_RH { get; set; }
        public double DRIinputRaW_DBT { get; set; }
        public double DRIinputRaW_RH { get; set; }
    }

    public class CDRIRotorOutput
    {
        public float DRIoutPDActualSupplyW { get; set; }
        public float DRIoutPDActualExhaustW { get; set; }

        public float DRIoutPDActualSupplyS { get; set; }
        public float DRIoutPDActualExhaustS { get; set; }

        public string DRIOutECOFRESHModel { get; set; }
        public double DRIoutCassetteWidth { get; set; }
        public double DRIoutCassetteHight { get; set; }
        public double DRIoutCassetteDepth { get; set; }
        public double DRIoutCassetteWeight { get; set; }
        public float DRIoutLeakageOacf { get; set; }
        public float DRIoutLeakageEatr { get; set; }

        public double DRIoutERWithWheelTotalWinter_KW { get; set; }
        public double DRIoutEnergyRecoverWinterCondensation_KW { get; set; }
        public double DRIoutEfficiencyWinterSupplyTotal { get; set; }
        public float DRIoutTotalEffectiveness { get; set; }
        public float DRIoutHumEffectiveness { get; set; }
        public double DRIoutSaW_DBT { get; set; }
        public double DRIoutSaW_RH { get; set; }
        public double DRIoutSaVelocity { get; set; }
        public double DRIoutEaW_DBT { get; set; }
        public double DRIoutEaW_RH { get; set; }
        public double DRIoutRaVelocity { get; set; }

        public double DRIoutERWithWheelTotalSummer_KW { get; set; }
        public double DRIoutEnergyRecoverSummerCondensation_KW { get; set; }
        public double DRIoutEfficiencySummerSupplyTotal { get; set; }
        public double DRIoutSaS_DBT { get; set; }
        public double DRIoutSaS_RH { get; set; }

        public double DRIoutEaS_DBT { get; set; }
        public double DRIoutEaS_RH { get; set; }
    }

    public static class CDRILibrary
    {
        public static void CalculateRotor(CDRIRotorInput Input, CDRIRotorOutput Output)
        {
            if (Input.DRISerie == 0)//F2
            {
                Ecofresh_F2_200Sorption_2_6_17.DRIClass ROTA = new Ecofresh_F2_200Sorption_2_6_17.DRIClassClass();

                ROTA.DRIunitSI = true;
                ROTA.DRIinputOAUnitDBTRH = true;
                ROTA.DRIinputRAUnitDBTRH = true;
                ROTA.DRIinputOAUnitDBTGR = false;
                ROTA.DRIinputRAUnitDBTGR = false;
                ROTA.DRIinputLeakage = true;
                ROTA.DRIinputMassflowCfm = (Input.DRIinputMassflowSs != 0);
                ROTA.DRIPurgeWithout = Input.DRIPurgeWithout;
                ROTA.DRIinputSupplyAir = Input.DRIinputSupplyAir;
                ROTA.DRIinputReturnAir = Input.DRIinputReturnAir;
                ROTA.DRIinputMassflowSs = (float)Input.DRIinputMassflowSs;
                ROTA.DRIinputMassflowEs = (float)Input.DRIinputMassflowEs;
                ROTA.DRIinputAltitude = Input.DRIinputAltitude;
                ROTA.DRIinputOAS_DBT = Input.DRIinputOAS_DBT;
                ROTA.DRIinputOAS_RH = Input.DRIinputOAS_RH;
                ROTA.DRIinputOAW_DBT = Input.DRIinputOAW_DBT;
                ROTA.DRIinputOAW_RH = Input.DRIinputOAW_RH;
                ROTA.DRIinputRaS_DBT = Input.DRIinputRaS_DBT;
                ROTA.DRIinputRaS_RH = Input.DRIinputRaS_RH;
                ROTA.DRIinputRaW_DBT = Input.DRIinputRaW_DBT;
                ROTA.DRIinputRaW_RH = Input.DRIinputRaW_RH;
                if (Input.DRIinputModel == 0)
                {
                    ROTA.CalculateOutput();
                }
                else
                {
                    ROTA.DRIinputModel = (Ecofresh_F2_200Sorption_2_6_17.Modelall)Input.DRIinputModel;
                    ROTA.CalculateOutputModel();
                }
                Output.DRIOutECOFRESHModel = ROTA.DRIOutECOFRESHModel.ToString();

                Output.DRIoutCassetteWidth = ROTA.DRIoutCassetteWidth;
                Output.DRIoutCassetteWidth = ROTA.DRIoutCassetteWidth;
                Output.DRIoutCassetteHight = ROTA.DRIoutCassetteHight;
                Output.DRIoutCassetteDepth = ROTA.DRIoutCassetteDepth;
                Output.DRIoutCassetteWeight = ROTA.DRIoutCassetteWeight;
                Output.DRIoutLeakageOacf = ROTA.DRIoutLeakageOacf;
                Output.DRIoutLeakageEatr = ROTA.DRIoutLeakageEatr;

                Output.DRIoutTotalEffectiveness = ROTA.DRIoutTotalEffectiveness;
                Output.DRIoutHumEffectiveness = ROTA.DRIoutHumEffectiveness;
                Output.DRIoutERWithWheelTotalWinter_KW = ROTA.DRIoutERWithWheelTotalWinter_KW;
                Output.DRIoutEnergyRecoverWinterCondensation_KW = ROTA.DRIoutEnergyRecoverWinterCondensation_KW;
                Output.DRIoutEfficiencyWinterSupplyTotal = ROTA.DRIoutEfficiencyWinterSupplyTotal;
                Output.DRIoutSaW_DBT = ROTA.DRIoutSaW_DBT;
                Output.DRIoutSaW_RH = ROTA.DRIoutSaW_RH;
                Output.DRIoutSaVelocity = ROTA.DRIoutSaVelocity;

                Output.DRIoutPDActualSupplyW = ROTA.DRIoutPDActualSupplyW;
                Output.DRIoutPDActualSupplyW = ROTA.DRIoutPDActualSupplyW;
                Output.DRIoutEaW_DBT = ROTA.DRIoutEaW_DBT;
                Output.DRIoutEaW_RH = ROTA.DRIoutEaW_RH;
                Output.DRIoutRaVelocity = ROTA.DRIoutRaVelocity;

                Output.DRIoutPDActualExhaustW = ROTA.DRIoutPDActualExhaustW;
                Output.DRIoutPDActualExhaustW = ROTA.DRIoutPDActualExhaustW;
                Output.DRIoutERWithWheelTotalSummer_KW = ROTA.DRIoutERWithWheelTotalSummer_KW;
                Output.DRIoutEnergyRecoverSummerCondensation_KW = ROTA.DRIoutEnergyRecoverSummerCondensation_KW;
                Output.DRIoutEfficiencySummerSupplyTotal = ROTA.DRIoutEfficiencySummerSupplyTotal;
                Output.DRIoutSaS_DBT = ROTA.DRIoutSaS_DBT;
                Output.DRIoutSaS_RH = ROTA.DRIoutSaS_RH;
                Output.DRIoutSaVelocity = ROTA.DRIoutSaVelocity;

                Output.DRIoutPDActualSupplyS = ROTA.DRIoutPDActualSupplyS;
                Output.DRIoutPDActualSupplyS = ROTA.DRIoutPDActualSupplyS;
                Output.DRIoutEaS_DBT = ROTA.DRIoutEaS_DBT;
                Output.DRIoutEaS_RH = ROTA.DRIoutEaS_RH;
                Output.DRIoutRaVelocity = ROTA.DRIoutRaVelocity;

                Output.DRIoutPDActualExhaustS = ROTA.DRIoutPDActualExhaustS;
                Output.DRIoutPDActualExhaustS = ROTA.DRIoutPDActualExhaustS;

            }
            else//F2S
            {
                Ecofresh_S_200_Conden_3_5_17.DRIClass ROTA =new Ecofresh_S_200_Conden_3_5_17.DRIClassClass();

                ROTA.DRIunitSI = true;
                ROTA.DRIinputOAUnitDBTRH = true;
                ROTA.DRIinputRAUnitDBTRH = true;
                ROTA.DRIinputOAUnitDBTGR = false;
                ROTA.DRIinputRAUnitDBTGR = false;
                ROTA.DRIinputLeakage = true;
                ROTA.DRIinputMassflowCfm = (Input.DRIinputMassflowSs != 0);
                ROTA.DRIPurgeWithout = Input.DRIPurgeWithout;
                ROTA.DRIinputSupplyAir = Input.DRIinputSupplyAir;
                ROTA.DRIinputReturnAir = Input.DRIinputReturnAir;
                ROTA.DRIinputMassflowSs = (float)Input.DRIinputMassflowSs;
                ROTA.DRIinputMassflowEs = (float)Input.DRIinputMassflowEs;
                ROTA.DRIinputAltitude = Input.DRIinputAltitude;
                ROTA.DRIinputOAS_DBT = Input.DRIinputOAS_DBT;
                ROTA.DRIinputOAS_RH = Input.DRIinputOAS_RH;
                ROTA.DRIinputOAW_DBT = Input.DRIinputOAW_DBT;
                ROTA.DRIinputOAW_RH = Input.DRIinputOAW_RH;
                ROTA.DRIinputRaS_DBT = Input.DRIinputRaS_DBT;
                ROTA.DRIinputRaS_RH = Input.DRIinputRaS_RH;
                ROTA.DRIinputRaW_DBT = Input.DRIinputRaW_DBT;
                ROTA.DRIinputRaW_RH = Input.DRIinputRaW_RH;
                if (Input.DRIinputModel == 0)
                {
                    ROTA.CalculateOutput();
                }
                else
                {
                    ROTA.DRIinputModel = (Ecofresh_S_200_Conden_3_5_17.Modelall)Input.DRIinputModel;
                    ROTA.CalculateOutputModel();
                }
                Output.DRIOutECOFRESHModel = ROTA.DRIOutECOFRESHModel.ToString();

                Output.DRIoutCassetteWidth = ROTA.DRIoutCassetteWidth;
                Output.DRIoutCassetteWidth = ROTA.DRIoutCassetteWidth;
                Output.DRIoutCassetteHight = ROTA.DRIoutCassetteHight;
                Output.DRIoutCassetteDepth = ROTA.DRIoutCassetteDepth;
                Output.DRIoutCassetteWeight = ROTA.DRIoutCassetteWeight;
                Output.DRIoutLeakageOacf = ROTA.DRIoutLeakageOacf;
                Output.DRIoutLeakageEatr = ROTA.DRIoutLeakageEatr;

                Output.DRIoutTotalEffectiveness = ROTA.DRIoutTotalEffectiveness;
                Output.DRIoutHumEffectiveness = ROTA.DRIoutHumEffectiveness;
                Output.DRIoutERWithWheelTotalWinter_KW = ROTA.DRIoutERWithWheelTotalWinter_KW;
                Output.DRIoutEnergyRecoverWinterCondensation_KW = ROTA.DRIoutERWoutWheelWinterCondensation_KW;
                Output.DRIoutEfficiencyWinterSupplyTotal = ROTA.DRIoutEfficiencyWinterSupplyTotal;
                Output.DRIoutSaW_DBT = ROTA.DRIoutSaW_DBT;
                Output.DRIoutSaW_RH = ROTA.DRIoutSaW_RH;
                Output.DRIoutSaVelocity = ROTA.DRIoutSaVelocity;

                Output.DRIoutPDActualSupplyW = ROTA.DRIoutPDActualSupplyW;
                Output.DRIoutPDActualSupplyW = ROTA.DRIoutPDActualSupplyW;
                Output.DRIoutEaW_DBT = ROTA.DRIoutEaW_DBT;
                Output.DRIoutEaW_RH = ROTA.DRIoutEaW_RH;
                Output.DRIoutRaVelocity = ROTA.DRIoutRaVelocity;

                Output.DRIoutPDActualExhaustW = ROTA.DRIoutPDActualExhaustW;
                Output.DRIoutPDActualExhaustW = ROTA.DRIoutPDActualExhaustW;
                Output.DRIoutERWithWheelTotalSummer_KW = ROTA.DRIoutERWithWheelTotalSummer_KW;
                Output.DRIoutEnergyRecoverSummerCondensation_KW = ROTA.DRIoutERWoutWheelSummerCondensation_KW;
                Output.DRIoutEfficiencySummerSupplyTotal = ROTA.DRIoutEfficiencySummerSupplyTotal;
                Output.DRIoutSaS_DBT = ROTA.DRIoutSaS_DBT;
                Output.DRIoutSaS_RH = ROTA.DRIoutSaS_RH;
                Output.DRIoutSaVelocity = ROTA.DRIoutSaVelocity;

                Output.DRIoutPDActualSupplyS = ROTA.DRIoutPDActualSupplyS;
                Output.DRIoutPDActualSupplyS = ROTA.DRIoutPDActualSupplyS;
                Output.DRIoutEaS_DBT = ROTA.DRIoutEaS_DBT;
                Output.DRIoutEaS_RH = ROTA.DRIoutEaS_RH;
                Output.DRIoutRaVelocity = ROTA.DRIoutRaVelocity;

                Output.DRIoutPDActualExhaustS = ROTA.DRIoutPDActualExhaustS;
                Output.DRIoutPDActualExhaustS = ROTA.DRIoutPDActualExhaustS;
            }
        }
    }
}
