namespace HVACCalculator.Common.Library { 
   using System;
   using System.Windows.Forms;
   using System.Diagnostics;

   public class CRecuperatorRotorInput
   {
      public CRecuperatorRotorInput()
      {
      }

      public Boolean OldLibrary { get; set; } 
      /// <summary>
      /// Default nix
      /// </summary>
      public String Password { get; set; } 
      /// <summary>
      /// 0 = l/s, 1 = kg/s
      /// </summary>
      public Byte AirFlowType { get; set; } 
      /// <summary>
      /// 0 = Selection Process 
      /// 1 = Verify Process
      /// </summary>
      public Int32 SelectionOrVerifyProcess { get; set; }
      /// <summary>
      /// 0 = Unit
      /// 1 = Overall
      /// </summary>
      public Int32 CalculationMode { get; set; }
      /// <summary>
      /// TypeOfRequiredEfficiency 1=Sensible 2=Total
      /// </summary>
      public Int32 TypeOfRequiredEfficiency { get; set; }
      /// <summary>
      /// Number Of Parallel Units
      /// </summary>
      public Int32 NumberOfParallelUnits { get; set; }
      /// <summary>
      /// 0 = Vertical with Motor Above
      /// 1 = Vertical with Motor Below
      /// 2 =  Horizontal
      /// </summary>
      public Int32 InstallationAndMotorPosition { get; set; } 
      public Double AmbientPressure { get; set; }
      public Double Altitude { get; set; }
      /// <summary>
      /// Model (E, W, R, D, Y, X)
      /// </summary>
      public Int32 Model { get; set; } 
      public Int32 RotorMaterialCode { get; set; }
      public double Rpm { get; set; }
      /// <summary>
      /// Max Allowed Pressure Drop
      /// </summary>
      public Double MaxAllowedPressureDrop { get; set; } 
      /// <summary>
      /// Min Requested Efficiency (100% -> 100 no -> 0)
      /// </summary>
      public Double MinRequestedEfficiency { get; set; } 
      /// <summary>
      /// Wellheight Code (0 = Standard)
      /// </summary>
      public Int32 WellheightCode { get; set; } 
      public Int32 CasingCode { get; set; }
      public Int32 CasingMaterial { get; set; }
      public Int32 DriveOptions { get; set; }
      public Int32 DriveBelt { get; set; }
      public Boolean MCWiredDrive { get; set; }
      public Boolean SectorizedRotor { get; set; }
      public Boolean CasingWithLateralPannels { get; set; }
      public Boolean CasingWithSpecialDimensions { get; set; }
      public Boolean Motor_SpeedControllerCableOption { get; set; }
      public Double WinterSupplyAirVolume { get; set; }
      public Double WinterExhaustAirVolume { get; set; }
      public Double WinterSupplyInletAirTemp { get; set; }
      public Double WinterSupplyInletAirRelativeHumidity { get; set; }
      public Double WinterExhaustInletAirTemp { get; set; }
      public Double WinterExhaustInletAirRelativeHumidity { get; set; }
      public Double SummerSupplyAirVolume { get; set; }
      public Double SummerExhaustAirVolume { get; set; }
      public Double SummerSupplyInletAirTemp { get; set; }
      public Double SummerSupplyInletAirRelativeHumidity { get; set; }
      public Double SummerExhaustInletAirTemp { get; set; }
      public Double SummerExhaustInletAirRelativeHumidity { get; set; }
   }
}
