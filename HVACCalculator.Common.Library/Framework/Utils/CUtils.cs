/*
 * Static helpers for hex and string conversion, null-safe typed value conversion, case-insensitive
 * string search, list copying and reordering, process launch and control, ClickOnce install
 * detection, registry uninstall lookup, WMI command-line lookup, and diagnostic call-stack and
 * process-status reports. The value helpers form one chain: the typed GetNotNull wrappers call
 * GetNotNullValue, which maps null and DBNull to a per-type value from GetEmptyValue and otherwise
 * hands off to ConvertValue; the invariant string formatters sit on the same chain. Process
 * helpers build a ProcessStartInfo in layers (run-as, then windowless), and the layers funnel into
 * one StartProcess overload, which wires handlers before Start and begins asynchronous reads after
 * it. Shared state is the cached debugger flag and the two public ClickOnce flags, which end
 * detection early when set.
 */
using System;
using System.Globalization;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Management;
using System.Runtime.InteropServices;
using System.Xml;

namespace Framework.Utils
{
    using Exception = System.Exception;
    /// <summary>Collection of utility methods.</summary>
    public static class CUtils
    {
        #region Public constants
        
        /// <summary>Breakpoint char.</summary>
        public const char BreakpointChar = '\uFFFC'; //65532

        /// <summary>Passive char.</summary>
        public const char PassiveChar = '\0';

        #endregion

        #region Private CUtils constants
        
        /// <summary>
        /// Holds Debugger.IsAttached once DebugMode has first read it; null means it has not been
        /// read yet.
        /// </summary>
        private static bool? FDebugMode;
        
        #endregion

        #region Public CUtils constants

        /// <summary>
        /// Fixed date and time patterns with 24-hour hours; GetEmptyInvariantStringValue and
        /// GetInvariantStringValue choose among them. The WithoutSeperator forms drop only the date
        /// dashes, and fff adds three millisecond digits.
        /// </summary>
        public const string
            InvariantDateFormat = "yyyy-MM-dd",
            InvariantDateFormatWithoutSeperator = "yyyyMMdd",
            InvariantTimeFormat = "HH:mm:ss",
            InvariantDateTimeFormat = "yyyy-MM-dd HH:mm:ss",
            InvariantDateTimeFormatWithoutSeperator = "yyyyMMdd HH:mm:ss",
            InvariantDateTimeFormatWithMilliseconds = "yyyy-MM-dd HH:mm:ss.fff"
            ,
            InvariantDateTimeFormatWithMillisecondsWithoutSeperator = "yyyyMMdd HH:mm:ss.fff";

        public const string MicrosoftSansSerifFontName = "Microsoft Sans Serif";

        /// <summary>
        /// Relative key that GetUnInstallString opens under the current user's registry hive.
        /// </summary>
        public const string
            UnInstallRegistryPath = @"Software\Microsoft\Windows\CurrentVersion\UnInstall";

        /// <summary>
        /// GetCommandLinePieces splits a command line at the exe or dll extension, and
        /// IsRunningInFrameworkClickOnceDeployment looks for a file with the application extension
        /// next to the entry assembly.
        /// </summary>
        public const string
            ApplicationFileExtension = ".application",
            ExeFileExtension = ".exe",
            DllFileExtension = ".dll";

        /// <summary>
        /// Names for the two ClickOnce override settings; the code in this class reads only the
        /// matching boolean fields below.
        /// </summary>
        public const string MicrosoftClickOnceDeploymentParameterName = "MicrosoftClickOnceDeployment",
                            FrameworkClickOnceDeploymentParameterName = "FrameworkClickOnceDeployment";
        
        /// <summary>
        /// When set to true, these make IsRunningInMicrosoftClickOnceDeployment or
        /// IsRunningInFrameworkClickOnceDeployment return true at once, without looking at the file
        /// system.
        /// </summary>
        public static bool MicrosoftClickOnceDeployment,
                           FrameworkClickOnceDeployment;
        
        #endregion

        #region PInvoke

