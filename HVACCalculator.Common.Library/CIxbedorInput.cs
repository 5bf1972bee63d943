/*
 * Carries the parameters of one fan calculation as public fields; CIxbedorLibrary writes an
 * instance to an XML file for the helper process, and its Calculate method reads the fields back
 * out.
 */
namespace HVACCalculator.Common.Library
{
    public class CIxbedorInput
    {
        public CFanType FanType;

        public string FanName;

        public double AirFlow;

        public double PressureDrop;

        public double AirDensity;

        public double MotorPowerCorrection;

        public bool FirstTime;

        public string ChartFileName;

        public int ChartWidth;

        public int ChartHeight;

        public CIxbedorInput()
        {

        }

        /// <summary>
        /// Copies each argument into the field of the same name with no checks, so null names and
        /// zero sizes pass through.
        /// </summary>
        public CIxbedorInput(CFanType FanType, string FanName, double AirFlow, double PressureDrop, double AirDensity, double MotorPowerCorrection, bool FirstTime, string ChartFileName, int ChartWidth, int ChartHeight)
            : this() 
        {
            this.FanType = FanType;
            this.FanName = FanName;
            this.AirFlow = AirFlow;
            this.PressureDrop = PressureDrop;
            this.AirDensity = AirDensity;
            this.MotorPowerCorrection = MotorPowerCorrection;
            this.FirstTime = FirstTime;
            this.ChartFileName = ChartFileName;
            this.ChartWidth = ChartWidth;
            this.ChartHeight = ChartHeight;
        }
    }
}
