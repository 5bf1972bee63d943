namespace Framework.IO
{
   public class CStreamProgressEventArgs : System.EventArgs
   {
      public CStreamProgressEventArgs(long Length, long Position)
      {
         this.Length = Length;
         this.Position = Position;
      }

      public long Length { get; protected set; }
      public long Position { get; protected set; }
   }
}
