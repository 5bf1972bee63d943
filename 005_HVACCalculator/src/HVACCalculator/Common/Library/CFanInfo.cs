using System;

namespace HVACCalculator.Common.Library
{
    public class CFanInfo
    {
        public CFanTrademark Trademark { get; set; }

        public CFanType FanType { get; set; }

        public string FanName { get; set; }

        public CMotorStatus MotorStatus { get; set; }

        public CMotorType MotorType { get; set; }

        public Boolean SparkProof { get; set; }

        public Boolean EpoxyCoated { get; set; }

        public CFanFrameType FrameType { get; set; }

        public Double Width { get; set; }

        public double Height { get; set; }

        public double Length { get; set; }

        public double Diameter { get; set; }

        public double ShaftDiameter { get; set; }

        public double OutletWidth { get; set; }

        public double OutletHeight { get; set; }

        public double Weight { get; set; }

        public double Price { get; set; }

        public int CurrencyID { get; set; }

        public string Info { get; set; }

        public CFanInfo()
        {
        }

        public CFanInfo(CFanTrademark Trademark, CFanType FanType, string FanName
            , CMotorStatus MotorStatus = CMotorStatus.Separate, CMotorType MotorType = CMotorType.AC
            , bool SparkProof = false, bool EpoxyCoated = false
            , CFanFrameType FrameType = CFanFrameType.SingleFrame
            , double Width = 0, double Height = 0, double Length = 0
            , double Diameter = 0, double ShaftDiameter = 0
            , double OutletWidth = 0, double OutletHeight = 0
            , double Weight = 0, double Price = 0, int CurrencyID = 0
            , string Info = null
            )
            : this()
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

        public string GetInfoAsString()
        {
            return Trademark.ToString() + "\t" + FanType.ToString()
                + "\t" + FanName + "\t" + MotorStatus.ToString() + "\t" + MotorType.ToString()
                + "\t" + SparkProof.ToString() + "\t" + EpoxyCoated.ToString() + "\t" + FrameType.ToString()
                + "\t" + Width.ToString() + "\t" + Height.ToString() + "\t" + Length.ToString()
                + "\t" + Diameter.ToString() + "\t" + ShaftDiameter.ToString()
                + "\t" + OutletWidth.ToString() + "\t" + OutletHeight.ToString() + "\t" + Weight.ToString()
                + "\t" + Price.ToString() + "\t" + CurrencyID.ToString() + "\t" + Info
                + Environment.NewLine;
        }

        public override string ToString()
        {
            return base.ToString() + "-Trademark = " + Trademark.ToString() + ", FanType = " + FanType.ToString()
                + ", FanName = " + FanName + ", MotorStatus = " + MotorStatus.ToString() + ", MotorType = " + MotorType.ToString()
                + ", SparkProof = " + SparkProof.ToString() + ", EpoxyCoated = " + EpoxyCoated.ToString() + ", FrameType = " + FrameType.ToString()
                + ", Width = " + Width.ToString() + ", Height = " + Height.ToString() + ", Length = " + Length.ToString()
                + ", Diameter = " + Diameter.ToString() + ", ShaftDiameter = " + ShaftDiameter.ToString()
                + ", OutletWidth = " + OutletWidth.ToString() + ", OutletHeight = " + OutletHeight.ToString() + ", Weight = " + Weight.ToString()
                + ", Price = " + Price.ToString() + ", CurrencyID = " + CurrencyID.ToString() + ", Info = " + Info;
        }
    }
}
