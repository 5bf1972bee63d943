/*
 * Wraps one lazily created DBMDLL.Coil. Calculate passes the raw input array to its ClCoil method,
 * copies the coil's result properties into a CDBMOutput and returns ClCoil's integer result
 * unchanged. The coil sits in a static field, so every caller works on the same object, and its
 * properties after a call reflect the latest ClCoil run.
 */
using DBMDLL;

namespace HVACCalculator.Common.Library
{
    /// <summary>
    /// Plain result holder that Calculate fills field by field from the coil after each run.
    /// </summary>
    public class CDBMOutput
    {
        public double[] vRis { get; set; }
        public string CoilDesc { get; set; }
        public string CollInput { get; set; }
        public string CollOutput { get; set; }
        public string CoilDescExhaust { get; set; }
        public string CollInputExhaust { get; set; }
        public string CollOutputExhaust { get; set; }
        public double Capacity { get; set; }
        public double CoilPrice { get; set; }
        public double CoilWeight { get; set; }
        public double CoilVolume { get; set; }
        public double AirOutTemperature { get; set; }
        public double AirOutHumidity { get; set; }
        public double AirPressureDrop { get; set; }
        public double AirVelocity { get; set; }
        public double LiquidOutTemperature { get; set; }
        public double LiquidVolume { get; set; }
        public double LiquidPressureDrop { get; set; }
        public double LiquidVelocity { get; set; }
        public double LiquidWeight { get; set; }
        public double OverallWidth { get; set; }
        public double OverallHeight { get; set; }
        public double OverallLength { get; set; }
    }

    public static class CDBMLibrary
    {
        #region Properties

        /// <summary>
        /// Backing field for Coil. It stays null until the first read of Coil creates the instance,
        /// which is then reused for every later call.
        /// </summary>
        static DBMDLL.Coil FCoil;
        public static DBMDLL.Coil Coil
        {
            get
            {
                if (FCoil == null)
                {
                    FCoil = new DBMDLL.Coil();
                }
                return FCoil;
            }
        }

        #endregion


        #region Methods

        /// <summary>
        /// Output must already be a non-null object, since its properties are assigned directly;
        /// neither ref parameter is reassigned here. The copies run whatever integer ClCoil
        /// returns, and the caller gets that integer back unchanged.
        /// </summary>
        public static int Calculate(ref double[] Input, ref CDBMOutput Output)
        {
            // ClCoil runs first, so every property read below comes from this run on the shared
            // coil.
            int Result = Coil.ClCoil(Input);
            Output.vRis = Coil.vRis;
            Output.CoilDesc = Coil.CoilDesc;
            Output.CollInput = Coil.CollInput;
            Output.CollOutput = Coil.CollOutput;
            Output.CoilDescExhaust = Coil.CoilDescExhaust;
            Output.CollInputExhaust = Coil.CollInputExhaust;
            Output.CollOutputExhaust = Coil.CollOutputExhaust;
            Output.Capacity = Coil.Capacity;
            Output.CoilPrice = Coil.CoilPrice;
            Output.CoilWeight = Coil.CoilWeight;
            Output.CoilVolume = Coil.CoilVolume;
            Output.AirOutTemperature = Coil.AirOutTemperature;
            Output.AirOutHumidity = Coil.AirOutHumidity;
            Output.AirPressureDrop = Coil.AirPressureDrop;
            Output.AirVelocity = Coil.AirVelocity;
            Output.LiquidOutTemperature = Coil.LiquidOutTemperature;
            Output.LiquidVolume = Coil.LiquidVolume;
            Output.LiquidPressureDrop = Coil.LiquidPressureDrop;
            Output.LiquidVelocity = Coil.LiquidVelocity;
            Output.LiquidWeight = Coil.LiquidWeight;
            Output.OverallWidth = Coil.OverallWidth;
            Output.OverallHeight = Coil.OverallHeight;
            Output.OverallLength = Coil.OverallLength;
            return Result;
        }

        #endregion
    }

}
