/*
 * Appends text lines to a log file as UTF-8 and echoes them to the console, opening the file
 * lazily on first use. A static default instance writes into a Log folder under the file store
 * directory, using a name built from an optional prefix, the current time formatted as a file
 * name, an optional suffix and the shared extension. When Daily is set and the date has changed
 * since the file was opened, Log closes the stream and switches to a new time-based name before
 * writing.
 */
using System;
using System.Text;
using System.IO;

using Framework.Utils;
using Framework.IO;
using Framework.Exception;

using Framework.Serialization;
using System.Xml.Serialization;

namespace Framework.Logging
{
    using Exception = System.Exception;
    public class CFileLogger : IDisposable
    {
        #region Constructors
        protected CFileLogger()
        {
            // MinValue marks that no file is open, which makes Log skip the daily rollover check.
            StartTime = DateTime.MinValue;
            AutoFlush = true;
            Daily = true;
        }

        static CFileLogger()
        {
            // Must run before CreateDefault, because GetTimeFileName appends FileExtension to the
            // default name.
            FileExtension = CIOHelper.LogFileExtension;
            Default = CreateDefault();
        }

        public CFileLogger(string FileName, string FileNamePrefix = null, string FileNameSuffix = null, bool AutoFlush = true, bool Daily = true)
            : this()
        {
            this.FileName = FileName;
            this.FileNamePrefix = FileNamePrefix;
            this.FileNameSuffix = FileNameSuffix;
            this.AutoFlush = AutoFlush;
            this.Daily = Daily;
        }
        #endregion

        #region Fields & Properties
        public const int MaximumFileCount = 50;

        public static string FileExtension { get; set; }

        public static CFileLogger Default { get; private set; }

        public string FileName { get; protected set; }

        public string FileNamePrefix { get; set; }

        private string FileNameSuffix { get; set; }

        /// <summary>
        /// Stays null until the LogFile getter opens it, and CloseLogFile sets it back to null.
        /// </summary>
        private FileStream FLogFile;

        public DateTime StartTime { get; protected set; }

        public bool AutoFlush { get; set; }

        public bool Daily { get; set; }

        public FileStream LogFile
        {
            get
            {
                if (FLogFile == null)
                {
                    try
                    {

                        // Passes a limit one below MaximumFileCount, which is 49, before this
                        // logger opens its own file.
                        CIOHelper.DeleteExcessFiles(Path.GetDirectoryName(FileName), FileExtension, MaximumFileCount - 1);
                        CIOHelper.CreateFileDirectory(FileName);
                        // Append creates a missing file and writes at its end, and FileShare.Read
                        // lets other readers open it meanwhile.
                        FLogFile = File.Open(FileName, FileMode.Append, FileAccess.Write, FileShare.Read);
                        StartTime = DateTime.Now;
                    }
                    catch (System.Exception E)
                    {
                        // After a failure FLogFile stays null, so the next access tries to open
                        // the file again and Log writes nothing.
                        LogOnlyToConsole(E.ToString());
                    }
                }

                return FLogFile;
            }
        }
        #endregion

        #region Methods
        protected void CloseLogFile()
        {
            if (FLogFile != null)
            {
                FLogFile.Close();
                FLogFile = null;
                // Resetting StartTime stops the daily check from firing again until a new file is
                // opened.
                StartTime = DateTime.MinValue;
            }
        }

        public void Dispose()
        {
            CloseLogFile();
        }

        public void Log(string Value, bool AddTime = true, bool AddNewLine = true, bool LogToConsole = true)
        {
            if (Daily && StartTime != DateTime.MinValue)
            {
                // Example: a file opened at 23:50 keeps that day's StartTime, so the first Log
                // after midnight closes it and picks a new name, and the next LogFile access opens
                // that file.
                if (StartTime.Date != DateTime.Today)
                {
                    CloseLogFile();
                    if (!String.IsNullOrEmpty(FileName))
                    {
                        FileName = Path.Combine(Path.GetDirectoryName(FileName), GetTimeFileName(FileNamePrefix, FileNameSuffix));
                    }
                    else
                        FileName = GetDefaultFileName(FileNamePrefix, FileNameSuffix);
                }
            }

            if (LogFile != null && LogFile.CanWrite)
            {
                if (AddTime)
                {
                    // The current-culture timestamp is joined to the value with a dash, as in
                    // "time-text", unless the value starts with a newline, in which case the text
                    // begins on its own line.
                    Value = DateTime.Now.ToString() + (Value.StartsWith(Environment.NewLine) ? "" : "-") + Value;
                }
                if (AddNewLine)
                {
                    Value = Value + Environment.NewLine;
                }

                byte[] LBytes = Encoding.UTF8.GetBytes(Value);
                LogFile.Write(LBytes, 0, LBytes.Length);

                if (AutoFlush)
                {
                    LogFile.Flush();
                }
                if (LogToConsole)
                {
                    // The console gets the final text, including the timestamp and newline.
                    LogOnlyToConsole(Value);
                }
            }
        }

        public void Log(System.Exception Exception,
            string CallStack = null, bool AddTime = true, bool AddNewLine = true, bool LogToConsole = true)
        {
            // Converts the exception and optional call stack into one message, then writes it like
            // any other line.
            Log(CUtils.GetMessageWithCallStack(Exception.ToString(), CallStack, true), AddTime, AddNewLine, LogToConsole);
        }

        public static void LogOnlyToConsole(string Value)
        {
            // Avoid double log in Console
            bool Ignore = CConsoleWriteLogger.Ignore;
            CConsoleWriteLogger.Ignore = true;
            try
            {
                Console.Write(Value);
            }
            finally
            {
                // Restoring the earlier value in finally keeps the flag correct even if Write
                // throws or the flag was already set.
                CConsoleWriteLogger.Ignore = Ignore;
            }
        }

        public static string GetDefaultDirectory()
        {
            return Path.Combine(CIOHelper.GetFileStoreDirectory(), @"Log");
        }

        public static string GetTimeFileName(string FileNamePrefix = null, string FileNameSuffix = null)
        {
            // A null prefix or suffix adds nothing to the name.
            return FileNamePrefix + CIOHelper.GetNowFormattedAsFileName() + FileNameSuffix + FileExtension;
        }

        public static string GetFileNameWithDefaultDirectory(string FileName)
        {
            return Path.Combine(GetDefaultDirectory(), FileName);
        }

        public static string GetDefaultFileName(string FileNamePrefix = null, string FileNameSuffix = null)
        {
            return GetFileNameWithDefaultDirectory(GetTimeFileName(FileNamePrefix, FileNameSuffix));
        }

        public static CFileLogger CreateDefault(string FileNamePrefix = null, string FileNameSuffix = null)
        {
            return new CFileLogger(GetDefaultFileName(FileNamePrefix, FileNameSuffix), FileNamePrefix, FileNameSuffix);
        }

        public static void Log(string FileName, string Value, bool AddTime = true, bool AddNewLine = true)
        {
            // Each call opens, writes and closes its own file, with console echo on by default.
            using (CFileLogger LLogger = new CFileLogger(FileName))
            {
                LLogger.Log(Value, AddTime, AddNewLine);
            }
        }
        #endregion
    }
}
