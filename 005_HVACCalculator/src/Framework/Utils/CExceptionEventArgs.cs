using System;

namespace Framework.Utils
{
    public class CExceptionEventArgs : EventArgs
    {
        public CExceptionEventArgs(Exception Exception, string CallStack = null)
        {
            if (String.IsNullOrEmpty(CallStack)) CallStack = CUtils.GetInnerCallStack(2);
            this.Exception = Exception;
            this.CallStack = CallStack;
        }

        public Exception Exception { get; protected set; }

        public string CallStack { get; protected set; }

        public bool Handled { get; set; }
    }
}
