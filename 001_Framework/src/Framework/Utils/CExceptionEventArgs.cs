/*
 * Event arguments that carry an exception together with the call stack where it was reported, plus
 * a Handled flag that handlers may set.
 */
using System;

namespace Framework.Utils
{
  public class CExceptionEventArgs : EventArgs
  {
    public CExceptionEventArgs(Exception Exception, string CallStack = null)
    {
      // A null or an empty CallStack argument both lead to the stack being captured here.
      if(string.IsNullOrEmpty(CallStack))
      {
        CallStack = CUtils.GetInnerCallStack(2);
      }
      this.Exception = Exception;
      this.CallStack = CallStack;
    }

    /// <summary>
    /// Exception
    /// </summary>
    public Exception Exception
    {
      get;
      protected set;
    }

    public string CallStack
    {
      get;
      protected set;
    }

    public bool Handled
    {
      get;
      set;
    }
  }
}
