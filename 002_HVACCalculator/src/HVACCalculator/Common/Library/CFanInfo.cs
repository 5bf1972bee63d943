using System;
using Framework.Utils;
using Framework.Win.Forms;
using Framework.Text;
using Framework.Collections;
using Framework.Drawing;

namespace HVACCalculator.Common.Library
{
    public class CFanInfo
    {
        public CFanTrademark Trademark { get; set; }
        public CFanType FanType { get; set; }
        public String FanName { get; set; }
        public CMotorStatus MotorStatus { get; set; }
        public CMotorType MotorType { get; set; }
        public Boolean SparkProof { get; set; }
        public Boolean EpoxyCoated { get; set; }
        public CFanFrameType FrameType { get; set; }
        public Double Width { get; set; }
        public Double Height { get; set; }
        public Double Length { get; set; }
        public Double Diameter { get; set; }
        public Double ShaftDiameter { get; set; }
        public Double OutletWidth { get; set; }
        public Double OutletHeight { get; set; }
        public Double Weight { get; set; }
        public Double Price { get; set; }
        public Int32 CurrencyID { get; set; }
        public String Info { get; set; }

        public CFanInfo()
        {
            
        }

        public CFanInfo(CFanTrademark Trademark, 
            CFanType FanType, 
            String FanName,
            CMotorStatus MotorStatus = CMotorStatus.Separate,
            CMotorType MotorType = CMotorType.AC,
            Boolean SparkProof = false,
            Boolean EpoxyCoated = false,
            CFanFrameType FrameType = CFanFrameType.SingleFrame,
            Double Width = 0D,
            Double Height = 0D,
            Double Length = 0D,
            Double Diameter = 0D,
            Double ShaftDiameter = 0D,
            Double OutletWidth = 0D,
            Double OutletHeight = 0D,
            Double Weight = 0D,
            Double Price = 0D,
            Int32 CurrencyID = 0,
            String Info = null) : this()
        {
            this.Trademark = Trademark;
            this.FanType = FanType;
            this.FanName = FanName;
            this.MotorStatus = MotorStatus;
            this.MotorType = MotorType;
            this.SparkProof = SparkProof;
            this.EpoxyCoated = EpoxyCoated;
            this.FrameType = FrameType;
            this.Width = Width;
            this.Height = Height;
            this.Length = Length;
            this.Diameter = Diameter;
            this.ShaftDiameter = ShaftDiameter;
            this.OutletWidth = OutletWidth;
            this.OutletHeight = OutletHeight;
            this.Weight = Weight;
            this.Price = Price;
            this.CurrencyID = CurrencyID;
            this.Info = Info;
        }

        public String GetInfoAsString()
        {
            return Trademark.ToString() + "\t" +
                FanType.ToString() + "\t" +
                FanName + "\t" +
                MotorStatus.ToString() + "\t" +
                MotorType.ToString() + "\t" +
                SparkProof.ToString() + "\t" +
                EpoxyCoated.ToString() + "\t" +
                FrameType.ToString() + "\t" +
                Width.ToString() + "\t" +
                Height.ToString() + "\t" +
                Length.ToString() + "\t" +
                Diameter.ToString() + "\t" +
                ShaftDiameter.ToString() + "\t" +
                OutletWidth.ToString() + "\t" +
                OutletHeight.ToString() + "\t" +
                Weight.ToString() + "\t" +
                Price.ToString() + "\t" +
                CurrencyID.ToString() + "\t" +
                Info + Environment.NewLine;
        }

        public override String ToString()
        {
            return base.ToString() + "-" + "Trademark = " + Trademark.ToString() + ", " +
                "FanType = " + FanType.ToString() + ", " +
                "FanName = " + FanName + ", " +
                "MotorStatus = " + MotorStatus.ToString() + ", " +
                "MotorType = " + MotorType.ToString() + ", " +
                "SparkProof = " + SparkProof.ToString() + ", " +
                "EpoxyCoated = " + EpoxyCoated.ToString() + ", " +
                "FrameType = " + FrameType.ToString() + ", " +
                "Width = " + Width.ToString() + ", " +
                "Height = " + Height.ToString() + ", " +
                "Length = " + Length.ToString() + ", " +
                "Diameter = " + Diameter.ToString() + ", " +
                "ShaftDiameter = " + ShaftDiameter.ToString() + ", " +
                "OutletWidth = " + OutletWidth.ToString() + ", " +
                "OutletHeight = " + OutletHeight.ToString() + ", " +
                "Weight = " + Weight.ToString() + ", " +
                "Price = " + Price.ToString() + ", " +
                "CurrencyID = " + CurrencyID.ToString() + ", " +
                "Info = " + Info;
        }
    }
}
