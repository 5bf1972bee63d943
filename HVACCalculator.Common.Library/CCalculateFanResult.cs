/*
 * Holds the outcome of one fan calculation: the standards and calculation outputs, motor and
 * supply data, and a warning flag with its explanation.
 */
namespace HVACCalculator.Common.Library
{
    public class CCalculateFanResult
    {
        public string FanName;
        public CGetStandardsFanAloneOutput StandardsOutput;
        public CGetCalculationFanAloneOutput CalculationOutput;
        public double StaticEfficiency;
        public int MotorRpm;
        public int MotorRealRpm;
        public double MotorFrequency;
        public int Phase;
        public int Voltage;
        public int Voltage2;
        public int Frequency;
        public bool Warned;
        public string Explanation;
        public override string ToString()
        {
            // With no FanName, only the base type name is returned.
            return base.ToString() + (!string.IsNullOrEmpty(FanName) ? " - " + FanName : null);
        }
        public bool IsValid()
        {
            // The result is valid only when the standards Result and the calculation ErrorCode are
            // both zero.
            return StandardsOutput.Result == 0 && CalculationOutput.ErrorCode == 0;
        }
    }
}
