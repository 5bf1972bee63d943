/*
 * Standard sender/args delegate shape for handlers that receive CExceptionEventArgs.
 */
using System;

namespace Framework.Utils
{
  public delegate void CExceptionEventHandler(Object sender, CExceptionEventArgs e);
}
