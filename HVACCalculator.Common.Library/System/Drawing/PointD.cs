namespace System.Drawing
{
   /// <summary>
   /// A point with double coordinates.
   /// </summary>
   public struct PointD
   {
      public double X { get; set; }
      public double Y { get; set; }

      public PointD(double X, double Y)
      {
         this.X = X;
         this.Y = Y;
      }
   }

   /// <summary>
   /// A size with double dimensions.
   /// </summary>
   public struct SizeD
   {
      public double Width { get; set; }
      public double Height { get; set; }

      public SizeD(double Width, double Height)
      {
         this.Width = Width;
         this.Height = Height;
      }
   }
}
