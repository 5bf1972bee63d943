/*
 * Plain data records for exchanger geometry: each constructor copies its arguments, unchecked,
 * into settable auto-properties of the same names, and nothing here derives further values.
 */
using Framework.Serialization;
using Framework.Utils;
using System;

namespace HVACCalculator.Common.Library
{
    public class CKlingenburgPlateInfo
    {
        public CKlingenburgPlateInfo(Double EdgeLength, Double[] PlateDistances)
        {
            this.EdgeLength = EdgeLength;
            // Stores the caller's array reference, not a copy, so later edits to that array show
            // through PlateDistances.
            this.PlateDistances = PlateDistances;
        }

        public Double EdgeLength { get; set; }

        public Double[] PlateDistances { get; set; }
    }

    public class CKlingenburgCounterflowInfo
    {
        /// <summary>
        /// Five Double parameters come in a row, so swapping Length, Height or the edge lengths at
        /// a call site still compiles; match the order by name.
        /// </summary>
        public CKlingenburgCounterflowInfo(Byte Type, Int32 Model, String Name, Double Length, Double Height, Double EdgeLength, Double HorizontalEdgeLength, Double VerticalEdgeLength)
        {
            this.Type = Type;
            this.Model = Model;
            this.Name = Name;
            this.Length = Length;
            this.Height = Height;
            this.EdgeLength = EdgeLength;
            this.HorizontalEdgeLength = HorizontalEdgeLength;
            this.VerticalEdgeLength = VerticalEdgeLength;
        }

        public Byte Type { get; set; }

        public Int32 Model { get; set; }

        public String Name { get; set; }

        public Double Length { get; set; }

        public Double Height { get; set; }

        public Double EdgeLength { get; set; }

        public Double HorizontalEdgeLength { get; set; }

        public Double VerticalEdgeLength { get; set; }
    }

    public class CKlingenburgFrameInfo
    {
        /// <summary>
        /// Diameter comes before FrameThickness; both are Double and stored unchanged.
        /// </summary>
        public CKlingenburgFrameInfo(Double Diameter, Double FrameThickness)
        {
            this.Diameter = Diameter;
            this.FrameThickness = FrameThickness;
        }

        public Double Diameter { get; set; }

        public Double FrameThickness { get; set; }
    }

    public class CKlingenburgDepthInfo
    {
        /// <summary>
        /// Height and Depth are both Double and come in that order, so a reversed call compiles
        /// unnoticed.
        /// </summary>
        public CKlingenburgDepthInfo(Byte HousingType, Double Height, Double Depth)
        {
            this.HousingType = HousingType;
            this.Height = Height;
            this.Depth = Depth;
        }

        public Byte HousingType { get; set; }

        public Double Height { get; set; }

        public Double Depth { get; set; }
    }
}
