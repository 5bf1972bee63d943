using System;
using System.Text;
using System.IO;

using Framework.Exception;
using Framework.Utils;

namespace Framework.Logging
{
    public static class CConsoleLogger
    {
        public static void Create()
        {
            { var LDoNothing = CConsoleWriteLogger.Ignore; }
            { var LDoNothing = CConsoleReadLogger.Ignore; }
        }
        public static void Log(string Value, bool AddTime = true, bool AddNewLine = true)
        {
            if (AddTime)
            {
                Value = DateTime.Now.ToString() + "-" + Value;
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
            if (String.IsNullOrEmpty(CallStack))
            {
                CallStack = CUtils.GetInnerCallStack(2);
            }
            Log(CExceptionHelper.GetExceptionMessage(Value, CallStack), AddTime, AddNewLine);
        }
    }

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
        public static bool Ignore { get; set; }

        public static bool IgnorePrevious { get; set; }

        public static CConsoleWriteLogger Default { get; protected set; }

        public static TextWriter Previous { get; protected set; }

        public override Encoding Encoding
        {
            get { return Encoding.UTF8; }
        }

        public override void Write(char value)
        {
            base.Write(value);

            if (!Ignore)
            {
                var LLogger = CFileLogger.Default;
                LLogger.Log(value.ToString(), false, false, false);
            }
            if (Previous != null)
            {
                if (!IgnorePrevious)
                {
                    Previous.Write(value);
                }
            }
        }

        static CConsoleWriteLogger()
        {
            Previous = Console.Out;
            CConsoleWriteLogger Default = new CConsoleWriteLogger();
            CConsoleWriteLogger.Default = Default;
            Console.SetOut(Default);
        }
    }
}
