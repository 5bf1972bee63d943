/*
 * Event payload and delegate for progress reports, giving a 64-bit position within a 64-bit total
 * length.
 */
using System;

namespace Framework.IO
{
  public class CStreamProgressEventArgs : EventArgs
  {
    public CStreamProgressEventArgs(Int64 Length, Int64 Position)
    {
      this.Length = Length;
      this.Position = Position;
    }

    /// <summary>
    /// Protected setters mean only the constructor or a derived class can change these values.
    /// </summary>
    public Int64 Length { get; protected set; }
    public Int64 Position { get; protected set; }
  }

  public delegate void CStreamProgressEventHandler(Object sender, CStreamProgressEventArgs e);
}
