/*
 * Runs a rotor calculation through one of two external rotor components, chosen by
 * CDRIRotorInput.DRISerie, and copies its results into CDRIRotorOutput. Each call creates a fresh
 * component, sets the same fixed unit and leakage flags and copies every input value. It then runs
 * CalculateOutput, or CalculateOutputModel when a model number is given. The two branches match
 * except for the component type and the source names of the two condensation recovery results, so
 * a change to one branch has to be mirrored in the other to keep both series' outputs in step.
 */
using Ecofresh_F2_200Sorption_2_6_17;
using Ecofresh_S_200_Conden_3_5_17;

namespace HVACCalculator.Common.Library
{
    /// <summary>
    /// Request values for CalculateRotor. Each property is copied to the component property of the
    /// same name, with the two mass-flow values narrowed to float.
    /// </summary>
    public class CDRIRotorInput
    {
        /// <summary>
        /// 0 selects the Ecofresh_F2_200Sorption_2_6_17 component; every other value selects
        /// Ecofresh_S_200_Conden_3_5_17.
        /// </summary>
        public byte DRISerie { get; set; }
        /// <summary>
        /// 0 runs CalculateOutput without setting a model. Any other value is cast straight to the
        /// chosen component's Modelall enum, so it must follow that enum's numbering for the
        /// selected series.
        /// </summary>
        public int DRIinputModel { get; set; }
        public bool DRIPurgeWithout { get; set; }
        public double DRIinputSupplyAir { get; set; }
        public double DRIinputReturnAir { get; set; }

        /// <summary>
        /// A nonzero DRIinputMassflowSs also turns on the component's DRIinputMassflowCfm flag;
        /// zero leaves it off.
        /// </summary>
        public double DRIinputMassflowSs { get; set; }
        public double DRIinputMassflowEs { get; set; }

        public double DRIinputAltitude { get; set; }

        /// <summary>
        /// The _DBT/_RH pairs are passed as given; the component is told to read both air streams
        /// in its DBT/RH form, with the DBT/GR form switched off.
        /// </summary>
        public double DRIinputOAS_DBT { get; set; }
        public double DRIinputOAS_RH { get; set; }
        public double DRIinputOAW_DBT { get; set; }
        public double DRIinputOAW_RH { get; set; }
        public double DRIinputRaS_DBT { get; set; }
        public double DRIinputRaS_RH { get; set; }
        public double DRIinputRaW_DBT { get; set; }
        public double DRIinputRaW_RH { get; set; }
    }

