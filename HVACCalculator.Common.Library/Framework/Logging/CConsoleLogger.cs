/*
 * Mirrors console output into the file log. Create reads a static property on the reader and
 * writer classes, which makes their static constructors run. The writer's static constructor swaps
 * Console.Out for a CConsoleWriteLogger, which sends each character to CFileLogger.Default and
 * also echoes it to the console writer that was there before. Log adds an optional time prefix and
 * writes through Console, so once Create has run, its text takes that same path.
 */
using System;
using System.ComponentModel.Design;
using System.IO;
using System.Text;
using Framework.Exception;

namespace Framework.Logging
{
    public static class CConsoleLogger
    {
        public static void Create()
        {
            // The values read here are thrown away. The access itself is what matters: touching a
            // static member runs the class's static constructor first, and for the writer that is
            // what installs the console redirect.
            var Writer = CConsoleWriteLogger.Ignore;
            var Reader = CConsoleReadLogger.Ignore;
        }  
        public static void Log(string Value, bool AddTime = true, bool AddNewLine = true)
        {
            if (AddTime)
            {
                // The time uses the current culture's default DateTime text, so a message comes
                // out as "<date time>-Value".
                Value = System.DateTime.Now + "-" + Value;
            }
            if (AddNewLine)
            {
                Console.WriteLine(Value);
            }
            else
            {
                Console.Write(Value);
            }
        }
        public static void Log(System.Exception Value, string CallStack = null, bool AddTime = true, bool AddNewLine = true)
        {
            // With no call stack supplied, one is fetched from CUtils before the exception text is
            // built.
            if (string.IsNullOrEmpty(CallStack))
            {
                CallStack = Utils.CUtils.GetInnerCallStack(2);
            }
            Log(CExceptionHelper.GetExceptionMessage(Value, CallStack), AddTime, AddNewLine);
        }
    }
    /// <summary>
    /// Its static constructor only keeps the console's original reader in Previous, and Default is
    /// never assigned here.
    /// </summary>
    public class CConsoleReadLogger : TextReader
    {
        public static bool Ignore { get; set; }
        public static bool IgnorePrevious { get; set; }
        public static CConsoleReadLogger Default { get; protected set; }
        public static TextReader Previous { get; protected set; }
        static CConsoleReadLogger()
        {
            Previous = Console.In;
        }
    }
    public class CConsoleWriteLogger : TextWriter
    {
        public override Encoding Encoding => Encoding.UTF8;
        public static bool Ignore { get; set; }
        public static bool IgnorePrevious { get; set; }
        public static CConsoleWriteLogger Default { get; protected set; }
        public static TextWriter Previous { get; protected set; }
        /// <summary>
        /// This is the only Write override. The base TextWriter sends its string and array
        /// overloads through Write(char), so every character takes this path, and each one goes to
        /// the file log as a separate call.
        /// </summary>
        public override void Write(char value)
        {
            base.Write(value);
            // Ignore stops the copy to the file log, and IgnorePrevious stops the echo to the
            // original console. Both can be changed at any time.
            if (!Ignore)
            {
                CFileLogger.Default.Log(value.ToString(), false, false, false);
            }
            if ((Previous != null) && !IgnorePrevious)
            {
                Previous.Write(value);
            }
        }
        static CConsoleWriteLogger()
        {
            // Previous must be captured before SetOut. Read afterwards, it would be this logger
            // itself, and echoing to it would recurse without end.
            Previous = Console.Out;
            var Writer = new CConsoleWriteLogger();
            Default = Writer;
            Console.SetOut(Writer);
        }
    }
}
