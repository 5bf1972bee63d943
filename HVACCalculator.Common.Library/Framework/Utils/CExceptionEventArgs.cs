/*
 * Carries an exception and its call stack text to error event handlers; a handler sets Handled to
 * tell the code that raised the event that the error needs no further handling.
 */
using System;

namespace Framework.Utils
{
    using Exception = System.Exception;
    #region CExceptionEventArgs
    /// <summary>
    /// Erweiterung von System.EventArgs um Events zur Fehlerbehandlung um eine Zusatzmeldung anzuzeigen
    /// sowie einen CallStack.
    /// </summary>
    public class CExceptionEventArgs : EventArgs
    {
        public CExceptionEventArgs(Exception Exception, string CallStack = null)
        {
            // The stack text is taken from CUtils.GetInnerCallStack(2) only when none is passed;
            // an empty string counts as none.
            if (string.IsNullOrEmpty(CallStack)) CallStack = CUtils.GetInnerCallStack(2);
            this.Exception = Exception;
            this.CallStack = CallStack;
        }

        /// <summary>
        /// Gibt die Fehlermeldung an die Angezeigt werden sollte. 
        /// </summary>
        public Exception Exception { get; protected set; }
        /// <summary>
        /// Gibt den CallStack des Events an.
        /// </summary>
        public string CallStack { get; protected set; }
        /// <summary>
        /// Gibt an ob die Funktion den aufgetretenen Fehler selbst behandelt. Ist Handled True
        /// so muss dieser Fehler von der aufrufenden Funktion nicht behandelt werden.
        /// </summary>
        public bool Handled { get; set; }
    }
    #endregion
}