    /// <summary>
    /// Result holder filled by CalculateRotor; the same properties are filled whichever series ran.
    /// </summary>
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
        /// <summary>
        /// Output must be non-null, and every listed property on it is overwritten. No component is
        /// reused between calls, so settings from one rotor calculation cannot carry into the next.
        /// </summary>
        public static void CalculateRotor(CDRIRotorInput Input, CDRIRotorOutput Output)
        {
            if (Input.DRISerie == 0)//F2
            {
                // F2 branch: a new component object that lives only for this call.
                Ecofresh_F2_200Sorption_2_6_17.DRIClass Rotor = new Ecofresh_F2_200Sorption_2_6_17.DRIClassClass();

                // These six flags are fixed for every request: SI units, DBT/RH input for both air
                // streams with the DBT/GR forms off, and leakage included.
                Rotor.DRIunitSI = true;
                Rotor.DRIinputOAUnitDBTRH = true;
                Rotor.DRIinputRAUnitDBTRH = true;
                Rotor.DRIinputOAUnitDBTGR = false;
                Rotor.DRIinputRAUnitDBTGR = false;
                Rotor.DRIinputLeakage = true;
                // Derived flag: a DRIinputMassflowSs of 0 gives false, while 1.5 gives true;
                // DRIinputMassflowEs does not affect it.
                Rotor.DRIinputMassflowCfm = (Input.DRIinputMassflowSs != 0);
                Rotor.DRIPurgeWithout = Input.DRIPurgeWithout;
                Rotor.DRIinputSupplyAir = Input.DRIinputSupplyAir;
                Rotor.DRIinputReturnAir = Input.DRIinputReturnAir;
                // Both mass flows are narrowed from double to float, which keeps about seven
                // significant digits.
                Rotor.DRIinputMassflowSs = (float)Input.DRIinputMassflowSs;
                Rotor.DRIinputMassflowEs = (float)Input.DRIinputMassflowEs;
                Rotor.DRIinputAltitude = Input.DRIinputAltitude;
                Rotor.DRIinputOAS_DBT = Input.DRIinputOAS_DBT;
                Rotor.DRIinputOAS_RH = Input.DRIinputOAS_RH;
                Rotor.DRIinputOAW_DBT = Input.DRIinputOAW_DBT;
                Rotor.DRIinputOAW_RH = Input.DRIinputOAW_RH;
                Rotor.DRIinputRaS_DBT = Input.DRIinputRaS_DBT;
                Rotor.DRIinputRaS_RH = Input.DRIinputRaS_RH;
                Rotor.DRIinputRaW_DBT = Input.DRIinputRaW_DBT;
                Rotor.DRIinputRaW_RH = Input.DRIinputRaW_RH;
                // Model 0 takes the path without a model. For example, 3 sets DRIinputModel to
                // (Modelall)3 and then calls CalculateOutputModel, so the model is in place before
                // that call.
                if (Input.DRIinputModel == 0)
                {
                    Rotor.CalculateOutput();
                }
                else
                {
                    Rotor.DRIinputModel = (Ecofresh_F2_200Sorption_2_6_17.Modelall)Input.DRIinputModel;
                    Rotor.CalculateOutputModel();
                }
                // The model result is turned into text with ToString, so the output field holds
                // that text rather than the component's own value.
                Output.DRIOutECOFRESHModel = Rotor.DRIOutECOFRESHModel.ToString();

                // All copies happen after the calculation call, so they read the values it
                // produced.
                Output.DRIoutCassetteWidth = Rotor.DRIoutCassetteWidth;
                Output.DRIoutCassetteHight = Rotor.DRIoutCassetteHight;
                Output.DRIoutCassetteDepth = Rotor.DRIoutCassetteDepth;
                Output.DRIoutCassetteWeight = Rotor.DRIoutCassetteWeight;
                Output.DRIoutLeakageOacf = Rotor.DRIoutLeakageOacf;
                Output.DRIoutLeakageEatr = Rotor.DRIoutLeakageEatr;

                Output.DRIoutTotalEffectiveness = Rotor.DRIoutTotalEffectiveness;
                Output.DRIoutHumEffectiveness = Rotor.DRIoutHumEffectiveness;
                Output.DRIoutERWithWheelTotalWinter_KW = Rotor.DRIoutERWithWheelTotalWinter_KW;
                Output.DRIoutEnergyRecoverWinterCondensation_KW = Rotor.DRIoutEnergyRecoverWinterCondensation_KW;
                Output.DRIoutEfficiencyWinterSupplyTotal = Rotor.DRIoutEfficiencyWinterSupplyTotal;
                Output.DRIoutSaW_DBT = Rotor.DRIoutSaW_DBT;
                Output.DRIoutSaW_RH = Rotor.DRIoutSaW_RH;
                Output.DRIoutSaVelocity = Rotor.DRIoutSaVelocity;

                Output.DRIoutPDActualSupplyW = Rotor.DRIoutPDActualSupplyW;
                Output.DRIoutEaW_DBT = Rotor.DRIoutEaW_DBT;
                Output.DRIoutEaW_RH = Rotor.DRIoutEaW_RH;
                Output.DRIoutRaVelocity = Rotor.DRIoutRaVelocity;

                Output.DRIoutPDActualExhaustW = Rotor.DRIoutPDActualExhaustW;
                Output.DRIoutERWithWheelTotalSummer_KW = Rotor.DRIoutERWithWheelTotalSummer_KW;
                Output.DRIoutEnergyRecoverSummerCondensation_KW = Rotor.DRIoutEnergyRecoverSummerCondensation_KW;
                Output.DRIoutEfficiencySummerSupplyTotal = Rotor.DRIoutEfficiencySummerSupplyTotal;
                Output.DRIoutSaS_DBT = Rotor.DRIoutSaS_DBT;
                Output.DRIoutSaS_RH = Rotor.DRIoutSaS_RH;

                Output.DRIoutPDActualSupplyS = Rotor.DRIoutPDActualSupplyS;
                Output.DRIoutEaS_DBT = Rotor.DRIoutEaS_DBT;
                Output.DRIoutEaS_RH = Rotor.DRIoutEaS_RH;

                Output.DRIoutPDActualExhaustS = Rotor.DRIoutPDActualExhaustS;

            }
            else//F2S
            {
                // F2S branch: the same sequence as the F2 branch, run against the other component.
                Ecofresh_S_200_Conden_3_5_17.DRIClass Rotor = new Ecofresh_S_200_Conden_3_5_17.DRIClassClass();

                Rotor.DRIunitSI = true;
                Rotor.DRIinputOAUnitDBTRH = true;
                Rotor.DRIinputRAUnitDBTRH = true;
                Rotor.DRIinputOAUnitDBTGR = false;
                Rotor.DRIinputRAUnitDBTGR = false;
                Rotor.DRIinputLeakage = true;
                // Same derivation as in the F2 branch: a nonzero DRIinputMassflowSs turns the flag
                // on.
                Rotor.DRIinputMassflowCfm = (Input.DRIinputMassflowSs != 0);
                Rotor.DRIPurgeWithout = Input.DRIPurgeWithout;
                Rotor.DRIinputSupplyAir = Input.DRIinputSupplyAir;
                Rotor.DRIinputReturnAir = Input.DRIinputReturnAir;
                Rotor.DRIinputMassflowSs = (float)Input.DRIinputMassflowSs;
                Rotor.DRIinputMassflowEs = (float)Input.DRIinputMassflowEs;
                Rotor.DRIinputAltitude = Input.DRIinputAltitude;
                Rotor.DRIinputOAS_DBT = Input.DRIinputOAS_DBT;
                Rotor.DRIinputOAS_RH = Input.DRIinputOAS_RH;
                Rotor.DRIinputOAW_DBT = Input.DRIinputOAW_DBT;
                Rotor.DRIinputOAW_RH = Input.DRIinputOAW_RH;
                Rotor.DRIinputRaS_DBT = Input.DRIinputRaS_DBT;
                Rotor.DRIinputRaS_RH = Input.DRIinputRaS_RH;
                Rotor.DRIinputRaW_DBT = Input.DRIinputRaW_DBT;
                Rotor.DRIinputRaW_RH = Input.DRIinputRaW_RH;
                if (Input.DRIinputModel == 0)
                {
                    Rotor.CalculateOutput();
                }
                else
                {
                    // Cast to this component's own Modelall enum, which is a separate type from
                    // the F2 one.
                    Rotor.DRIinputModel = (Ecofresh_S_200_Conden_3_5_17.Modelall)Input.DRIinputModel;
                    Rotor.CalculateOutputModel();
                }
                Output.DRIOutECOFRESHModel = Rotor.DRIOutECOFRESHModel.ToString();

                Output.DRIoutCassetteWidth = Rotor.DRIoutCassetteWidth;
                Output.DRIoutCassetteHight = Rotor.DRIoutCassetteHight;
                Output.DRIoutCassetteDepth = Rotor.DRIoutCassetteDepth;
                Output.DRIoutCassetteWeight = Rotor.DRIoutCassetteWeight;
                Output.DRIoutLeakageOacf = Rotor.DRIoutLeakageOacf;
                Output.DRIoutLeakageEatr = Rotor.DRIoutLeakageEatr;

                Output.DRIoutTotalEffectiveness = Rotor.DRIoutTotalEffectiveness;
                Output.DRIoutHumEffectiveness = Rotor.DRIoutHumEffectiveness;
                Output.DRIoutERWithWheelTotalWinter_KW = Rotor.DRIoutERWithWheelTotalWinter_KW;
                // This component exposes the winter condensation recovery as
                // DRIoutERWoutWheelWinterCondensation_KW. It is stored in the same output property
                // the F2 branch fills, so callers read one name for both series.
                Output.DRIoutEnergyRecoverWinterCondensation_KW = Rotor.DRIoutERWoutWheelWinterCondensation_KW;
                Output.DRIoutEfficiencyWinterSupplyTotal = Rotor.DRIoutEfficiencyWinterSupplyTotal;
                Output.DRIoutSaW_DBT = Rotor.DRIoutSaW_DBT;
                Output.DRIoutSaW_RH = Rotor.DRIoutSaW_RH;
                Output.DRIoutSaVelocity = Rotor.DRIoutSaVelocity;

                Output.DRIoutPDActualSupplyW = Rotor.DRIoutPDActualSupplyW;
                Output.DRIoutEaW_DBT = Rotor.DRIoutEaW_DBT;
                Output.DRIoutEaW_RH = Rotor.DRIoutEaW_RH;
                Output.DRIoutRaVelocity = Rotor.DRIoutRaVelocity;

                Output.DRIoutPDActualExhaustW = Rotor.DRIoutPDActualExhaustW;
                Output.DRIoutERWithWheelTotalSummer_KW = Rotor.DRIoutERWithWheelTotalSummer_KW;
                // Summer counterpart of the mapping above: DRIoutERWoutWheelSummerCondensation_KW
                // fills DRIoutEnergyRecoverSummerCondensation_KW.
                Output.DRIoutEnergyRecoverSummerCondensation_KW = Rotor.DRIoutERWoutWheelSummerCondensation_KW;
                Output.DRIoutEfficiencySummerSupplyTotal = Rotor.DRIoutEfficiencySummerSupplyTotal;
                Output.DRIoutSaS_DBT = Rotor.DRIoutSaS_DBT;
                Output.DRIoutSaS_RH = Rotor.DRIoutSaS_RH;

                Output.DRIoutPDActualSupplyS = Rotor.DRIoutPDActualSupplyS;
                Output.DRIoutEaS_DBT = Rotor.DRIoutEaS_DBT;
                Output.DRIoutEaS_RH = Rotor.DRIoutEaS_RH;

                Output.DRIoutPDActualExhaustS = Rotor.DRIoutPDActualExhaustS;
            }
        }
    }
}