        /// <summary>
        /// Windows API call used by IsDebuggerPresent. Its return value reports whether the call
        /// succeeded, and the ref flag reports whether a debugger is attached to the given process.
        /// </summary>
        [DllImport("kernel32.dll", ExactSpelling = true, SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        static extern bool CheckRemoteDebuggerPresent(
            IntPtr hProcess,
            [MarshalAs(UnmanagedType.Bool)] ref bool isDebuggerPresent
            );

        #endregion

        #region Convertors

        /// <summary>Converts hex to integer value.</summary>
        public static int HexToInt(string Value)
        {
            // HexNumber accepts hex digits in either case and surrounding white space, but no 0x
            // prefix. A full eight-digit value such as FFFFFFFF parses as -1, because the bits are
            // read as two's complement.
            return int.Parse(Value, NumberStyles.HexNumber);
        }

        /// <summary>Converts hex to unsigned integer value.</summary>
        public static uint HexToUInt(string Value)
        {
            // Same parsing rules as HexToInt, but FFFFFFFF gives 4294967295; more than eight
            // significant digits overflow.
            return uint.Parse(Value, NumberStyles.HexNumber);
        }
        
        /// <summary>Converts hex to long value.</summary>
        public static long HexToLong(string Value)
        {
            // 64-bit variant that takes up to sixteen hex digits; a set top bit again gives a
            // negative result.
            return long.Parse(Value, NumberStyles.HexNumber);
        }

        /// <summary>
        /// Converts value to hex.
        /// </summary>
        /// <param name="Value">The value.</param>
        /// <param name="Digits">Minimum number of digits in hex (0 = no padding).</param>
        public static string ToHex(object Value, int Digits)
        {
            // Builds a composite format such as {0:X4}, so Value 10 with Digits 4 gives 000A, and
            // Digits 0 leaves the bare X specifier, which gives A. The X specifier applies only to
            // integral values.
            return string.Format("{0:X" + ((Digits == 0) ? "" : Digits.ToString()) +"}", Value);
        }

        /// <summary>Converts value to hex.</summary>
        public static string ToHex(this object Value)
        {
            // Extension form with no padding, so 255.ToHex() gives FF.
            return ToHex(Value, 0);
        }
        
        #endregion

        #region Debugger

        /// <summary>True, if the process is under debug mode.</summary>
        public static bool DebugMode
        {
            get
            {
                // The flag is read only once, so attaching or detaching a debugger after the first
                // read does not change the returned value.
                if (!FDebugMode.HasValue)
                {
                    FDebugMode = Debugger.IsAttached;
                }
                return (bool)FDebugMode;
            }
        }

        #region Call stack functions

        /// <summary>Gets the current call-stack without the first frames (by default without this method).</summary>
        public static string GetCallStack(int FramesToRemove = 1)
        {
            #region Variables

            // Frames are joined with Environment.NewLine, so the result has no trailing line break
            // and is empty when every frame is skipped.
            string Result = "";
            int idx = 0;

            StackTrace StackTrace;
            StackFrame[] StackFrames;
            
            string SourceName;
            int LineNumber;
            
            #endregion

            StackTrace = new StackTrace();
            StackFrames = StackTrace.GetFrames();

            // Frame 0 is GetCallStack itself, so the default of 1 hides only this method. idx
            // counts frames from 1 before the skip test.
            foreach (StackFrame StackFrame in StackFrames)
            {
                idx++;

                if (idx <= FramesToRemove)
                    continue;

                if (!string.IsNullOrEmpty(Result))
                    Result += Environment.NewLine;
                
                SourceName = StackFrame.GetFileName();
                LineNumber = StackFrame.GetFileLineNumber();

                // Each line reads DeclaringType - method signature. The in file part is added only
                // when debug symbols supply a file name, and the :line part only when the line
                // number is above 0.
                Result += StackFrame.GetMethod().DeclaringType + " - " + StackFrame.GetMethod()
                          + (!string.IsNullOrEmpty(SourceName)
                                 ? " in " + SourceName + (LineNumber > 0 ? ":line " + LineNumber : null)
                                 : null);
            }

            return Result;
        }
        
        /// <summary>Gets the partial call-stack of this program without the two methods that called this metod (-2).</summary>
        public static string GetInnerCallStack(int FramesToRemove = 2)
        {
            // With 2, both GetCallStack and this method are skipped, so the first line shown is
            // the method that called GetInnerCallStack.
            return GetCallStack(FramesToRemove);
        }

        /// <summary>Gets a message append with the call-stack of this program (-2).</summary>
        public static string GetMessageWithCallStack(string Message, string CallStack = null, bool AddNewLine = true)
        {
            // The two skipped frames are GetCallStack and GetInnerCallStack, so the trace begins
            // at this method. A non-empty CallStack argument is used as given.
            if (string.IsNullOrEmpty(CallStack))
                CallStack = GetInnerCallStack(2);

            // The result is Message, then a blank line only when Message is non-empty and
            // AddNewLine is true, then CallStack = and the trace. For the Message Error with
            // AddNewLine false, the text runs on as ErrorCallStack = followed by the trace.
            return Message +
                   (!string.IsNullOrEmpty(CallStack)
                        ? ((!string.IsNullOrEmpty(Message) & AddNewLine
                                ? Environment.NewLine + Environment.NewLine
                                : null) + "CallStack = " + CallStack)
                        : null);
        }

        /// <summary>Gets a exception append with the call-stack of this program (-2).</summary>
        public static string GetExceptionWithCallStack(Exception Exception, string CallStack = null, bool AddNewLine = true)
        {
            // The trace is taken here rather than in GetMessageWithCallStack, so its first frame
            // is this method and not the message helper.
            if (string.IsNullOrEmpty(CallStack))
                CallStack = GetInnerCallStack(2);

            // Exception.ToString holds the type, message, inner exceptions and the exception's own
            // stack; the current call stack is added after that.
            return GetMessageWithCallStack(Exception.ToString(), CallStack, AddNewLine);
        }
        
        #endregion

        #region Methods

        /// <summary>The current method name.</summary>
        public static string GetCurrentMethodName()
        {
            // Frame 0 is this method, so frame 1 names its caller. Only the bare method name is
            // returned, without type or parameters.
            return new StackTrace().GetFrame(1).GetMethod().Name;
        }

        #endregion

        #region Breakpoints
        
        public static bool IsDesignMode(bool DesignMode)
        {
            // LicenseManager reports Designtime while a visual designer hosts the component, which
            // covers the case where the caller's own DesignMode flag is still false.
            return DesignMode || LicenseManager.UsageMode == LicenseUsageMode.Designtime;
        }
        
        #endregion
        #endregion

        #region Convertors

        #region GetValueWithoutBreakpoint
        
        /// <summary>
        /// Returns the EditValue without the BreakpointChar if there is one.
        /// </summary>
        public static object GetValueWithoutBreakpoint(object EditValue, bool Breakpoint)
        {
            #region Variables

            // When the caller already knows there is no marker, the value comes back untouched,
            // including null and non-string values.
            if (!Breakpoint)
                return EditValue;

            string _Value = GetNotNullStringValue(EditValue);

            #endregion

            // Assumes the first character is BreakpointChar. Null or DBNull has become an empty
            // string here, and a non-string value is turned into its text before the first
            // character is dropped.
            return _Value.Substring(1); //Remove the BreakpointChar
        }
        
        public static object GetValueWithoutBreakpoint(object EditValue)
        {
            // The decision comes from the value itself, so only strings that start with
            // BreakpointChar lose their first character.
            return GetValueWithoutBreakpoint(EditValue, GetBreakpoint(EditValue));
        }
        
        #endregion
        #region Get-/SetBreakpoint
        
        /// <summary>Returns true, if the parameter "Value" starts with the "BreakpointChar"</summary>
        public static bool GetBreakpoint(object EditValue)
        {
            // IsNullOrEmptyString is also true for any non-string value, so the string cast and
            // the index run only for a non-empty string.
            return !IsNullOrEmptyString(EditValue) && ((string)EditValue)[0] == BreakpointChar;
        }

        public static object SetBreakpoint(object EditValue, bool Value)
        {
            #region Variables
            
            bool Breakpoint = GetBreakpoint(EditValue);

            // Null and DBNull become an empty string; any other value is converted to its string
            // text through GetNotNullStringValue.
            string _Value = GetNotNullStringValue(EditValue);

            #endregion

            // Adding a marker to a null value gives a string holding just the marker character.
            if (Value && !Breakpoint)
                return BreakpointChar + _Value;
            // Drops the marker and keeps the rest of the string.
            if (!Value & Breakpoint)
                return _Value.Substring(1); //remove the BreakpointChar

            // When the value already has the requested state, the original object is returned, not
            // its string form.
            return EditValue;
        }
        #endregion
        #region Compare and Index of Strings
        
        /// <summary>Returns true, if two strings are equal with invariant culture.</summary>
        public static bool InvariantCompare(this string Value1, string Value2)
        {
            // Case-insensitive under invariant culture rules; two nulls compare equal, while a
            // null and a string do not.
            return string.Equals(Value1, Value2, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>Searches for a string with invariant culture.</summary>
        public static int InvariantIndexOf(string Value, string SearchValue)
        {
            // A null Value counts as not found rather than as an error; every IndexOf,
            // LastIndexOf, StartsWith and EndsWith wrapper below does the same.
            if (Value == null)
                return -1;

            return Value.IndexOf(SearchValue, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>Searches for a string with invariant culture.</summary>
        public static int InvariantIndexOf(string Value, string SearchValue, int StartIndex)
        {
            if (Value == null)
                return -1;

            // StartIndex must lie within Value, as String.IndexOf requires.
            return Value.IndexOf(SearchValue, StartIndex, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>Searches for a string with invariant culture.</summary>
        public static int InvariantIndexOf(string Value, string SearchValue, int StartIndex, int Count)
        {
            if (Value == null)
                return -1;

            // Searches Count characters starting at StartIndex; String.IndexOf checks both bounds.
            return Value.IndexOf(SearchValue, StartIndex, Count, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>Searches for a string with invariant culture and finds the last index.</summary>
        public static int InvariantLastIndexOf(string Value, string SearchValue)
        {
            if (Value == null)
                return -1;

            return Value.LastIndexOf(SearchValue, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>Searches for a string with invariant culture and finds the last index.</summary>
        public static int InvariantLastIndexOf(string Value, string SearchValue, int StartIndex)
        {
            if (Value == null)
                return -1;

            // LastIndexOf searches backwards from StartIndex toward the start of the string.
            return Value.LastIndexOf(SearchValue, StartIndex, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>Searches for a string with invariant culture and finds the last index.</summary>
        public static int InvariantLastIndexOf(string Value, string SearchValue, int StartIndex, int Count)
        {
            if (Value == null)
                return -1;

            // Searches backwards over the Count characters that end at StartIndex.
            return Value.LastIndexOf(SearchValue, StartIndex, Count, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>Determines with invariant culture wheter the beginning of a String object matches the specified string.</summary>
        public static bool InvariantStartsWith(string Value, string SearchValue)
        {
            if (Value == null)
                return false;

            return Value.StartsWith(SearchValue, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>Determines with invariant culture wheter the end of a String object matches the specified string.</summary>
        public static bool InvariantEndsWith(this string Value, string SearchValue)
        {
            if (Value == null)
                return false;

            // Also callable as an extension method; a null Value never matches.
            return Value.EndsWith(SearchValue, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>Determines with invariant culture wheter a string contains another string.</summary>
        public static bool InvariantContains(string Value, string SearchValue)
        {
            // Keeps the null handling of InvariantIndexOf, so a null Value gives false.
            return InvariantIndexOf(Value, SearchValue) != -1;
        }

        /// <summary>Returns the text before the first Separator (all of Value when there is none); with Remove, that token
        /// and its separator are cut from the front of Value.</summary>
        public static string GetToken(ref string Value, string Separator, bool Remove)
        {
            // Ordinal search, so culture settings play no part in finding the separator. Example:
            // Value a;b;c with Separator ; returns a, and with Remove Value becomes b;c, so
            // repeated calls walk the tokens until Value is empty.
            int Index = Value.IndexOf(Separator, StringComparison.Ordinal);
            string Token = Index == -1 ? Value : Value.Substring(0, Index);
            if (Remove)
                Value = Index == -1 ? "" : Value.Substring(Index + Separator.Length);
            return Token;
        }
        #endregion
        #region Invariant/ Empty Types

        public static string GetEmptyInvariantStringValue(Type Type, bool BoolAsInt = true, bool DateTimeWithoutSeperator = false)
        {
            // Empty text for a type: an empty string for strings, today's date rather than
            // DateTime.MinValue for dates, False for bool only when BoolAsInt is off, and 0 for
            // every other type.
            if (Type == typeof(string))
                return "";
            if (Type == typeof(DateTime))
            {
                // Writes only the date part; the time formats are not used here.
                return DateTime.Today.ToString(DateTimeWithoutSeperator
                    ? InvariantDateFormatWithoutSeperator
                    : InvariantDateFormat);
            }
            if (Type == typeof(bool) && !BoolAsInt)
                return false.ToString();

            return 0.ToString();
        }

        public static string GetInvariantStringValue(object Value, Type Type, bool BoolAsInt = true, bool DateTimeWithoutMilliseconds = false, bool DateTimeWithoutSeperator = false)
        {
            // A missing type gives 0, which matches GetEmptyValue returning int 0 for a null type.
            if (Type == null)
                return 0.ToString();
            if (Type == typeof(bool))
            {
                // The value is first converted to bool under invariant culture, so the string True
                // or a number is accepted; with BoolAsInt, true becomes 1 and false becomes 0.
                object _Value = GetNotNullInvariantValue(Value, Type);
                if (!BoolAsInt)
                    return _Value.ToString();
                return Convert.ToInt32(_Value).ToString();
            }
            // Integral types: the value is converted to the exact type under invariant culture and
            // then written with ToString.
            if (Type == typeof(byte) | Type == typeof(sbyte) | Type == typeof(short) | Type == typeof(ushort) |
                Type == typeof(int) | Type == typeof(uint) | Type == typeof(long) | Type == typeof(ulong))
                return GetNotNullInvariantValue(Value, Type).ToString();
            // Hex with the dashes removed, so the bytes 0x0A and 0xFF become 0AFF; a null value
            // becomes an empty array and so an empty string.
            if (Type == typeof(byte[]))
                return BitConverter.ToString((byte[])GetNotNullInvariantValue(Value, Type)).Replace("-", "");
            // Floating-point and decimal types are written with a dot as decimal separator
            // whatever the current culture, so 1.5 stays 1.5.
            if (Type == typeof(float))
                return ((float)GetNotNullInvariantValue(Value, Type)).ToString(CultureInfo.InvariantCulture);
            if (Type == typeof(double))
                return ((double)GetNotNullInvariantValue(Value, Type)).ToString(CultureInfo.InvariantCulture);
            if (Type == typeof(decimal))
                return ((decimal)GetNotNullInvariantValue(Value, Type)).ToString(CultureInfo.InvariantCulture);
            if (Type == typeof(DateTime))
            {
                // Two flags choose among four formats. The default is yyyy-MM-dd HH:mm:ss.fff;
                // without milliseconds the .fff part is dropped, and without separator the date
                // dashes are dropped while the time colons stay.
                DateTime _Value = (DateTime)GetNotNullInvariantValue(Value, Type);
                return _Value.ToString(DateTimeWithoutMilliseconds
                    ? (DateTimeWithoutSeperator
                            ? InvariantDateTimeFormatWithoutSeperator
                            : InvariantDateTimeFormat
                       )
                    : (DateTimeWithoutSeperator
                           ? InvariantDateTimeFormatWithMillisecondsWithoutSeperator
                           : InvariantDateTimeFormatWithMilliseconds)
                    );
            }

            // Other types, including string and Guid, are converted under invariant culture. Types
            // with no empty value give null for a null input, and ?? turns that into an empty
            // string.
            return (GetNotNullInvariantValue(Value, Type) ?? "").ToString();
        }

        public static string GetNotNullInvariantStringValue(object Value, Type Type, bool BoolAsInt = true, bool DateTimeWithoutMilliseconds = false, bool DateTimeWithoutSeperator = false)
        {
            // Null and DBNull go to the empty form, so a DateTime with no value gives today's
            // date, not a minimum date.
            if (IsNull(Value))
                return GetEmptyInvariantStringValue(Type, BoolAsInt, DateTimeWithoutSeperator);

            return GetInvariantStringValue(Value, Type, BoolAsInt, DateTimeWithoutMilliseconds, DateTimeWithoutSeperator);
        }
        #endregion
        #region IndexOf-
        
        public static int IndexOf(IEnumerable List, object Value)
        {
            #region Variables

            int idx = 0;

            #endregion

            // Uses the static object.Equals, so null elements match a null Value and boxed numbers
            // match only when their types match; the position of the first match is returned.
            foreach (object o in List)
            {
                if (Equals(o, Value))
                    return idx;

                idx++;
            }

            return -1;
        }
        
        /// <summary>
        /// Checks whether a item is into the data list.
        /// </summary>
        public static bool Contains(IList List, object Value)
        {
            // Resolves to the IEnumerable overload of IndexOf above.
            return IndexOf(List, Value) != -1;
        }
        
        /// <summary>
        /// Checks whether the all item are included into the data list.
        /// </summary>
        public static bool Contains(IList List, IList Values)
        {
            // Every element of Values must be present in List. An empty Values list gives true,
            // and duplicates in Values are each checked on their own.
            foreach (object Value in Values)
            {
                if (!Contains(List, Value))
                    return false;
            }

            return true;
        }
        
        /// <summary>
        /// Returns the position of the item inside the specified data list.
        /// </summary>
        public static int IndexOf(IList List, string Value, bool CaseSensitive) //for string only!
        {
            #region Variables

            int      
                Index = 0, //loop index
                Result = - 1; //result index (IndexOf)

            #endregion

            // The case-sensitive path relies on the list's own IndexOf and so on element Equals,
            // not on a string comparison.
            if (CaseSensitive)
                return List.IndexOf(Value);

            //CaseInsensitive
            for (Index = 0; Index < List.Count; Index++)
            {
                // Each element is compared through its ToString text, so non-string elements match
                // by their text form.
                if (InvariantCompare(List[Index].ToString(), Value))
                {
                    Result = Index;
                    // Stops at the first match, so the lowest matching index is returned.
                    break;
                }
            }

            return Result;
        }
        
        /// <summary>
        /// Checks whether the string is included into the data list.
        /// </summary>
        public static bool Contains(this IList List, string Value, bool CaseSensitive) //for string only!
        {
            return IndexOf(List, Value, CaseSensitive) != -1;
        }
        #endregion
        #region IsNullOrEmpty-

        /// <summary>Returns true if the enumerable is null, empty.</summary>
        public static bool IsNullOrEmpty(this IEnumerable List)
        {
            if (List == null)
                return true;

            // Only asks whether a first element exists, so at most one element is enumerated.
            foreach (object o in List)
                return false;

            return true;
        }

        /// <summary>Returns true if the string array is null, empty, or contains only empty strings too.</summary>
        public static bool IsNullOrEmpty(string[] List)
        {
            bool Result = IsNullOrEmpty((IEnumerable)List);

            if (!Result)
            {
                // A non-empty array counts as empty until a non-empty string turns up: an array
                // holding an empty string and a null gives true, and one holding an empty string
                // and x gives false.
                Result = true;
                
                foreach (string Value in List)
                {
                    if (!string.IsNullOrEmpty(Value))
                    {
                        Result = false;
                        break;
                    }
                }
            }

            return Result;
        }
        #endregion
        #region Add-
        #region Add
        
        public static List<T> Add<T>(IEnumerable<T> List, T Value)
        {
            // Copies List into a new list and appends Value; the input sequence is left unchanged.
            return new List<T>(List){Value};
        }
        
        public static List<T> AddRange<T>(IEnumerable<T> List, T[] Values)
        {
            List<T>
                Result = new List<T>(List);
            
            Result.AddRange(Values);
            
            return Result;
        }
        #endregion
        #region Insert

        public static List<T> Insert<T>(IEnumerable<T> List, int Index, T Value)
        {
            List<T>
                Result = new List<T>(List);
            
            // Index may range from 0 to the copy's Count; outside that range List<T>.Insert
            // throws.
            Result.Insert(Index, Value);
            
            return Result;
        }
        
        public static List<T> InsertRange<T>(IEnumerable<T> List, int Index, T[] Values)
        {
            List<T>
                Result = new List<T>(List);
            
            // Same index range as Insert; the values go in as a block starting at Index.
            Result.InsertRange(Index, Values);
            
            return Result;
        }
        #endregion
        #region Merge

        public static CList<T> Merge<T>(IEnumerable<T> List1, IEnumerable<T> List2)
        {
            // The result starts as a copy of List1, and List2 is then added through the
            // AddRangeIfNotContains method of CList.
            CList<T> Result = new CList<T>(List1);

            Result.AddRangeIfNotContains(List2);

            return Result;
        }
        #endregion
        #endregion
        #region MoveItem

        /// <summary>
        /// Check the possibility to move a item of the datalist.
        /// </summary>
        public static bool CanMoveItem(int ItemCount, int ItemIndex, int MoveCount)
        {
            // A move is possible when the list has at least two items, ItemIndex is not negative
            // and the target ItemIndex + MoveCount lies within 0 to ItemCount-1. Example:
            // ItemCount 5, ItemIndex 4, MoveCount 1 gives target 5, so false; MoveCount -4 gives
            // target 0, so true.
            if (ItemIndex < 0 || ItemCount <= 1 || ItemIndex + MoveCount < 0 || ItemIndex + MoveCount > (ItemCount - 1))
                return false;

            return true;
        }

        /// <summary>
        /// Moves an item of the datalist by moving up or moving down.
        /// </summary>
        /// <param name="List">The List.</param>
        /// <param name="ItemIndex">The item index.</param>
        /// <param name="MoveCount">Positive move count for moving down, negative move count for moving up.</param>
        /// <returns><para>-1: Not able to move.</para><para>>= 0: Moved to this index.</para></returns>
        public static int MoveItem(IList List, int ItemIndex, int MoveCount)
        {
            if (!CanMoveItem(List.Count, ItemIndex, MoveCount))
                return -1;

            //move it
            object Value = List[ItemIndex];
            // Removing first shrinks the list by one, and the target was checked against
            // ItemCount-1, so the insert index is in range. Example: a,b,c with ItemIndex 0 and
            // MoveCount 2 becomes b,c and then b,c,a, and 2 is returned.
            List.RemoveAt(ItemIndex);
            List.Insert(ItemIndex + MoveCount, Value);
            return ItemIndex + MoveCount;
        }

        /// <summary>
        /// Swap two items of the datalist.
        /// </summary>
        /// <param name="List">The List.</param>
        /// <param name="Index1">The index of the first item.</param>
        /// <param name="Index2">The index of the second item.</param>
        /// <returns>Returns false, if the parameters are not valid.</returns>
        public static bool RepaceItem(IList List, int Index1, int Index2)
        {
            //wrong or same positions
            if (Index1 == Index2 || Index1 < 0 || Index2 < 0 || Index1 > List.Count - 1 || Index2 > List.Count - 1)
                return false;

            //swap indices
            if (Index1 > Index2)
                Swap(ref Index1, ref Index2);

            //swap items
            object Value1 = List[Index1];
            // Both items are read before the list changes.
            object Value2 = List[Index2];
            // The higher index is removed first so that the lower index still points at the same
            // item, and the insert at the lower index comes first so that the higher index is
            // right again. Example: a,b,c with 0 and 2 goes to a,b, then b, then c,b, then c,b,a.
            List.RemoveAt(Index2);
            List.RemoveAt(Index1);
            List.Insert(Index1, Value2);
            List.Insert(Index2, Value1);

            return true;
        }
        #endregion
        #region CorrectName

        /// <summary>Remove all the invalid chars or replace the invalid chars by underscore</summary>
        public static string CorrectName(this string Name, char[] Chars, bool InvalidChars = true, bool RemoveInvalidChars = false)
        {
            #region Variables

            // Built one character at a time: each character is kept, replaced by one underscore,
            // or dropped when RemoveInvalidChars is true.
            string Result = "";
            bool Contains;

            #endregion

            for (int i = 0; i < Name.Length; i++)
            {
                // A char[] is an IList, so this uses the Contains overload for boxed values, which
                // compares chars by value.
                Contains = CUtils.Contains(Chars, Name[i]);

                // With InvalidChars true, Chars lists forbidden characters; with false, Chars
                // lists the only allowed ones. Example: Name a b with Chars holding a space gives
                // a_b, or ab when RemoveInvalidChars is set.
                if (Contains & InvalidChars || !Contains & !InvalidChars)
                {
                    Result += RemoveInvalidChars ? "" : "_";
                    continue;
                }

                Result += Name[i].ToString();
            }

            return Result;
        }
        #endregion

        #region CombineUrl

        public static string CombineUrl(string Url1, string Url2)
        {
            // A trailing slash makes the last segment of Url1 count as a folder. Without it,
            // relative resolution would replace that segment, so a base ending in /app plus x.xml
            // would lose app.
            if (!string.IsNullOrEmpty(Url1) && !Url1.EndsWith("/"))
                Url1 += "/";

            // Standard relative-URI rules apply, so an absolute Url2 replaces Url1 entirely and a
            // Url2 starting with / replaces the whole path; the result is the escaped absolute
            // form.
            return new Uri(new UriBuilder(Url1).Uri, Url2).AbsoluteUri;
        }
        #endregion

        #region GetParentUrl

        public static string GetParentUrl(string Url)
        {
            // Keeps everything up to and including the last slash: .../a/b.xml becomes .../a/, a
            // URL that already ends in / comes back unchanged, and a string without a slash is
            // returned as it is.
            int i = Url.LastIndexOf("/");

            if (i == -1)
                return Url;

            return Url.Substring(0, i + 1);
        }
        #endregion
        #endregion

        #region Network

        #region GetUserIdentity

        public static string GetUserIdentity()
        {
            // Joins the domain name and the user name with a single backslash.
            return Environment.UserDomainName + "\\" + Environment.UserName;
        }
        #endregion
        #endregion

        #region Processes

        #region StartProcess

        public static Process StartProcess(ProcessStartInfo StartInfo, bool Wait = false, int MilliSeconds = 0, bool? UseShellExecute = null, DataReceivedEventHandler OutputDataReceived = null, DataReceivedEventHandler ErrorDataReceived = null, EventHandler Exited = null)
        {
            // The caller's StartInfo object itself is assigned and then changed below, so the
            // flags set here stay on it after the call.
            var Process = new Process();
            Process.StartInfo = StartInfo;

            // UseShellExecute is overridden only when a value is given; otherwise the setting
            // already on StartInfo is kept.
            if (UseShellExecute.HasValue)
                Process.StartInfo.UseShellExecute = UseShellExecute.Value;

            // Handlers and Redirect flags must be set before Start to take effect. Redirection
            // also needs UseShellExecute false, or Start throws.
            if (OutputDataReceived != null)
            {
                Process.StartInfo.RedirectStandardOutput = true;
                Process.OutputDataReceived += OutputDataReceived;
            }

            if (ErrorDataReceived != null)
            {
                Process.StartInfo.RedirectStandardError = true;
                Process.ErrorDataReceived += ErrorDataReceived;
            }

            // Start throws when the file cannot be found or launched, and nothing in this method
            // catches the error.
            Process.Start();

            if (Exited != null)
            {
                // The Exited handler fires only while EnableRaisingEvents is true.
                Process.Exited += Exited;
                Process.EnableRaisingEvents = true;
            }

            // The asynchronous reads may begin only after Start. They follow the Redirect flags,
            // so a StartInfo that already asked for redirection is read asynchronously even when
            // no handler was passed.
            if (Process.StartInfo.RedirectStandardOutput)
                Process.BeginOutputReadLine();

            if (Process.StartInfo.RedirectStandardError)
                Process.BeginErrorReadLine();

            // CloseMainWindow does nothing to a process with no window on Windows, but Mono sends it SIGTERM.
            if (StartInfo.WindowStyle == ProcessWindowStyle.Hidden && Process.MainWindowHandle != IntPtr.Zero)
                Process.CloseMainWindow();

            // MilliSeconds 0 means waiting with no limit. With a limit, a process still running at
            // timeout is returned as it is, because the WaitForExit result is not checked.
            if (Wait)
                if (MilliSeconds != 0)
                    Process.WaitForExit(MilliSeconds);
                else
                    Process.WaitForExit();

            // The returned Process object is the caller's handle for watching, waiting on or
            // stopping the child.
            return Process;
        }
        
        public static Process StartProcess(string FileName, string Arguments, string WorkingDirectory, bool Wait = false, int MilliSeconds = 0, bool? UseShellExecute = null, DataReceivedEventHandler OutputDataReceived = null, DataReceivedEventHandler ErrorDataReceived = null, EventHandler Exited = null)
        {
            // Wraps the arguments in a new ProcessStartInfo; a null WorkingDirectory leaves the
            // default, which is the current directory.
            return StartProcess(new ProcessStartInfo(FileName, Arguments){ WorkingDirectory = WorkingDirectory }, Wait, MilliSeconds, UseShellExecute, OutputDataReceived, ErrorDataReceived, Exited);
        }
        
        public static Process StartProcess(string FileName, string Arguments, bool Wait = false, int MilliSeconds = 0, bool? UseShellExecute = null, DataReceivedEventHandler OutputDataReceived = null, DataReceivedEventHandler ErrorDataReceived = null, EventHandler Exited = null)
        {
            // Same as the overload above with no working directory set.
            return StartProcess(FileName, Arguments, null, Wait, MilliSeconds, UseShellExecute, OutputDataReceived, ErrorDataReceived, Exited);
        }
        
        public static Process StartProcess(string FileName, bool Wait = false, int MilliSeconds = 0, bool? UseShellExecute = null, DataReceivedEventHandler OutputDataReceived = null, DataReceivedEventHandler ErrorDataReceived = null, EventHandler Exited = null)
        {
            // File name only, with no arguments, passed through the chain of overloads.
            return StartProcess(FileName, null, Wait, MilliSeconds, UseShellExecute, OutputDataReceived, ErrorDataReceived, Exited);
        }
        #endregion

        #region OpenFileWithAssiciatedProgram

        public static Process OpenFileWithAssiciatedProgram(string FileName, string Arguments = null, string WorkingDirectory = null)
        {
            // The working directory defaults to the folder that holds FileName. UseShellExecute
            // stays at the ProcessStartInfo default, and the call does not wait.
            return StartProcess(new ProcessStartInfo(FileName, Arguments){ WorkingDirectory = !string.IsNullOrEmpty(WorkingDirectory) ? WorkingDirectory : Path.GetDirectoryName(FileName), WindowStyle = ProcessWindowStyle.Normal });
        }
        #endregion

        #region RunAs

        public static ProcessStartInfo GetRunAsProcessStartInfo(string FileName, string Arguments = null, string WorkingDirectory = null, bool RunAs = true)
        {
            // The runas verb asks the shell to start the program elevated, which applies only when
            // UseShellExecute is true; RunAs false leaves Verb null.
            return new ProcessStartInfo(FileName, Arguments) { WorkingDirectory = WorkingDirectory, Verb = RunAs ? "runas" : null };
        }

        public static ProcessStartInfo GetRunAsProcessStartInfo(string FileName, string Arguments, bool RunAs)
        {
            return GetRunAsProcessStartInfo(FileName, Arguments, null, RunAs);
        }
        public static ProcessStartInfo GetRunAsProcessStartInfo(string FileName, bool RunAs)
        {
            return GetRunAsProcessStartInfo(FileName, null, RunAs);
        }
        #endregion
        #region Windowless RunAs

        public static ProcessStartInfo GetWindowlessProcessStartInfo(string FileName, string Arguments = null, string WorkingDirectory = null, bool RunAs = true)
        {
            // Starts from the run-as setup, with RunAs again defaulting to true, then asks for no
            // console window and a hidden main window.
            var StartInfo = GetRunAsProcessStartInfo(FileName, Arguments, WorkingDirectory, RunAs);
            StartInfo.CreateNoWindow = true;
            StartInfo.RedirectStandardOutput = false;
            StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            return StartInfo;
        }
        public static ProcessStartInfo GetWindowlessProcessStartInfo(string FileName, string Arguments, bool RunAs)
        {
            return GetWindowlessProcessStartInfo(FileName, Arguments, null, RunAs);
        }
        public static ProcessStartInfo GetWindowlessProcessStartInfo(string FileName, bool RunAs)
        {
            return GetWindowlessProcessStartInfo(FileName, null, RunAs);
        }
        #endregion
        #region ShutDown/ Restart

        public static void ShutdownWindows(bool RunAs = true)
        {
            // shutdown with /s and /t 0 powers the machine off at once; it runs elevated through
            // runas unless RunAs is false.
            StartProcess(GetWindowlessProcessStartInfo("shutdown", "/s /t 0", RunAs));
        }

        public static void RestartWindows(bool RunAs = true)
        {
            // /r restarts the machine instead of powering it off, again with no delay.
            StartProcess(GetWindowlessProcessStartInfo("shutdown", "/r /t 0", RunAs));
        }
        #endregion
        #region Windowless Process

        public static Process StartWindowlessProcess(string FileName, string Arguments = null, string WorkingDirectory = null, bool Wait = false, int MilliSeconds = 0)
        {
            // RunAs false keeps Verb null, which matters because shell execution is turned off
            // below.
            var StartInfo = GetWindowlessProcessStartInfo(FileName, Arguments, WorkingDirectory, false);
            StartInfo.ErrorDialog = false;
            // With output redirected and shell execution off, StartProcess begins asynchronous
            // reads, so the child's output is drained even with no handler attached. ErrorDialog
            // false means no error dialog is shown when the start fails.
            StartInfo.RedirectStandardOutput = true;
            StartInfo.UseShellExecute = false;
            return StartProcess(StartInfo, Wait, MilliSeconds);
        }

        public static bool StartWindowlessProcessIfNotStarted(string FileName, ref Process Process, string Arguments = null, string WorkingDirectory = null, bool Wait = false, int MilliSeconds = 0, bool KeepExisting = false, bool CheckExactFileName = true)
        {
            // A tracked process that is still running means nothing is done and false is returned;
            // every other path returns true.
            if (Process != null && !Process.HasExited)
                return false;

            Process = null;

            // Candidates are found by file name without extension, so every process with that name
            // is considered, whatever folder it was started from.
            var Processes = Process.GetProcessesByName(Path.GetFileNameWithoutExtension(FileName));
            if (Processes != null)
                foreach (var p in Processes)
                    try
                    {
                        if (p.HasExited)
                            continue;

                        if (CheckExactFileName)
                        {
                            // With CheckExactFileName, a process whose main module path differs
                            // from FileName, ignoring case, is skipped. A process whose module
                            // cannot be read gives null and is treated as a match.
                            var MainModule = GetProcessMainModule(p);
                            if (MainModule != null && !InvariantCompare(MainModule.FileName, FileName))
                                continue;
                        }

                        // KeepExisting adopts a matching process, and the last match wins when
                        // several are running; otherwise each match is killed so a fresh process
                        // can be started.
                        if (KeepExisting)
                            Process = p;
                        else
                            p.Kill();
                    }
                    catch (Exception ex)
                    {
                        // Any exception for one process is written to the console, and the loop
                        // moves on to the next.
                        System.Console.WriteLine("Process Name = " + p.ProcessName + Environment.NewLine + "File Name = " + FileName + Environment.NewLine + ex);
                    }

            // Starts a new process unless an existing one was adopted; the ref Process then points
            // to whichever one is used.
            if (!KeepExisting || Process == null)
                Process = StartWindowlessProcess(FileName, Arguments, WorkingDirectory, Wait, MilliSeconds);

            return true;
        }
        #endregion

        #region StopProcess

        public static bool StopProcess(ref Process Process)
        {
            // Null means there is nothing to stop.
            if (Process == null)
                return false;

            // Result tells whether a kill was issued; it is false for a process that had already
            // exited.
            var Result = !Process.HasExited;

            if (Result)
                Process.Kill();

            // The reference is always cleared, so the caller's variable no longer points to the
            // old process.
            Process = null;

            return Result;
        }
        #endregion

        #region GetMainModule

        public static ProcessModule GetProcessMainModule(Process Process)
        {
            try
            {
                // Reading MainModule of another process can throw, for example when access is
                // denied; any exception is turned into null.
                return Process.MainModule;
            }
            catch
            {
                return null;
            }
        }
        #endregion

        public static bool IsDebuggerPresent(Process Process)
        {
            bool DebuggerPresent = false;
            // True only when the API call succeeds and reports a debugger; a failed call gives
            // false.
            return CheckRemoteDebuggerPresent(Process.Handle, ref DebuggerPresent) && DebuggerPresent;
        }
        #endregion

        #region ClickOnce Deployment

        #region IsRunningInClickOnceDeployment

        public static bool IsRunningInClickOnceDeployment()
        {
            // Microsoft detection runs first. The framework check returns false whenever the
            // Microsoft check succeeds, unless its own flag is set.
            return IsRunningInMicrosoftClickOnceDeployment() || IsRunningInFrameworkClickOnceDeployment();
        }
        #endregion

        #region IsLocalApplicationDataDirectory

        public static bool IsLocalApplicationDataDirectory(string DirectoryName, string Suffix = null)
        {
            // A null or empty directory name is never inside the folder.
            if (string.IsNullOrEmpty(DirectoryName))
                return false;

            // The current user's local application data folder, extended with Suffix through
            // Path.Combine when one is given.
            var ApplicationDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            if (!string.IsNullOrEmpty(Suffix))
                ApplicationDataFolder = Path.Combine(ApplicationDataFolder, Suffix);

            // Quick path: a direct prefix match, ignoring case under the current culture.
            if (DirectoryName.StartsWith(ApplicationDataFolder, StringComparison.CurrentCultureIgnoreCase))
                return true;

            //User with a different permission have a different local folder (on different drives)
            var p1 = DirectoryName.IndexOf(Path.DirectorySeparatorChar);
            if (p1 == -1)
                return false;

            // The fallback compares paths in three parts: the text before the second separator
            // must match, the third component (the user folder) is skipped, and the rest must
            // start with the same tail of the app data folder.
            p1 = DirectoryName.IndexOf(Path.DirectorySeparatorChar, p1 + 1);
            if (p1 == -1)
                return false;

            var p2 = DirectoryName.IndexOf(Path.DirectorySeparatorChar, p1 + 1);
            if (p2 == -1)
                return false;

            var p3 = ApplicationDataFolder.IndexOf(Path.DirectorySeparatorChar);
            if (p3 == -1)
                return false;

            p3 = ApplicationDataFolder.IndexOf(Path.DirectorySeparatorChar, p3 + 1);
            if (p3 == -1)
                return false;

            var p4 = ApplicationDataFolder.IndexOf(Path.DirectorySeparatorChar, p3 + 1);
            if (p4 == -1)
                return false;

            // Example: C:\Users\A\AppData\Local\Apps\2.0\x against
            // C:\Users\B\AppData\Local\Apps\2.0\ compares C:\Users on both sides, then checks that
            // \AppData\Local\Apps\2.0\x starts with \AppData\Local\Apps\2.0\, which gives true.
            if (!InvariantCompare(DirectoryName.Substring(0, p1), ApplicationDataFolder.Substring(0, p3)))
                return false;

            // The tail check ignores case under the current culture; a path with fewer than three
            // separators has already returned false above.
            return DirectoryName.Substring(p2).StartsWith(ApplicationDataFolder.Substring(p4), StringComparison.CurrentCultureIgnoreCase);
        }
        #endregion

        #region IsRunningInMicrosoftClickOnceDeployment

        public static bool IsRunningInMicrosoftClickOnceDeployment()
        {
            //settings parameter
            if (MicrosoftClickOnceDeployment)
                return true;

            // GetEntryAssembly gives null when the process was not started from a managed
            // executable, and then no deployment is reported.
            var Assembly = System.Reflection.Assembly.GetEntryAssembly();
            if (Assembly == null)
                return false;

            var FilePath = Path.GetDirectoryName(Assembly.Location);

            // Requires the executable to live under LocalApplicationData\Apps\2.0 and a file named
            // after the assembly, with the .cdf-ms extension, to sit beside it.
            return IsLocalApplicationDataDirectory(FilePath, @"Apps\2.0\")
                && File.Exists(Path.Combine(FilePath, Path.GetFileNameWithoutExtension(Assembly.Location) + ".cdf-ms"));
        }
        #endregion
        #region IsRunningInFrameworkClickOnceDeployment

        public static bool IsRunningInFrameworkClickOnceDeployment()
        {
            //settings parameter
            if (FrameworkClickOnceDeployment)
                return true;

            // The two detections stay exclusive unless a flag forces them, so a Microsoft
            // deployment is not also reported as a framework deployment.
            if (IsRunningInMicrosoftClickOnceDeployment())
                return false;

            var Assembly = System.Reflection.Assembly.GetEntryAssembly();
            if (Assembly == null)
                return false;

            var FilePath = Path.GetDirectoryName(Assembly.Location);

            // Any folder under local application data qualifies here, provided a file with the
            // same name and the application extension sits beside the executable.
            return IsLocalApplicationDataDirectory(FilePath)
                && File.Exists(Path.Combine(FilePath, Path.GetFileNameWithoutExtension(Assembly.Location) + ApplicationFileExtension));
        }
        #endregion

        #region GetClickOnceActivationArguments

        public static string GetClickOnceActivationArguments()
        {
            if (System.Deployment.Application.ApplicationDeployment.IsNetworkDeployed)
            {
                // ActivationData holds the arguments given when the application was activated;
                // only the first one is returned.
                string[] Arguments = AppDomain.CurrentDomain.SetupInformation.ActivationArguments.ActivationData;

                // The string[] overload of IsNullOrEmpty also treats an array of only empty
                // strings as empty, which gives null; an array of an empty string then x returns
                // the empty first element.
                if (!IsNullOrEmpty(Arguments))
                    return Arguments[0];
            }

            return null;
        }
        #endregion
        #region IsFirstRun

        public static bool IsFirstRun()
        {
            // The && order matters: CurrentDeployment is read only when the application is network
            // deployed, because it throws otherwise.
            return System.Deployment.Application.ApplicationDeployment.IsNetworkDeployed && System.Deployment.Application.ApplicationDeployment.CurrentDeployment.IsFirstRun;
        }
        #endregion

        #region GetCommandLinePieces

        public static bool GetCommandLinePieces(string CommandLine, ref string FileName, ref string Arguments)
        {
            var Extension = ExeFileExtension;
            // The first .exe wins, ignoring case, and .dll is tried only when no .exe appears.
            // FileName and Arguments stay untouched when false is returned.
            var Position = CommandLine.IndexOf(Extension, StringComparison.InvariantCultureIgnoreCase); //".exe"
            if (Position == -1)
            {
                Extension = DllFileExtension;
                Position = CommandLine.IndexOf(Extension, StringComparison.InvariantCultureIgnoreCase); //".dll"
                if (Position == -1)
                    return false;
            }

            FileName = CommandLine.Substring(0, Position + Extension.Length).TrimStart('"');
            Arguments = CommandLine.Substring(Position + Extension.Length).TrimStart('"').Trim();

            return true;
        }
        
        public static string GetUnInstallString(string ApplicationName)
        {
            // Only the current user's uninstall entries are searched; when the key does not exist,
            // OpenSubKey gives null and the method returns null.
            using (var UnInstall = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(UnInstallRegistryPath))
                if (UnInstall != null)
                    foreach (string Key in UnInstall.GetSubKeyNames())
                    {
                        // Each subkey is disposed after its check. The first whose DisplayName
                        // equals ApplicationName, ignoring case, supplies the result, and a
                        // non-string UninstallString value comes back as null.
                        using (var SubKey = UnInstall.OpenSubKey(Key))
                            if (SubKey != null && string.Equals(SubKey.GetValue("DisplayName") as string, ApplicationName, StringComparison.CurrentCultureIgnoreCase))
                                return SubKey.GetValue("UninstallString") as string;
                    }

            return null;
        }
        
        /// <summary>Starts the uninstall process for an application. Returns null if not found.</summary>
        public static Process UnInstall(string ApplicationName)
        {
            var UninstallString = GetUnInstallString(ApplicationName);

            if (string.IsNullOrEmpty(UninstallString))
                return null;

            string FileName = null, Arguments = null;
            // Splits the stored command line into executable path and arguments; an entry that
            // names neither an exe nor a dll gives null.
            if (!GetCommandLinePieces(UninstallString, ref FileName, ref Arguments))
                return null;

            // Started with default settings and without waiting; the returned Process lets the
            // caller wait for the uninstaller.
            return StartProcess(FileName, Arguments);
        }
        #endregion
        #endregion
        
        #region WMI

        public static string GetProcessCommandLine(ManagementObjectCollection Instances, int ProcessID)
        {
            // Scans the WMI instances in order, and the first with a matching ProcessId wins. A
            // match with no CommandLine gives an empty string while no match gives null, so the
            // two cases can be told apart.
            foreach (ManagementBaseObject Instance in Instances)
                if (ProcessID == Convert.ToInt32(Instance["ProcessId"]))
                    return GetNotNullStringValue(Instance["CommandLine"]);

            return null;
        }

        public static string GetProcessCommandLine(int ProcessID)
        {
            // Fetches every Win32_Process instance and then scans them; both the class and the
            // collection are disposed when done.
            using (var SearcherManagementClass = new ManagementClass("Win32_Process"))
            using (var Instances = SearcherManagementClass.GetInstances())
                return GetProcessCommandLine(Instances, ProcessID);
        }
        #endregion
        #region SVN

        public static void CommitSVNDirectory(string Directory)
        {
            // Each SVN helper runs svn.exe with shell execution off and waits with no time limit;
            // the commit always uses the fixed message automatic.
            StartProcess(new ProcessStartInfo("svn.exe", "commit -m \"automatic\"") { WorkingDirectory = Directory }, true, UseShellExecute: false);
        }

        public static void UpdateSVNDirectory(string Directory)
        {
            StartProcess(new ProcessStartInfo("svn.exe", "update") { WorkingDirectory = Directory }, true, UseShellExecute: false);
        }

        public static void AddFileToSVN(string FileName)
        {
            // The file name is quoted so that spaces survive. No working directory is set, so a
            // relative path resolves against the current directory.
            StartProcess(new ProcessStartInfo("svn.exe", "add \"" + FileName + "\""), true, UseShellExecute: false);
        }
        #endregion

        #region Status

        /// <summary>Gets a collection of informations about the current running process.</summary>
        public static Dictionary<string, object> GetProcessStatus()
        {
            // Each value is stored as the live object, such as a CultureInfo or a TimeSpan, not as
            // text; Dictionary.Add would throw on a duplicate key.
            Process Process = Process.GetCurrentProcess();
            var Result = new Dictionary<string, object>();

            Result.Add("OSVersion", Environment.OSVersion);
            Result.Add("MachineName", Environment.MachineName);
            Result.Add("UserName", Environment.UserName);
            Result.Add("UserDomainName", Environment.UserDomainName);
            Result.Add("ProcessorCount", Environment.ProcessorCount);
            Result.Add("Is64BitProcess", Environment.Is64BitProcess);
            Result.Add("Is64BitOperatingSystem", Environment.Is64BitOperatingSystem);
            Result.Add("CommonLanguageRuntimeVersion", Environment.Version);
            Result.Add("CurrentCulture", CultureInfo.CurrentCulture);
            Result.Add("CurrentCulture.LCID", CultureInfo.CurrentCulture.LCID);
            Result.Add("CurrentCulture.Calendar", CultureInfo.CurrentCulture.Calendar);
            Result.Add("CurrentUICulture", CultureInfo.CurrentUICulture);
            Result.Add("CurrentUICulture.LCID", CultureInfo.CurrentUICulture.LCID);
            Result.Add("CurrentUICulture.Calendar", CultureInfo.CurrentUICulture.Calendar);
            Result.Add("InstalledUICulture", CultureInfo.InstalledUICulture);
            Result.Add("InstalledUICulture.LCID", CultureInfo.InstalledUICulture.LCID);
            Result.Add("InstalledUICulture.Calendar", CultureInfo.InstalledUICulture.Calendar);
            Result.Add("TimeZone.StandardName", TimeZone.CurrentTimeZone.StandardName);
            Result.Add("TimeZone.DaylightName", TimeZone.CurrentTimeZone.DaylightName);
            Result.Add("CurrentRegion", RegionInfo.CurrentRegion.DisplayName);
            // Time since the system started, built from the millisecond count in TickCount.
            Result.Add("MachineRunningDuration", TimeSpan.FromMilliseconds(Environment.TickCount));
            Result.Add("CurrentDirectory", Environment.CurrentDirectory);
            Result.Add("CommandLine", Environment.CommandLine);
            Result.Add("SystemDirectory", Environment.SystemDirectory);
            Result.Add("SystemPageSize", Environment.SystemPageSize);
            Result.Add("ProcessID", Process.Id);
            Result.Add("Handle", Process.Handle);
            Result.Add("HandleCount", Process.HandleCount);
            Result.Add("BasePriority", Process.BasePriority);
            Result.Add("ProcessName", Process.ProcessName);
            Result.Add("Modules.Count", Process.Modules.Count);
            Result.Add("Threads.Count", Process.Threads.Count);
            Result.Add("MainModule.ModuleName", Process.MainModule.ModuleName);
            Result.Add("MainModule.FileName", Process.MainModule.FileName);
            Result.Add("MainModule.FileVersionInfo.InternalName", Process.MainModule.FileVersionInfo.InternalName);
            Result.Add("MainModule.FileVersionInfo.OriginalFilename", Process.MainModule.FileVersionInfo.OriginalFilename);
            Result.Add("MainModule.FileVersionInfo.FileVersion", Process.MainModule.FileVersionInfo.FileVersion);
            Result.Add("MainModule.FileVersionInfo.FileDescription", Process.MainModule.FileVersionInfo.FileDescription);

            Result.Add("PriorityBoostEnabled", Process.PriorityBoostEnabled);
            // Keys that end in # hold 64-bit byte counts.
            Result.Add("NonpagedSystemMemorySize#", Process.NonpagedSystemMemorySize64);
            Result.Add("PagedMemorySize#", Process.PagedMemorySize64);
            Result.Add("PagedSystemMemorySize#", Process.PagedSystemMemorySize64);
            Result.Add("PeakPagedMemorySize#", Process.PeakPagedMemorySize64);
            Result.Add("PeakVirtualMemorySize#", Process.PeakVirtualMemorySize64);
            Result.Add("PeakWorkingSet#", Process.PeakWorkingSet64);
            Result.Add("PrivateMemorySize#", Process.PrivateMemorySize64);
            Result.Add("VirtualMemorySize#", Process.VirtualMemorySize64);
            Result.Add("WorkingSet#", Process.WorkingSet64);

            Result.Add("StartTime", Process.StartTime);
            Result.Add("PrivilegedProcessorTime", Process.PrivilegedProcessorTime);
            Result.Add("TotalProcessorTime", Process.TotalProcessorTime);
            Result.Add("UserProcessorTime", Process.UserProcessorTime);

            // Environment variables get the (EV) prefix so they cannot collide with the fixed keys
            // above; their names are unique within the environment block.
            foreach (DictionaryEntry e in Environment.GetEnvironmentVariables())
                Result.Add("(EV)" + e.Key, e.Value);

            return Result;
        }
        #endregion
        #region Values
        #region IsNull

        public static bool IsNull(object Value)
        {
            // DBNull counts as null here, so database fields with no value take the same paths as
            // a C# null throughout the value helpers.
            return Value == null || Value is DBNull;
        }

        public static object GetNullIfDBNull(object Value) //Xml serialize...
        {
            if (Value is DBNull)
                return null;

            return Value;
        }

        /// <summary>
        /// The reverse direction: a C# null becomes DBNull.Value, the form used for an empty
        /// database field.
        /// </summary>
        public static object GetDBNullIfNull(object Value)
        {
            if (Value == null)
                return DBNull.Value;

            return Value;
        }
        #endregion
        #region IsEmptyValueOrNullOrEmptyArray
        
        /// <summary>
        /// Null, DBNull and zero-length arrays count as empty. Type must be non-null once Value is
        /// not null, because Type.IsArray is read next.
        /// </summary>
        public static bool IsEmptyValue(object Value, Type Type)
        {
            //null or Empty
            if (IsNull(Value) || (Type.IsArray && Value is Array && (Value as Array).Length == 0))
                return true;
            // Boxed Equals compares type and value, so 0 with typeof(int) is empty but 0L with
            // typeof(int) is not; for a non-empty array the reference comparison is false.
            return Value.Equals(GetEmptyValue(Type));
        }
        #endregion
        #region IsNullOrEmptyString

        public static bool IsNullOrEmptyString(object Value)
        {
            // Any non-string value, such as the int 5, also counts as empty, because the as cast
            // yields null.
            return IsNull(Value) || string.IsNullOrEmpty(Value as string);
        }

        public static bool IsNullOrWhiteSpace(object Value)
        {
            // Same rule as above, and a string of only white space counts as empty too.
            return IsNull(Value) || string.IsNullOrWhiteSpace(Value as string);
        }
        #endregion
        #region GetEmptyValue

        public static object GetEmptyValue(Type Type)
        {
            // Each branch returns a boxed value of exactly the requested type, so callers can
            // unbox it directly and the Equals in IsEmptyValue can match.
            if (Type == null) //if no type.-> empty int
                return 0;
            if (Type == typeof(bool))
                return false;
            if (Type == typeof(byte))
                return (byte)0;
            if (Type == typeof(sbyte))
                return (sbyte)0;
            if (Type == typeof(byte[]))
                return new byte[0];
            if (Type == typeof(short))
                return (short)0;
            if (Type == typeof(ushort))
                return (ushort)0;
            if (Type == typeof(int))
                return 0;
            if (Type == typeof(uint))
                return 0U;
            if (Type == typeof(long))
                return 0L;
            if (Type == typeof(ulong))
                return 0UL;
            if (Type == typeof(float))
                return 0f;
            if (Type == typeof(double))
                return 0d;
            if (Type == typeof(decimal))
                return decimal.Zero;
            // DateTime.MinValue here, unlike GetEmptyInvariantStringValue, which uses today's
            // date.
            if (Type == typeof(DateTime))
                return DateTime.MinValue;
            if (Type == typeof(Guid))
                return Guid.Empty;
            if (Type == typeof(string))
                return "";
            // Enum.GetValues returns the values sorted by their underlying binary value, so this
            // is the lowest member in that order, not necessarily the first one declared.
            if (Type.IsEnum)
                return Enum.GetValues(Type).GetValue(0); //first enum value

            // Any other type, including Nullable types and classes, has no empty value and gets
            // null.
            return null;
        }
        #endregion
        #region GetNotNull
        public static object GetNotNullValue(object Value, Type Type, IFormatProvider Provider, bool ThrowException = true)
        {
            // Null and DBNull become the type's empty value with no conversion; anything else goes
            // through ConvertValue with the given culture.
            if (IsNull(Value))
                return GetEmptyValue(Type);

            return ConvertValue(Value, Type, Provider, ThrowException);
        }

        public static object GetNotNullValue(object Value, Type Type, bool ThrowException = true)
        {
            // Depends on the culture: under a culture with a comma as decimal separator, the
            // string 1,5 converts to the double 1.5.
            return GetNotNullValue(Value, Type, CultureInfo.CurrentCulture, ThrowException);
        }

        public static object GetNotNullInvariantValue(object Value, Type Type, bool ThrowException = true)
        {
            // Invariant culture, so 1.5 parses with a dot whatever the user settings are; the
            // invariant string formatters use this.
            return GetNotNullValue(Value, Type, CultureInfo.InvariantCulture, ThrowException);
        }

        public static T GetNotNullValue<T>(object Value, bool ThrowException = true)
        {
            // For a type GetEmptyValue does not know, a null input gives null, which casts to a
            // reference or Nullable T but throws for other value types.
            return (T)GetNotNullValue(Value, typeof(T), ThrowException);
        }

        public static string GetNotNullStringValue(object Value, bool ThrowException = true)
        {
            // The typed wrappers pass their exact type, so the unboxing cast matches the boxed
            // result of GetEmptyValue or ConvertValue.
            return (string)GetNotNullValue(Value, typeof(string), ThrowException);
        }

        public static byte GetNotNullByteValue(object Value, bool ThrowException = true)
        {
            return (byte)GetNotNullValue(Value, typeof(byte), ThrowException);
        }

        public static byte[] GetNotNullByteArrayValue(object Value, bool ThrowException = true)
        {
            return (byte[])GetNotNullValue(Value, typeof(byte[]), ThrowException);
        }

        public static sbyte GetNotNullSByteValue(object Value, bool ThrowException = true)
        {
            return (sbyte)GetNotNullValue(Value, typeof(sbyte), ThrowException);
        }

        public static short GetNotNullShortValue(object Value, bool ThrowException = true)
        {
            return (short)GetNotNullValue(Value, typeof(short), ThrowException);
        }

        public static ushort GetNotNullUShortValue(object Value, bool ThrowException = true)
        {
            return (ushort)GetNotNullValue(Value, typeof(ushort), ThrowException);
        }

        public static int GetNotNullIntValue(object Value, bool ThrowException = true)
        {
            return (int)GetNotNullValue(Value, typeof(int), ThrowException);
        }

        public static uint GetNotNullUIntValue(object Value, bool ThrowException = true)
        {
            return (uint)GetNotNullValue(Value, typeof(uint), ThrowException);
        }

        public static long GetNotNullLongValue(object Value, bool ThrowException = true)
        {
            return (long)GetNotNullValue(Value, typeof(long), ThrowException);
        }

        public static ulong GetNotNullULongValue(object Value, bool ThrowException = true)
        {
            return (ulong)GetNotNullValue(Value, typeof(ulong), ThrowException);
        }

        public static decimal GetNotNullDecimalValue(object Value, bool ThrowException = true)
        {
            return (decimal)GetNotNullValue(Value, typeof(decimal), ThrowException);
        }

        public static float GetNotNullFloatValue(object Value, bool ThrowException = true)
        {
            return (float)GetNotNullValue(Value, typeof(float), ThrowException);
        }

        public static double GetNotNullDoubleValue(object Value, bool ThrowException = true)
        {
            return (double)GetNotNullValue(Value, typeof(double), ThrowException);
        }

        public static DateTime GetNotNullDateTimeValue(object Value, bool ThrowException = true)
        {
            return (DateTime)GetNotNullValue(Value, typeof(DateTime), ThrowException);
        }

        public static bool GetNotNullBoolValue(object Value, bool ThrowException = true)
        {
            return (bool)GetNotNullValue(Value, typeof(bool), ThrowException);
        }

        public static Guid GetNotNullGuidValue(object Value, bool ThrowException = true)
        {
            return (Guid)GetNotNullValue(Value, typeof(Guid), ThrowException);
        }
        #endregion
        #region ConvertValue

        public static object ConvertValue(object Value, Type Type, IFormatProvider Provider, bool ThrowException = true)
        {
            // Value must be non-null, because GetType is called on it; the GetNotNull callers
            // handle null first. A value already of the target type is returned as it is, with no
            // culture processing.
            if (Value.GetType() != Type)
                try
                {
                    // Guid does not implement IConvertible, so Convert.ChangeType cannot handle
                    // it, and both directions are done by hand.
                    if (Value is Guid && Type == typeof (string))
                        return Value.ToString();
                    if (Value is string && Type == typeof (Guid))
                        return Guid.Parse(Value.ToString());

                    // ChangeType uses Provider for parsing and formatting, for example a string to
                    // decimal or a double to string.
                    return Convert.ChangeType(Value, Type, Provider);
                }
                catch(Exception ex)
                {
                    // With ThrowException false, a failed conversion quietly gives the type's
                    // empty value, such as 0 for int when the text is abc; otherwise the original
                    // error is kept as the inner exception.
                    if (ThrowException)
                        throw new Exception("\"ConvertValue\" type mismatch !", ex);
                    else
                        return GetEmptyValue(Type);
                }

            return Value;
        }

        public static object ConvertValue(object Value, Type Type, bool ThrowException = true)
        {
            return ConvertValue(Value, Type, CultureInfo.CurrentCulture, ThrowException);
        }

        public static T ConvertValue<T>(object Value)
        {
            #region Variables
            
            Type Type = typeof(T);

            #endregion

            // For a Nullable such as int?, the value is converted to the underlying int, and the
            // boxed int then unboxes to int?, because Convert.ChangeType cannot target Nullable
            // directly.
            if (Type.IsGenericType && Type.GetGenericTypeDefinition().Equals(typeof(Nullable<>))) //nullable type
            {
                NullableConverter nc = new NullableConverter(Type);
                return (T)Convert.ChangeType(Value, nc.UnderlyingType);
            }

            // No provider is passed, so the current culture applies.
            return (T)Convert.ChangeType(Value, Type);
        }
        #endregion
        #region ConvertToStringWithTrailingZeros
        
        /// <summary>
        /// Pads with leading zeros to ZeroCount digits: 42 with 5 gives 00042, and 123456 with 5
        /// comes back unchanged. For negatives the sign stays outside the padding, so -42 with 5
        /// gives -00042.
        /// </summary>
        public static string ConvertToStringWithTrailingZeros(long Value, int ZeroCount)
        {
            //many characters as zero's
            if (Value.ToString().Length >= ZeroCount)
                return Value.ToString();

            return String.Format("{0:D" + ZeroCount.ToString() + "}", Value);
        }
        #endregion
        #region Compare and Bigger
        public static bool IsValueInLimits(object Value, double? MaxValue, double? MinValue, bool Intelligent, ref bool? Bigger)
        {
            // Value is converted to double under invariant culture, so a string must use a dot as
            // separator; a null bound means that side has no limit.
            var Val = (double)Convert.ChangeType(Value, typeof(double), CultureInfo.InvariantCulture);

            // Intelligent handles reversed limits by raising MaxValue to MinValue, so only
            // MinValue itself passes. Example: Max 3, Min 5, Intelligent: 4 is below 5 and fails
            // with Bigger false, while 5 passes; without Intelligent, 4 exceeds 3 and fails with
            // Bigger true.
            if (Intelligent && MaxValue.HasValue && MinValue.HasValue
                && MaxValue < MinValue && MaxValue.HasValue && MinValue.HasValue)
            {
                MaxValue = MinValue;
            }

            // Bigger is set only on failure, true above the maximum and false below the minimum,
            // and keeps the caller's value when the value is within limits.
            if (MaxValue.HasValue && Val > MaxValue && MaxValue.HasValue)
            {
                Bigger = true;
                return false;
            }

            if (MinValue.HasValue && Val < MinValue && MinValue.HasValue)
            {
                Bigger = false;
                return false;
            }

            return true;
        }
        
        public static bool IsValueInLimits(object Value, double? MaxValue, double? MinValue, bool Intelligent)
        {
            // Starts Bigger as null and discards it, so only the pass or fail result is returned.
            bool? Bigger = null;
            return IsValueInLimits(Value, MaxValue, MinValue, Intelligent, ref Bigger);
        }
        #endregion
        #region Swap

        /// <summary>
        /// Exchanges two variables through a temporary; RepaceItem uses it to put its two indices
        /// in order.
        /// </summary>
        public static void Swap<T>(ref T Value1, ref T Value2)
        {
            T Arg = Value1;
            Value1 = Value2;
            Value2 = Arg;
        }

        /// <summary>
        /// Size is a struct passed by value, so the caller's variable is untouched and the swapped
        /// copy is returned.
        /// </summary>
        public static Size Swap(Size Size)
        {
            int Width = Size.Width;
            Size.Width = Size.Height;
            Size.Height = Width;
            return Size;
        }

        public static SizeF Swap(SizeF Size)
        {
            float Width = Size.Width;
            Size.Width = Size.Height;
            Size.Height = Width;
            return Size;
        }

        /// <summary>
        /// Returns the argument with Width and Height exchanged.
        /// </summary>
        public static SizeD Swap(SizeD Size)
        {
            double Width = Size.Width;
            Size.Width = Size.Height;
            Size.Height = Width;
            return Size;
        }

        /// <summary>
        /// Point is a struct, so this returns a copy with X and Y exchanged.
        /// </summary>
        public static Point Swap(Point Point)
        {
            int X = Point.X;
            Point.X = Point.Y;
            Point.Y = X;
            return Point;
        }

        public static PointF Swap(PointF Point)
        {
            float X = Point.X;
            Point.X = Point.Y;
            Point.Y = X;
            return Point;
        }

        /// <summary>
        /// Exchanges X and Y on the argument and returns it.
        /// </summary>
        public static PointD Swap(PointD Point)
        {
            double X = Point.X;
            Point.X = Point.Y;
            Point.Y = X;
            return Point;
        }
        #endregion
        #endregion
    }
}
