/*
 * Static file-system helper shared by the whole library. It holds naming constants (resource
 * names, extensions, dialog filter strings, date formats and byte units) and caches process facts
 * such as the entry assembly, the default store location and the large-address flag. Type
 * initialization wraps the CSpecialFolder names in braces, lifts the path length limit by
 * reflection, and loads two lists of assembly search folders from XML files in the file-store
 * directory. Working out that directory in turn reads the entry assembly's product name and
 * version. Other helpers copy, delete, compare, enumerate and version files, and translate paths
 * to and from "{SpecialFolder}" tokens.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Linq;

using Framework.Serialization;
using Framework.Utils;

namespace Framework.IO
{
    using Exception = System.Exception;
    public static class CIOHelper
    {
        /// <summary>
        /// Every image name below is this prefix plus a file name, so changing the prefix renames
        /// all of them together.
        /// </summary>
        public const string ResourcePrefix = "Framework.IO.Resources.";

        public const string AudioFileImage = ResourcePrefix + "AudioFile.png";
        public const string DeleteFileImage = ResourcePrefix + "DeleteFile.png";
        public const string EMailImage = ResourcePrefix + "EMail.png";
        public const string ExcelFileImage = ResourcePrefix + "ExcelFile.png";
        public const string CsvFileImage = ResourcePrefix + "CsvFile.png";
        public const string HtmlFileImage = ResourcePrefix + "HtmlFile.png";
        public const string ImageFileImage = ResourcePrefix + "ImageFile.png";
        public const string LoadFileImage = ResourcePrefix + "LoadFile.png";
        public const string NoneFileImage = ResourcePrefix + "NoneFile.png";
        public const string PdfFileImage = ResourcePrefix + "PdfFile.png";
        public const string PowerPointFileImage = ResourcePrefix + "PowerPointFile.png";
        public const string SaveFileImage = ResourcePrefix + "SaveFile.png";
        public const string TextFileImage = ResourcePrefix + "TextFile.png";
        public const string UnknownFileImage = ResourcePrefix + "UnknownFile.png";
        public const string VideoFileImage = ResourcePrefix + "VideoFile.png";
        public const string ViewFileImage = ResourcePrefix + "ViewFile.png";
        public const string WordFileImage = ResourcePrefix + "WordFile.png";
        public const string XmlFileImage = ResourcePrefix + "XmlFile.png";

        #region File Extensions And Filters

        public const string AccessDatabaseFileExtension = ".mdb";
        public const string SQLiteDatabaseFileExtension = ".db";
        public const string WordFileExtension = ".doc";
        public const string WordOpenXmlFileExtension = ".docx";
        public const string ExcelFileExtension = ".xls";
        public const string ExcelOpenXmlFileExtension = ".xlsx";
        public const string OpenDocumentFileExtension = ".odt";
        public const string CsvFileExtension = ".csv";
        public const string RichTextFileExtension = ".rtf";
        public const string TextFileExtension = ".txt";
        public const string HtmlFileExtension = ".html";
        public const string MhtFileExtension = ".mht";
        public const string PdfFileExtension = ".pdf";
        public const string XmlFileExtension = ".xml";
        public const string XamlFileExtension = ".xaml";
        public const string PngFileExtension = ".png";
        public const string SvgFileExtension = ".svg";
        public const string DxfFileExtension = ".dxf";
        public const string DwgFileExtension = ".dwg";
        public const string ExeFileExtension = ".exe";
        public const string DllFileExtension = ".dll";
        public const string LayoutFileExtension = ".lyt";
        public const string LogFileExtension = ".log";
        public const string DeployFileExtension = ".deploy";
        public const string XFileExtension = ".x";

        /// <summary>
        /// Each filter has the form "Description|*pattern". Several can be joined with "|" into one
        /// multi-entry dialog filter, which CombineFileFilters does.
        /// </summary>
        public const string AccessDatabaseFilesFilter = "Access Files|*" + AccessDatabaseFileExtension;
        public const string SQLiteDatabaseFilesFilter = "SQLite Files|*" + SQLiteDatabaseFileExtension;
        public const string WordFilesFilter = "Word Files|*" + WordFileExtension;
        public const string WordOpenXmlFilesFilter = "Word Open Xml Files|*" + WordOpenXmlFileExtension;
        public const string ExcelFilesFilter = "Excel Files|*" + ExcelFileExtension;
        public const string ExcelOpenXmlFilesFilter = "Excel Open Xml Files|*" + ExcelOpenXmlFileExtension;
        public const string OpenDocumentFilesFilter = "Open Document Files|*" + OpenDocumentFileExtension;
        public const string CsvFilesFilter = "Csv Files|*" + CsvFileExtension;
        public const string RichTextFilesFilter = "Rich Text Files|*" + RichTextFileExtension;
        public const string TextFilesFilter = "Text Files|*" + TextFileExtension;
        public const string HtmlFilesFilter = "Html Files|*" + HtmlFileExtension;
        public const string MhtFilesFilter = "Mht Files|*" + MhtFileExtension;
        public const string PdfFilesFilter = "Pdf Files|*" + PdfFileExtension;
        public const string XmlFilesFilter = "Xml Files|*" + XmlFileExtension;
        public const string XamlFilesFilter = "Xaml Files|*" + XamlFileExtension;
        public const string PngFilesFilter = "Png Files|*" + PngFileExtension;
        public const string SvgFilesFilter = "Svg Files|*" + SvgFileExtension;
        public const string DxfFilesFilter = "Dxf Files|*" + DxfFileExtension;
        public const string DwgFilesFilter = "Dwg Files|*" + DwgFileExtension;
        public const string ExeFilesFilter = "Executable Files|*" + ExeFileExtension;
        public const string DllFilesFilter = "Dll Files|*" + DllFileExtension;
        public const string LayoutFilesFilter = "Layout Files|*" + LayoutFileExtension;
        public const string LogFilesFilter = "Log Files|*" + LogFileExtension;
        public const string DeployFilesFilter = "Deploy Files|*" + DeployFileExtension;
        public const string XFilesFilter = "X Files|*" + XFileExtension;
        public const string AllFilesFilter = "All Files|*.*";
        public const string AllSupportedFilesText = "All Supported Files";
        /// <summary>
        /// Is static readonly rather than const because it is built by a method call. Its value is
        /// "Excel Open Xml Files|*.xlsx|Excel Files|*.xls", which has four parts, so
        /// GetFileExtensionFromFileFilter returns null for it.
        /// </summary>
        public static readonly string AllExcelFilesFilter = CIOHelper.CombineFileFilters(ExcelOpenXmlFilesFilter, ExcelFilesFilter);

        #endregion

        /// <summary>
        /// Runs GetUserName during type initialization. It can be overwritten afterwards to change
        /// the name the rest of the program sees.
        /// </summary>
        public static string UserName { get; set; } = GetUserName();

        /// <summary>
        /// The formats use dots between date and time parts, so the formatted text contains no
        /// colons or slashes and can be used inside a file name.
        /// </summary>
        public const string DateFileNameFormat = "yyyy.MM.dd";
        public const string TimeFileNameFormat = "HH.mm.ss.fff";
        public const string DateTimeFileNameFormat = "yyyy.MM.dd " + TimeFileNameFormat;

        public const int MAX_PATH = 260;
        public const int USEABLE_MAX_PATH = MAX_PATH - 1;
        /// <summary>
        /// The maximum number of attempts CallFileAccessMethod makes before giving up.
        /// </summary>
        public const int FileAccessTryCount = 5;

        public const string AssemblyPathsFileName = "AssemblyPaths.xml";
        public const string AssemblySourceCodePathsFileName = "AssemblySourceCodePaths.xml";

        /// <summary>
        /// Binary units, each 1024 times the one before; GetMemorySizeText uses them as thresholds
        /// and divisors, and KB sizes the copy buffers.
        /// </summary>
        public const ulong KB = 1024L;
        public const ulong MB = 1048576L;
        public const ulong GB = 1073741824L;
        public const ulong TB = 1099511627776L;
        public const ulong PB = 1125899906842624L;
        public const ulong EB = 1152921504606846976L;

        /// <summary>
        /// None means not yet resolved. The getter replaces it on first read, and assigning None
        /// later makes the next read resolve it again.
        /// </summary>
        private static CFileStoreType FDefaultStoreType = CFileStoreType.None;

        public static CFileStoreType DefaultStoreType
        {
            get
            {
                if (FDefaultStoreType == CFileStoreType.None)
                {
                    // A normal executable has an entry assembly and gets the per-user
                    // ApplicationData store. Without one, for example when the process is hosted
                    // by ASP.NET, the application folder is used.
                    if (Assembly.GetEntryAssembly() != null)
                        FDefaultStoreType = CFileStoreType.ApplicationData;
                    else
                        FDefaultStoreType = CFileStoreType.ApplicationFolder;
                }
                return FDefaultStoreType;
            }
            set { FDefaultStoreType = value; }
        }

        /// <summary>
        /// Cache for EntryAssembly, filled on first read and then reused.
        /// </summary>
        private static Assembly FEntryAssembly = null;

        public static Assembly EntryAssembly
        {
            get
            {
                if (FEntryAssembly == null)
                {
                    FEntryAssembly = Assembly.GetEntryAssembly();
                    if (FEntryAssembly == null)
                    {
                        // Starts at frame 1, the caller of this getter, and walks outward until
                        // StackFrame finds no method.
                        int I = 0;
                        StackFrame frame;
                        while (true)
                        {
                            I++;
                            frame = new StackFrame(I);
                            MethodBase method = frame.GetMethod();
                            if (method == null)
                                break;

                            // Takes the assembly of each consecutive frame whose type derives from
                            // HttpApplication and stops at the first frame after that run that
                            // does not. It also stops, keeping the earlier choice, when a later
                            // such frame's assembly carries GeneratedCodeAttribute, so generated
                            // wrapper types are not chosen.
                            if (method.DeclaringType.IsSubclassOf(typeof(System.Web.HttpApplication)))
                            {
                                if (FEntryAssembly != null && Attribute.GetCustomAttribute(method.DeclaringType.Assembly, typeof(System.CodeDom.Compiler.GeneratedCodeAttribute)) != null)
                                    break;
                                FEntryAssembly = method.DeclaringType.Assembly;
                            }
                            else if (FEntryAssembly != null)
                                break;
                        }
                        // With no web application frame on the stack, this falls back to the
                        // assembly of the method that called this getter.
                        if (FEntryAssembly == null)
                            FEntryAssembly = Assembly.GetCallingAssembly();
                    }
                }
                return FEntryAssembly;
            }
        }

        /// <summary>
        /// When set, the entry-assembly WithVersion helpers report this version instead of the
        /// version read from the entry assembly's file.
        /// </summary>
        public static Version EntryAssemblyVersion { get; set; }

        private static bool? FLargeAddressAware = null;

        public static bool LargeAddressAware
        {
            get
            {
                // Computed once. A 64-bit process gets false without reading the file; otherwise
                // the PE header flag of the entry assembly file decides.
                if (FLargeAddressAware == null)
                    FLargeAddressAware = (EntryAssembly != null) && !Environment.Is64BitProcess && IsLargeAddressAware(EntryAssembly.Location);
                return FLargeAddressAware.Value;
            }
        }

        /// <summary>
        /// One shared hash object; ComputeHash locks it because a HashAlgorithm instance must not
        /// be used by two threads at once.
        /// </summary>
        public static readonly SHA256CryptoServiceProvider SHA256 = new SHA256CryptoServiceProvider();

        /// <summary>
        /// Filled here with the bare enum names; the static constructor then rewrites each one in
        /// place, e.g. "Desktop" becomes "{Desktop}".
        /// </summary>
        public static string[] SpecialFolderConstants { get; private set; } = Enum.GetNames(typeof(CSpecialFolder));

        static CIOHelper()
        {
            for (int I = 0; I < SpecialFolderConstants.Length; I++)
                SpecialFolderConstants[I] = "{" + SpecialFolderConstants[I] + "}";

            // Enum.GetNames and Enum.GetValues return entries in the same order, so
            // SpecialFolders[I] always belongs to SpecialFolderConstants[I]. FolderToSpecialFolder
            // and SpecialFolderToFolder rely on that pairing.
            SpecialFolders = (CSpecialFolder[])Enum.GetValues(typeof(CSpecialFolder));

            // Both lists are created before loading, so they are non-null even when loading
            // throws; a successful load replaces them.
            AssemblyPaths = new List<string>();
            AssemblySourceCodePaths = new List<string>();
            EnableLongPath();

            // Load failures are only written to the console, because an exception escaping a
            // static constructor would make the whole class unusable with
            // TypeInitializationException.
            try
            {
                LoadAssemblyPaths();
            }
            catch (Exception E)
            {
                Console.WriteLine(E);
            }

            try
            {
                LoadAssemblySourceCodePaths();
            }
            catch (Exception E)
            {
                Console.WriteLine(E);
            }
        }

        public static CSpecialFolder[] SpecialFolders { get; private set; }

        public static List<string> AssemblyPaths { get; private set; }

        public static List<string> AssemblySourceCodePaths { get; private set; }

        public static string GetAssemblyFileName(Assembly Assembly)
        {
            // CodeBase is a file URI, and LocalPath turns it into a normal path. It names where
            // the assembly was loaded from, which can differ from Location when assemblies are
            // shadow-copied.
            return new Uri(Assembly.CodeBase).LocalPath;
        }

        public static string GetAssemblyDirectory(Assembly Assembly)
        {
            return Path.GetDirectoryName(GetAssemblyFileName(Assembly));
        }

        public static string GetBaseDirectory()
        {
            return GetAssemblyDirectory(EntryAssembly);
        }

        public static void EnableLongPath()
        {
            // Reaches a private static field of System.IO.Path by reflection. When the runtime has
            // no such field, nothing changes; otherwise the limit is raised to 32767.
            FieldInfo MaxPathField = typeof(Path).GetField("MaxPath", BindingFlags.Static | BindingFlags.NonPublic);
            if (MaxPathField != null)
                MaxPathField.SetValue(null, (short)32767);
        }

        public static List<string> LoadPaths(string FileName)
        {
            // Reads an XML-serialized string list from the file-store directory. The as cast gives
            // null if the deserializer returns anything other than a List<string>.
            return CXmlSerializer.DeSerializeFromFile(new List<string>(), Path.Combine(GetFileStoreDirectory(), FileName)) as List<string>;
        }

        public static void SavePaths(List<string> Paths, string FileName)
        {
            // Creates the store directory first, because CreateDirectory returns the name it was
            // given and that name is combined with the file name.
            CXmlSerializer.SerializeToFile(Paths, Path.Combine(CIOHelper.CreateDirectory(GetFileStoreDirectory()), FileName));
        }

        public static void LoadAssemblyPaths()
        {
            AssemblyPaths = CIOHelper.LoadPaths(AssemblyPathsFileName);
        }

        public static void LoadAssemblySourceCodePaths()
        {
            AssemblySourceCodePaths = LoadPaths(AssemblySourceCodePathsFileName);
        }

        public static void SaveAssemblyPaths()
        {
            CIOHelper.SavePaths(AssemblyPaths, AssemblyPathsFileName);
        }

        public static void SaveAssemblySourceCodePaths()
        {
            CIOHelper.SavePaths(AssemblySourceCodePaths, AssemblySourceCodePathsFileName);
        }

        public static string GetDefaultAssemblyPath()
        {
            // Unlike EntryAssembly, there is no stack walk here. Without an entry assembly, the
            // AppDomain's RelativeSearchPath is returned, and it may be null.
            Assembly entryAssembly = Assembly.GetEntryAssembly();
            if (entryAssembly != null)
                return Path.GetDirectoryName(entryAssembly.Location);

            return AppDomain.CurrentDomain.RelativeSearchPath;
        }

        public static string GetAssemblyFullFileName(string FileName)
        {
            // Search order is the default assembly folder first, then each AssemblyPaths entry in
            // list order; the first existing file wins and null means none was found.
            string S = Path.Combine(GetDefaultAssemblyPath(), FileName);
            if (File.Exists(S))
                return S;

            foreach (string R in AssemblyPaths)
            {
                S = Path.Combine(R, FileName);
                if (File.Exists(S))
                    return S;
            }
            return null;
        }

        public static void GetAssemblyFullFileNameAndAdd(string FileName, CStringList List, bool ThrowException = false)
        {
            // Adds the found path only if the list lacks it; a missing file is ignored unless
            // ThrowException is set.
            string S = GetAssemblyFullFileName(FileName);
            if (!string.IsNullOrEmpty(S))
                List.AddIfNotContains(S);
            else if (ThrowException)
                throw new FileNotFoundException(FileName, FileName);
        }

        /* Possible Url:
         * C:\*Projects\*\bin\debug  
         * C:\*Projects\*\bin\release
         * C:\*Projects\*\bin
         * */
        public static List<string> GetPossibleAssemblyPaths(CAssemblyPathType PathType, string DirectoryName, List<string> Paths = null)
        {
            // One list is shared by all recursive calls, so results accumulate across the whole
            // tree walk.
            if (Paths == null)
                Paths = new List<string>();

            // EndsWith here is case-sensitive, so a folder ending in ".library" is not treated as
            // a library folder.
            if (DirectoryName.EndsWith(".Library"))
            {
                // In File mode the first existing of bin\debug, bin\release and bin is used, e.g.
                // "X.Library" with only bin\release becomes "X.Library\bin\release". With no bin
                // folder the library folder itself is kept.
                if (PathType == CAssemblyPathType.File)
                {
                    if (Directory.Exists(Path.Combine(DirectoryName, @"bin\debug")))
                        DirectoryName = Path.Combine(DirectoryName, @"bin\debug");
                    else if (Directory.Exists(Path.Combine(DirectoryName, @"bin\release")))
                        DirectoryName = Path.Combine(DirectoryName, @"bin\release");
                    else if (Directory.Exists(Path.Combine(DirectoryName, @"bin")))
                        DirectoryName = Path.Combine(DirectoryName, @"bin");
                }

                if (!Paths.Contains(DirectoryName, false))
                    Paths.Add(DirectoryName);
            }
            else
            {
                // A folder that is not a library is searched recursively. A matching library
                // folder is not searched further, so library folders nested inside it are not
                // found.
                string[] L = Directory.GetDirectories(DirectoryName);
                foreach (string D in L)
                    GetPossibleAssemblyPaths(PathType, D, Paths);
            }
            return Paths;
        }

        public static List<string> GetPossibleAssemblyPaths(CAssemblyPathType PathType, bool IsWeb, List<string> Paths = null)
        {
            // Climbs from the default assembly path to a solution-level folder: a desktop build in
            // Proj\bin\debug goes up three levels past Proj, and a web bin folder Site\bin goes up
            // two levels past Site.
            string S = Directory.GetParent(Directory.GetParent(GetDefaultAssemblyPath()).FullName).FullName;
            if (!IsWeb)
                S = Directory.GetParent(S).FullName;

            return GetPossibleAssemblyPaths(PathType, S, Paths);
        }

        public static CSpecialFolder GetSpecialFolder(string Folder)
        {
            // Desktop is returned when Folder matches no token, so an unknown token cannot be told
            // apart from "{Desktop}".
            CSpecialFolder R = CSpecialFolder.Desktop;
            foreach (string S in SpecialFolderConstants)
                if (S.InvariantCompare(Folder))
                {
                    // Strips the surrounding braces, e.g. "{Desktop}" becomes "Desktop", and
                    // parses the name ignoring case.
                    R = (CSpecialFolder)Enum.Parse(typeof(CSpecialFolder), S.Remove(S.Length - 1, 1).Remove(0, 1), true);
                    break;
                }
            return R;
        }

        public static string GetSpecialFolderPath(CSpecialFolder SpecialFolder)
        {
            // SystemRoot, ApplicationPath and ProgramFilesx86 are worked out here. Every other
            // value is cast to Environment.SpecialFolder, so those CSpecialFolder values must
            // equal the framework's numbers.
            if (SpecialFolder == CSpecialFolder.SystemRoot)
            {
                // Tries the SystemRoot, WinDir and WinBootDir environment variables in turn and
                // returns an empty string when none is set.
                string S = Environment.GetEnvironmentVariable("SystemRoot");
                if (string.IsNullOrEmpty(S))
                {
                    S = Environment.GetEnvironmentVariable("WinDir");
                    if (string.IsNullOrEmpty(S))
                        S = Environment.GetEnvironmentVariable("WinBootDir");
                }
                return S ?? "";
            }
            else if (SpecialFolder == CSpecialFolder.ApplicationPath)
            {
                // BaseDirectory ends with a separator, so GetDirectoryName only removes that
                // separator, e.g. "C:\App\" gives "C:\App"; it does not go up a level.
                return Path.GetDirectoryName(AppDomain.CurrentDomain.BaseDirectory);
            }
            else if (SpecialFolder == CSpecialFolder.ProgramFilesx86)
            {
                // On a 64-bit OS the ProgramFiles(x86) variable is read. On a 32-bit OS the
                // ordinary Program Files folder is used instead.
                if (Environment.Is64BitOperatingSystem)
                    return Environment.GetEnvironmentVariable("ProgramFiles(x86)");
                else
                    return GetSpecialFolderPath(CSpecialFolder.ProgramFiles);
            }
            else
                return Environment.GetFolderPath((Environment.SpecialFolder)SpecialFolder);
        }

        public static string FolderToSpecialFolder(string Folder)
        {
            // Tokens are tried in enum order and the first whose current path is a prefix of
            // Folder wins, not the longest one. The match is on characters, not on whole directory
            // names, and folders that resolve to an empty path are skipped.
            for (int I = 0; I < SpecialFolderConstants.Length; I++)
            {
                string S = GetSpecialFolderPath(SpecialFolders[I]);
                if ((S.Length > 0) && (S.Length <= Folder.Length) && Folder.Substring(0, S.Length).InvariantCompare(S))
                {
                    return SpecialFolderConstants[I] + Folder.Substring(S.Length);
                }
            }
            return Folder;
        }

        public static string SpecialFolderToFolder(string Folder)
        {
            for (int I = 0; I < SpecialFolderConstants.Length; I++)
            {
                if ((SpecialFolderConstants[I].Length <= Folder.Length) && Folder.Substring(0, SpecialFolderConstants[I].Length).InvariantCompare(SpecialFolderConstants[I]))
                {
                    // The reverse of FolderToSpecialFolder: a leading token is replaced by that
                    // folder's path on the current machine, and paths without a token come back
                    // unchanged.
                    return GetSpecialFolderPath(SpecialFolders[I]) + Folder.Substring(SpecialFolderConstants[I].Length);
                }
            }
            return Folder;
        }

        public static string GetRelativeFileName(string DirectoryName, string FileName)
        {
            // Equal inputs give "". A FileName with no directory part is joined onto
            // DirectoryName, so in that case the result is not relative.
            if (DirectoryName.InvariantCompare(FileName))
                return "";

            if (Path.GetFileName(FileName) == FileName)
                return Path.Combine(DirectoryName, FileName);

            int L1, P1;
            // Inputs longer than 512 characters, or empty, give "". A different first character,
            // such as another drive letter, returns FileName unchanged.
            if ((DirectoryName.Length > 512) || (DirectoryName.Length < 1) ||
                (FileName.Length > 512) || (FileName.Length < 1))
                return "";
            if (char.ToUpperInvariant(DirectoryName[0]) != char.ToUpperInvariant(FileName[0]))
                return FileName;
            // L1 becomes the length of the common prefix, compared without regard to case.
            for (L1 = 0; (L1 < FileName.Length) && (L1 < DirectoryName.Length) && (char.ToUpperInvariant(DirectoryName[L1]) == char.ToUpperInvariant(FileName[L1])); L1++)
            {
            }
            // When FileName is wholly a prefix of DirectoryName, a separator is added so the index
            // checks below stay inside the string.
            if (FileName.Length == L1)
            {
                FileName = FileName + Path.DirectorySeparatorChar;
                L1++;
            }
            // When FileName lies under DirectoryName, the remainder is returned, e.g. "C:\A" with
            // "C:\A\b.txt" gives "b.txt", and "C:\A\" gives the same.
            if (L1 == DirectoryName.Length)
            {
                if ((FileName[L1] == Path.DirectorySeparatorChar) || (FileName[L1 - 1] == Path.DirectorySeparatorChar))
                {
                    if (FileName[L1] == Path.DirectorySeparatorChar)
                        L1++;
                    return FileName.Substring(L1);
                }
            }
            // Counts the directory levels of DirectoryName left after the common prefix; L starts
            // at 1 for the level where the two paths first differ.
            P1 = L1;
            int L = 1;
            while (L1 < DirectoryName.Length)
            {
                L1++;
                if ((L1 < DirectoryName.Length) && (DirectoryName[L1] == Path.DirectorySeparatorChar))
                {
                    L1++;
                    if (L1 < DirectoryName.Length && DirectoryName[L1] != Path.DirectorySeparatorChar)
                        L++;
                }
            }
            // Backs P1 up to just after the last separator in the common part, so a partly matched
            // name such as "AB" against "A" is not split.
            for (; (P1 > 0) && (FileName[P1 - 1] != Path.DirectorySeparatorChar); P1--)
            {
            }
            if (L * 3 + FileName.Length - P1 > 512)
                return "";

            // Adds one "..\" per counted level, e.g. "C:\A\B\E" with "C:\A\C\d.txt" gives L=2 and
            // "..\..\C\d.txt".
            string Result = "";
            for (L1 = 0; L1 < L; L1++)
                Result += ".." + Path.DirectorySeparatorChar;
            Result = Result + FileName.Substring(P1);
            return Result;
        }

        public static string GetParentDirectory(string DirectoryName, int ParentCount = 1)
        {
            // A trailing separator counts as an extra step, because Directory.GetParent of
            // "C:\A\B\" returns "C:\A\B"; so "C:\A\B\" with 1 gives "C:\A".
            ParentCount = ParentCount + (DirectoryName.EndsWith(Path.DirectorySeparatorChar.ToString()) ? 1 : 0);
            for (int I = 0; I < ParentCount; I++)
                DirectoryName = Directory.GetParent(DirectoryName).FullName;
            return DirectoryName;
        }

        public static string CombineByCheckingParentDirectory(string Path1, string Path2)
        {
            // Each leading "..\" (backslash form only) moves Path1 up one level, e.g. "C:\A\B" and
            // "..\x.txt" give "C:\A\x.txt".
            while (Path2.StartsWith(@"..\"))
            {
                Path1 = Directory.GetParent(Path1).FullName;
                Path2 = Path2.Substring(@"..\".Length);
            }
            return Path.Combine(Path1, Path2);
        }

        public static string CombineFileFilters(params string[] Filters)
        {
            return string.Join("|", Filters);
        }

        /*  Gets the first extension from filter
         *  I.E.
         *  GetFileExtensionFromFileFilter(XFilesFilter)
         *  Results in ".x"
         * */
        public static string GetFileExtensionFromFileFilter(string Filter)
        {
            // Works only on a single "Description|pattern" pair; joined filters split into more
            // than two parts and give null. "Excel Files|*.xls" gives ".xls", "*.*" gives ".*" and
            // a bare "*" gives null.
            string[] S = Filter.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);

            if (S.Length == 2)
            {
                string[] T = S[1].Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                if (T.Length > 0)
                {
                    int I = T[0].IndexOf('.');
                    if (I != -1)
                        return T[0].Substring(I);
                }
            }
            return null;
        }

        public static string[] GetFileExtensionsFromFileFilters(bool RemoveStar, params string[] Filters)
        {
            List<string> L = new List<string>();
            foreach (string F in Filters)
            {
                // A filter passed as one joined string splits into more than two parts and adds
                // nothing; patterns separated by ';' within one pair each become an entry.
                string[] S = F.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);

                if (S.Length == 2)
                {
                    string[] T = S[1].Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                    if (RemoveStar)
                    {
                        for (int I = 0; I < T.Length; I++)
                        {
                            // With RemoveStar, "*.x" becomes ".x"; patterns without a leading star
                            // are kept as they are.
                            if (T[I].StartsWith("*"))
                                T[I] = T[I].Remove(0, "*".Length);
                        }
                    }
                    L.AddRange(T);
                }
            }
            return L.ToArray();
        }

        public static string[] GetFileExtensionsFromFileFilters(params string[] Filters)
        {
            return GetFileExtensionsFromFileFilters(false, Filters);
        }

        public static Version GetFileVersion(FileVersionInfo VersionInfo)
        {
            // Builds the version from the four numbers in the file's version resource, not from
            // the assembly version attribute.
            return new Version(VersionInfo.FileMajorPart, VersionInfo.FileMinorPart, VersionInfo.FileBuildPart, VersionInfo.FilePrivatePart);
        }

        public static Version GetFileVersion(string FileName)
        {
            if (!File.Exists(FileName))
                return null;

            return GetFileVersion(FileVersionInfo.GetVersionInfo(FileName));
        }

        public static Version GetFileVersion(Version Version, bool FullVersion = true)
        {
            if (!FullVersion && Version != null)
                Version = new Version(Version.Major, Version.Minor);
            return Version;
        }

        public static Version GetFileVersion(string FileName, bool FullVersion = true)
        {
            return GetFileVersion(GetFileVersion(FileName), FullVersion);
        }

        public static string GetFileProductVersion(string FileName)
        {
            if (!File.Exists(FileName))
                return null;
            return FileVersionInfo.GetVersionInfo(FileName).ProductVersion;
        }

        public static Version GetRelativeFileVersion(string FileName, bool FullVersion = true)
        {
            return GetFileVersion(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, FileName), FullVersion);
        }

        public static string GetRelativeFileProductVersion(string FileName)
        {
            return GetFileProductVersion(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, FileName));
        }

        public static void CopyStream(Stream Source, Stream Target, CStreamProgressEventHandler StreamProgress = null)
        {
            // Uses a 32 KB buffer. Progress is reported after each read and before its write, and
            // reading Length and Position needs a seekable source whenever a handler is given.
            byte[] Buffer = new byte[32 * (int)KB];
            int L;
            while ((L = Source.Read(Buffer, 0, Buffer.Length)) > 0)
            {
                if (StreamProgress != null)
                    StreamProgress(null, new CStreamProgressEventArgs(Source.Length, Source.Position));
                Target.Write(Buffer, 0, L);
            }
        }

        public static void CopyFileTime(string Source, string Target)
        {
            // Only creation and last-write times are copied; last-access time and attributes are
            // left as they are on the target.
            FileInfo SourceInfo = new FileInfo(Source);
            FileInfo TargetInfo = new FileInfo(Target);
            TargetInfo.CreationTime = SourceInfo.CreationTime;
            TargetInfo.LastWriteTime = SourceInfo.LastWriteTime;
        }

        public static bool CopyFile(string Source, string Target, bool OverWrite = false, CStreamProgressEventHandler StreamProgress = null)
        {
            // Returns false without copying when the source is missing, or when the target exists
            // and OverWrite is false.
            if (!File.Exists(Source))
                return false;

            if (File.Exists(Target) && !OverWrite)
                return false;

            Stream SourceStream = null;
            Stream TargetStream = null;
            try
            {
                // The source is opened with FileShare.ReadWrite so a file that another process is
                // writing can still be copied; FileMode.Create truncates an existing target.
                SourceStream = File.Open(Source, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                TargetStream = File.Open(Target, FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
                CopyStream(SourceStream, TargetStream, StreamProgress);
                TargetStream.Flush();
                CopyFileTime(Source, Target);
            }
            finally
            {
                if (SourceStream != null)
                    SourceStream.Close();
                if (TargetStream != null)
                    TargetStream.Close();
            }
            return true;
        }

        public static void CopyDirectory(string Source, string Target, bool SubDirectories = true, bool OverWrite = false)
        {
            // An existing target folder with OverWrite false skips the whole copy, not individual
            // files, so nothing inside it is updated.
            if (Directory.Exists(Target) && !OverWrite)
                return;
            CreateDirectory(Target);

            string[] L = Directory.GetFileSystemEntries(Source);
            foreach (string I in L)
            {
                // Subfolders are copied recursively with the same OverWrite value. With
                // SubDirectories false, only the top-level files are copied.
                if (Directory.Exists(I))
                {
                    if (SubDirectories)
                        CopyDirectory(I, Path.Combine(Target, Path.GetFileName(I)), SubDirectories, OverWrite);
                }
                else
                    File.Copy(I, Path.Combine(Target, Path.GetFileName(I)), OverWrite);
            }
        }

        public static bool MoveFile(string Source, string Target)
        {
            if (!File.Exists(Source))
                return false;
            // An existing target is deleted first because File.Move will not overwrite. If the
            // target still exists afterwards, false is returned and nothing is moved.
            CIOHelper.DeleteFile(Target);
            if (File.Exists(Target))
                return false;
            File.Move(Source, Target);
            return true;
        }

        public static void RemoveFilesAttributes(string DirectoryName)
        {
            if (!Directory.Exists(DirectoryName))
                return;

            // Covers files in every nested folder, not just the top level, and resets each to
            // Normal, clearing read-only, hidden and system flags.
            string[] L = CIOHelper.GetAllFiles(DirectoryName, false);
            if (L.IsNullOrEmpty())
                return;
            foreach (string I in L)
            {
                FileInfo Info = new FileInfo(I);
                Info.Attributes = FileAttributes.Normal;
            }
        }

        public static void RemoveDirectoriesAttributes(string DirectoryName)
        {
            if (!Directory.Exists(DirectoryName))
                return;

            DirectoryInfo RootInfo = new DirectoryInfo(DirectoryName);
            // The root and every nested folder are reset to the plain Directory attribute,
            // clearing any read-only or hidden flags.
            RootInfo.Attributes = FileAttributes.Directory;

            string[] L = CIOHelper.GetAllDirectories(DirectoryName, false);
            if (L.IsNullOrEmpty())
                return;
            foreach (string I in L)
            {
                DirectoryInfo Info = new DirectoryInfo(I);
                Info.Attributes = FileAttributes.Directory;
            }
        }

        public static void RemoveFilesAndDirectoriesAttributes(string DirectoryName)
        {
            RemoveFilesAttributes(DirectoryName);
            RemoveDirectoriesAttributes(DirectoryName);
        }

        public static bool DeleteFile(string FileName, bool RemoveAttributes = false)
        {
            if (File.Exists(FileName))
            {
                // File.Delete refuses a read-only file, so RemoveAttributes resets the flags
                // first. Returns true only when the file existed.
                if (RemoveAttributes)
                {
                    FileInfo Info = new FileInfo(FileName);
                    Info.Attributes = FileAttributes.Normal;
                }
                File.Delete(FileName);
                return true;
            }
            else
                return false;
        }

        public static void DeleteFiles(string DirectoryName, bool RemoveAttributes = false)
        {
            if (!Directory.Exists(DirectoryName))
                return;
            // Removes only files directly in the folder; subfolders and their contents are left
            // alone.
            string[] L = Directory.GetFiles(DirectoryName);
            foreach (string I in L)
            {
                if (RemoveAttributes)
                {
                    FileInfo Info = new FileInfo(I);
                    Info.Attributes = FileAttributes.Normal;
                }
                File.Delete(I);
            }
        }

        public static bool DeleteDirectory(string DirectoryName, bool Recursive = true, bool RemoveAttributes = false)
        {
            if (Directory.Exists(DirectoryName))
            {
                // RemoveAttributes resets only the root folder. With Recursive false,
                // Directory.Delete throws if the folder is not empty.
                if (RemoveAttributes)
                {
                    DirectoryInfo Info = new DirectoryInfo(DirectoryName);
                    Info.Attributes = FileAttributes.Directory;
                }
                Directory.Delete(DirectoryName, Recursive);
                return true;
            }
            else
                return false;
        }

        public static bool TryToDeleteDirectory(string DirectoryName, bool Recursive = true, bool RemoveAttributes = false)
        {
            // Any failure is written to the console and reported as false instead of being thrown.
            try
            {
                return CIOHelper.DeleteDirectory(DirectoryName, Recursive, RemoveAttributes);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
            return false;
        }

        public static void DeleteSubDirectories(string DirectoryName, bool RemoveAttributes = false)
        {
            if (!Directory.Exists(DirectoryName))
                return;
            // The list holds nested folders with parents before their children. Deleting a parent
            // recursively removes its children too, which is why each entry is checked for
            // existence first.
            string[] L = CIOHelper.GetAllDirectories(DirectoryName, false);
            foreach (string I in L)
            {
                if (Directory.Exists(I))
                {
                    if (RemoveAttributes)
                    {
                        DirectoryInfo Info = new DirectoryInfo(I);
                        Info.Attributes = FileAttributes.Directory;
                    }
                    Directory.Delete(I, true);
                }
            }
        }

        public static void DeleteFilesAndSubDirectories(string DirectoryName, bool RemoveAttributes = false)
        {
            DeleteFiles(DirectoryName, RemoveAttributes);
            DeleteSubDirectories(DirectoryName, RemoveAttributes);
        }

        public static void DeleteFiles(string[] Files, bool RemoveAttributes = false)
        {
            for (int I = 0; I < Files.Length; I++)
                DeleteFile(Files[I], RemoveAttributes);
        }

        // Adds a number as suffix to FileName as long as FileName exists.
        public static string GetNotExistFileName(string FileName)
        {
            if (!File.Exists(FileName))
            {
                return FileName;
            }
            // Numbering starts at 1 and goes before the extension, e.g. "a.txt" is tried as
            // "a1.txt", then "a2.txt". Each candidate is built from the original name, so suffixes
            // do not pile up.
            int I = 1;
            string R = FileName;
            while (File.Exists(R))
            {
                R = Path.Combine(Path.GetDirectoryName(FileName), Path.GetFileNameWithoutExtension(FileName) + I.ToString() + Path.GetExtension(FileName));
                I++;
            }
            return R;
        }

        // Adds a number as suffix to DirectoryName as long as DirectoryName exists.
        public static string GetNotExistDirectoryName(string DirectoryName)
        {
            if (!Directory.Exists(DirectoryName))
            {
                return DirectoryName;
            }
            int I = 1;
            string R = DirectoryName;
            while (Directory.Exists(R))
            {
                // The number is appended straight to the name, e.g. "Out" becomes "Out1", then
                // "Out2".
                R = DirectoryName + I.ToString();
                I++;
            }
            return R;
        }

        public static string CreateDirectory(string DirectoryName)
        {
            if (!Directory.Exists(DirectoryName))
                Directory.CreateDirectory(DirectoryName);
            // Returns the name it was given, so calls can be chained, as SavePaths does.
            return DirectoryName;
        }

        public static string TryToCreateDirectory(string DirectoryName)
        {
            try
            {
                return CIOHelper.CreateDirectory(DirectoryName);
            }
            catch (Exception E)
            {
                Console.WriteLine(E);
            }
            return null;
        }

        public static string CreateFileDirectory(string FileName)
        {
            // The parent folder is created only when the file itself does not exist yet.
            if (!File.Exists(FileName))
                CIOHelper.CreateDirectory(Path.GetDirectoryName(FileName));
            return FileName;
        }

        public static string TryCreateFileDirectory(string FileName)
        {
            try
            {
                return CIOHelper.CreateFileDirectory(FileName);
            }
            catch (Exception E)
            {
                Console.WriteLine(E);
            }
            return null;
        }

        public static string[] GetFileNames(string DirectoryName, bool SubDirectories = false, string RelativeDirectoryName = null, string[] AllowedExtensions = null)
        {
            StringCollection Result = new StringCollection();
            FillFileNames(DirectoryName, SubDirectories, RelativeDirectoryName, AllowedExtensions, Result);
            string[] R = new string[Result.Count];
            Result.CopyTo(R, 0);
            return R;
        }

        public static void FillFileNames(string DirectoryName, bool SubDirectories, string RelativeDirectoryName, string[] AllowedExtensions, StringCollection FileNames)
        {
            if (!Directory.Exists(DirectoryName))
                return;
            // Adds a trailing separator so that stripping the prefix also removes the separator,
            // e.g. "C:\A" and "C:\A\x.txt" give "x.txt". The prefix is removed by length alone.
            if (!string.IsNullOrEmpty(RelativeDirectoryName) && (RelativeDirectoryName[RelativeDirectoryName.Length - 1] != Path.DirectorySeparatorChar))
                RelativeDirectoryName = RelativeDirectoryName + Path.DirectorySeparatorChar;
            DirectoryInfo Info = new DirectoryInfo(DirectoryName);
            FileInfo[] L = null;
            // A folder that cannot be listed contributes no files, and because of the return its
            // subfolders are not visited either.
            try
            {
                L = Info.GetFiles();
            }
            catch
            {
                // Avoid error for directories that has no read permission
                return;
            }
            for (int I = 0; I < L.Length; I++)
            {
                // A null AllowedExtensions accepts every file. Entries get a leading dot when they
                // lack one, so "txt" matches ".txt", and empty entries are ignored.
                if (AllowedExtensions != null)
                {
                    bool B = false;
                    for (int J = 0; J < AllowedExtensions.Length; J++)
                    {
                        string S = AllowedExtensions[J];
                        if (!string.IsNullOrEmpty(S))
                        {
                            if (S[0] != '.')
                                S = '.' + S;
                            if (S.InvariantCompare(L[I].Extension))
                            {
                                B = true;
                                break;
                            }
                        }
                    }
                    if (!B)
                        continue;
                }
                string FileName = L[I].FullName;
                if (!string.IsNullOrEmpty(RelativeDirectoryName))
                    FileName = FileName.Remove(0, RelativeDirectoryName.Length);
                FileNames.Add(FileName);
            }
            if (!SubDirectories)
                return;
            // Recursion passes the same RelativeDirectoryName and collection, so nested results
            // stay relative to the top folder.
            DirectoryInfo[] R = Info.GetDirectories();
            foreach (DirectoryInfo D in R)
                FillFileNames(D.FullName, SubDirectories, RelativeDirectoryName, AllowedExtensions, FileNames);
        }

        public static void FillFileNames(string DirectoryName, bool SubDirectories, string RelativeDirectoryName, StringCollection FileNames)
        {
            FillFileNames(DirectoryName, SubDirectories, RelativeDirectoryName, null, FileNames);
        }

        public static void FillFileNames(string DirectoryName, bool SubDirectories, StringCollection FileNames)
        {
            // An empty RelativeDirectoryName means full paths are collected.
            FillFileNames(DirectoryName, SubDirectories, "", FileNames);
        }

        public static void FillFileNames(string DirectoryName, StringCollection FileNames)
        {
            FillFileNames(DirectoryName, false, FileNames);
        }

        public static void FillWithNulls(Stream Stream)
        {
            // Overwrites the whole stream with zero bytes without changing its length: whole 128
            // KB blocks first, then one block for the remainder, e.g. 300 KB becomes two full
            // blocks and 44 KB.
            Stream.Position = 0;

            long L = Stream.Length;
            int BufferSize = 128 * (int)KB;
            byte[] Buffer = new byte[BufferSize];
            for (int I = 0; I < L / BufferSize; I++)
                Stream.Write(Buffer, 0, BufferSize);

            if (Stream.Position != Stream.Length)
            {
                Buffer = new byte[Stream.Length - Stream.Position];
                Stream.Write(Buffer, 0, Buffer.Length);
            }
        }

        public static void FillWithNulls(string FileName)
        {
            if (!File.Exists(FileName))
                return;
            // FileMode.Open without truncation keeps the file's length, so the zeros replace the
            // existing content byte for byte.
            FileStream Stream = File.Open(FileName, FileMode.Open, FileAccess.Write, FileShare.ReadWrite);
            try
            {
                FillWithNulls(Stream);
            }
            finally
            {
                Stream.Close();
            }
        }

        public static long GetFileSize(string FileName)
        {
            // Returns -1 for a missing file, so it can be told apart from an empty file, which
            // gives 0.
            if (!File.Exists(FileName))
                return -1;
            else
                return new FileInfo(FileName).Length;
        }

        public static byte[] ComputeHash(string FileName)
        {
            using (FileStream Stream = new FileStream(FileName, FileMode.Open, FileAccess.Read))
            {
                lock (SHA256)
                    return SHA256.ComputeHash(Stream);
            }
        }

        public static bool CompareHash(string FileName, byte[] Hash)
        {
            // A null or empty expected hash gives false before the file is opened; a missing file
            // makes ComputeHash throw.
            if (Hash.IsNullOrEmpty())
                return false;

            byte[] H = ComputeHash(FileName);
            if (H.IsNullOrEmpty())
                return false;

            return H.SequenceEqual(Hash);
        }

        public static bool IsFileInUse(string FileName)
        {
            try
            {
                FileInfo Info = new FileInfo(FileName);
                FileAttributes FileAttributes = Info.Attributes;
                // Attributes are reset to Normal so that a read-only flag alone does not make the
                // open fail; the finally block restores them.
                Info.Attributes = FileAttributes.Normal;
                try
                {
                    // Because the share mode is ReadWrite, the open fails only when another handle
                    // refuses sharing. Any exception, including a missing file, counts as in use.
                    using (FileStream Stream = File.Open(FileName, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite))
                    {
                        return false;
                    }
                }
                finally
                {
                    Info.Attributes = FileAttributes;
                }
            }
            catch
            {
                return true;
            }
        }

        public static bool CompareWithFile(byte[] Buffer, string FileName)
        {
            // A null or empty buffer gives false, so CompareFiles reports two empty files as
            // different.
            if (Buffer.IsNullOrEmpty())
                return false;

            if (!File.Exists(FileName))
                return false;

            using (FileStream Stream = File.OpenRead(FileName))
            {
                // Lengths are compared before reading, so files of different size are rejected
                // without loading them.
                if (Stream.Length != Buffer.Length)
                    return false;
                byte[] Data = new byte[Stream.Length];
                Stream.Read(Data, 0, Data.Length);
                return Buffer.SequenceEqual(Data);
            }
        }

        public static bool CompareFiles(string FileName1, string FileName2)
        {
            if (!File.Exists(FileName1) || !File.Exists(FileName2))
                return false;

            using (FileStream Stream = File.OpenRead(FileName1))
            {
                byte[] Data = new byte[Stream.Length];
                Stream.Read(Data, 0, Data.Length);
                return CompareWithFile(Data, FileName2);
            }
        }

        public static bool CompareDirectories(string Source, string Target)
        {
            // The comparison is one-way: every source file must exist in the target with equal
            // bytes, extra target files are ignored, and a source with no files gives true.
            string[] Files = CIOHelper.GetAllFiles(Source, false);
            if (Files.IsNullOrEmpty())
                return true;

            foreach (string Source_FileName in Files)
            {
                string Target_FileName = Path.Combine(Target, CIOHelper.GetRelativeFileName(Source, Source_FileName));
                if (!File.Exists(Target_FileName))
                    return false;
                if (!CompareFiles(Source_FileName, Target_FileName))
                    return false;
            }
            return true;
        }

        public static string GetTempFileName()
        {
            // Path.GetTempFileName creates an empty file, which is deleted at once. The returned
            // name adds the current AppDomain's hash code, as text from ToHex, before the
            // extension; the new name is not created on disk.
            string Result = Path.GetTempFileName();
            File.Delete(Result);
            Result = Path.Combine(Path.GetDirectoryName(Result), Path.GetFileNameWithoutExtension(Result) + AppDomain.CurrentDomain.GetHashCode().ToHex() + Path.GetExtension(Result));
            return Result;
        }

        public static byte[] GetStreamData(Stream Stream)
        {
            // Reads from position 0 into a buffer sized by Length; an empty stream gives an empty
            // array without touching its position.
            byte[] Data = new byte[Stream.Length];
            if (Stream.Length > 0)
            {
                Stream.Position = 0;
                Stream.Read(Data, 0, Data.Length);
            }
            return Data;
        }

        public static string ChangeFileName(string FullPath, string FileName)
        {
            // Keeps the directory and the original extension, e.g. "C:\A\old.txt" with "new" gives
            // "C:\A\new.txt"; any extension in FileName is replaced by the original one.
            return Path.ChangeExtension(Path.Combine(Path.GetDirectoryName(FullPath), FileName), Path.GetExtension(FullPath));
        }

        public static string CorrectFileName(string FileName, bool RemoveInvalidChars = false)
        {
            return FileName.CorrectName(Path.GetInvalidFileNameChars(), true, RemoveInvalidChars);
        }

        public static string CorrectPath(string PathName, bool RemoveInvalidChars = false)
        {
            return PathName.CorrectName(Path.GetInvalidPathChars(), true, RemoveInvalidChars);
        }

        public static void RegisterFile(string FileName, string Parameters)
        {
            // Tokens such as "{System}\x.dll" are expanded first, and a file that does not exist
            // is skipped without error.
            FileName = CIOHelper.SpecialFolderToFolder(FileName);
            if (File.Exists(FileName))
                CUtils.StartProcess("Regsvr32.exe", "\"" + FileName + "\" " + Parameters, true);
        }

        public static void RegisterFile(string FileName)
        {
            // The /s switch tells Regsvr32 to run without message boxes; UnRegisterFile adds /u to
            // unregister.
            RegisterFile(FileName, "/s");
        }

        public static void RegisterFiles(string[] FileNames)
        {
            foreach (string S in FileNames)
                RegisterFile(S);
        }

        public static void UnRegisterFile(string FileName)
        {
            RegisterFile(FileName, "/s/u");
        }

        public static void UnRegisterFiles(string[] FileNames)
        {
            foreach (string S in FileNames)
                UnRegisterFile(S);
        }

        public static bool OpenDirectory(string DirectoryName)
        {
            // A missing folder gives false without starting anything.
            if (Directory.Exists(DirectoryName))
            {
                CUtils.StartProcess(DirectoryName, false);
                return true;
            }
            else
                return false;
        }

        public static bool TryToOpenDirectory(string DirectoryName)
        {
            try
            {
                return CIOHelper.OpenDirectory(DirectoryName);
            }
            catch
            {
                return false;
            }
        }

        public static string ToBase64FileName(byte[] Value)
        {
            // Makes Base64 safe for file names: the padding is dropped, '/' becomes '_' and '+'
            // becomes '-', e.g. bytes FB FF give "+/8=" and then "-_8".
            return Convert.ToBase64String(Value).Replace("=", "").Replace('/', '_').Replace('+', '-');
        }

        public static byte[] ReadAllBytes(string FileName)
        {
            // Opens with FileShare.ReadWrite, so it can read a file that another process still has
            // open for writing, which File.ReadAllBytes cannot.
            using (FileStream Stream = File.Open(FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                byte[] Data = new byte[Stream.Length];
                Stream.Read(Data, 0, Data.Length);
                return Data;
            }
        }

        public static string GetAssemblyProduct(Assembly Assembly)
        {
            AssemblyProductAttribute T = Attribute.GetCustomAttribute(Assembly, typeof(AssemblyProductAttribute)) as AssemblyProductAttribute;
            // Returns null when the assembly has no product attribute.
            if (T == null)
                return null;
            return T.Product;
        }

        public static string GetEntryAssemblyProduct()
        {
            return CIOHelper.GetAssemblyProduct(CIOHelper.EntryAssembly);
        }

        public static Version GetAssemblyVersion(Assembly Assembly, Version Version = null, bool FullVersion = true)
        {
            // An explicit Version takes precedence over the version read from the assembly file;
            // either way FullVersion may cut it to major.minor.
            if (Version != null)
                return CIOHelper.GetFileVersion(Version, FullVersion);
            else
                return CIOHelper.GetFileVersion(Assembly.Location, FullVersion);
        }

        public static Version GetEntryAssemblyVersion(Version Version = null, bool FullVersion = true)
        {
            return CIOHelper.GetAssemblyVersion(CIOHelper.EntryAssembly, Version, FullVersion);
        }

        public static string GetAssemblyProductWithVersion(Assembly Assembly, Version Version = null, bool FullVersion = true)
        {
            // A missing product attribute adds nothing, so the result then starts with a space.
            return GetAssemblyProduct(Assembly) + " " + GetAssemblyVersion(Assembly, Version, FullVersion);
        }

        public static string GetEntryAssemblyProductWithVersion(bool FullVersion = true)
        {
            return CIOHelper.GetAssemblyProductWithVersion(CIOHelper.EntryAssembly, CIOHelper.EntryAssemblyVersion, FullVersion);
        }

        public static string GetAssemblyTitleWithVersion(Assembly Assembly, Version Version = null, bool FullVersion = true)
        {
            AssemblyTitleAttribute T = Attribute.GetCustomAttribute(Assembly, typeof(AssemblyTitleAttribute)) as AssemblyTitleAttribute;
            if (T == null)
                return null;
            // Unlike the product variant, a missing title attribute makes the whole result null.
            return T.Title + " " + ((Version != null) ? GetFileVersion(Version, FullVersion) : GetFileVersion(Assembly.Location, FullVersion));
        }

        public static string GetEntryAssemblyTitleWithVersion(bool FullVersion = true)
        {
            return CIOHelper.GetAssemblyTitleWithVersion(CIOHelper.EntryAssembly, CIOHelper.EntryAssemblyVersion, FullVersion);
        }

        public static string GetAssemblyDescription(Assembly Assembly)
        {
            AssemblyDescriptionAttribute T = Attribute.GetCustomAttribute(Assembly, typeof(AssemblyDescriptionAttribute)) as AssemblyDescriptionAttribute;
            if (T == null)
                return null;
            return T.Description;
        }

        public static string GetEntryAssemblyDescription()
        {
            return GetAssemblyDescription(CIOHelper.EntryAssembly);
        }

        public static string GetFileStoreDirectory(CFileStoreType StoreType)
        {
            // The folder name is the product plus major.minor, e.g. "Calc 3.2", so each new minor
            // version gets a fresh store folder. The name is worked out even for
            // ApplicationFolder, which does not use it.
            string EntryAssemblyPath = CIOHelper.GetEntryAssemblyProductWithVersion(false);
            switch (StoreType)
            {
                case CFileStoreType.ApplicationFolder:
                    return AppDomain.CurrentDomain.BaseDirectory;
                case CFileStoreType.ApplicationData:
                    return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), EntryAssemblyPath); // "C:\Documents and Settings\Username\Application Data\"
                case CFileStoreType.LocalApplicationData:
                    return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), EntryAssemblyPath); // "C:\Documents and Settings\Username\Local Settings\Application Data\"
                case CFileStoreType.CommonApplicationData:
                    return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), EntryAssemblyPath); // "C:\Documents and Settings\All Users\Application Data\"
                // None or any other value gives null, which makes Path.Combine in LoadPaths and
                // SavePaths throw.
                default:
                    return null;
            }
        }

        public static string GetFileStoreDirectory()
        {
            return CIOHelper.GetFileStoreDirectory(DefaultStoreType);
        }

        public static string GetDateTimeFormattedAsFileName(DateTime Time) => Time.ToString(DateTimeFileNameFormat);

        public static string GetDateFormattedAsFileName(DateTime Time) => Time.Date.ToString(DateFileNameFormat);

        public static string GetNowFormattedAsFileName() => GetDateTimeFormattedAsFileName(DateTime.Now);

        public static string GetTodayFormattedAsFileName() => GetDateFormattedAsFileName(DateTime.Today);

        public static string[] GetProcessStatusTexts()
        {
            List<string> R = new List<string>();
            // Keys ending in "#" are treated as byte counts and shown as sizes, e.g. 3145728
            // becomes "3.00 MB"; other values are added as they are.
            foreach (KeyValuePair<string, object> L in CUtils.GetProcessStatus())
                R.Add(L.Key + " = " + (L.Key.EndsWith("#") ? GetMemorySizeText(Convert.ToUInt64(L.Value)) : L.Value));
            return R.ToArray();
        }

        public static void CallFileAccessMethod(Action Method)
        {
            int I = 0;
            while (true)
            {
                // Retries immediately with no delay, up to FileAccessTryCount attempts in all.
                // After the last failure it gives up without throwing, so the caller cannot tell
                // success from failure.
                try
                {
                    Method();
                    break;
                }
                catch (Exception E)
                {
                    Console.WriteLine(E);
                    I++;
                    if (I >= FileAccessTryCount)
                        break;
                }
            }
        }

        public static bool IsLargeAddressAware(string FileName)
        {
            using (FileStream Stream = File.OpenRead(FileName))
            {
                return IsLargeAddressAware(Stream);
            }
        }

        public static bool IsLargeAddressAware(Stream stream)
        {
            // The reader is deliberately not disposed, because disposing a BinaryReader would also
            // close the caller's stream.
            BinaryReader reader = new BinaryReader(stream);

            // Checks the "MZ" DOS signature, reads the PE header offset stored at 0x3C, and checks
            // the "PE\0\0" signature there.
            if (reader.ReadInt16() != 0x5A4D)       //Check the MZ signature
                return false;

            reader.BaseStream.Position = 0x3C;      //Seek to e_lfanew.

            int peloc = reader.ReadInt32();         //Read e_lfanew.

            reader.BaseStream.Position = peloc;     //Seek to the PE header.
            if (reader.ReadInt32() != 0x00004550)   //Check the PE\0\0 signature.
                return false;

            // Skips the 18 bytes of the COFF header before its Characteristics field, whose 0x20
            // bit is the PE large-address-aware flag.
            reader.BaseStream.Position += 0x12;
            return (reader.ReadInt16() & 0x20) == 0x20;   //Read the characteristics flags.
        }

        public static void GetDriveStatus(DriveInfo Drive, Dictionary<string, object> List)
        {
            // Extra details are read only when the drive is ready, because an empty removable
            // drive throws on them. Keys are prefixed with the drive name, e.g. "C:\-TotalSize".
            List.Add(Drive.Name + "-DriveType", Drive.DriveType);
            if (Drive.IsReady)
            {
                List.Add(Drive.Name + "-VolumeLabel", Drive.VolumeLabel);
                List.Add(Drive.Name + "-DriveFormat", Drive.DriveFormat);
                List.Add(Drive.Name + "-TotalSize", Drive.TotalSize);
                List.Add(Drive.Name + "-TotalFreeSpace", Drive.TotalFreeSpace);
                List.Add(Drive.Name + "-AvailableFreeSpace", Drive.AvailableFreeSpace);
            }
        }

        public static Dictionary<string, object> GetAllDriveStatus()
        {
            Dictionary<string, object> R = new Dictionary<string, object>();
            foreach (var Drive in DriveInfo.GetDrives())
                GetDriveStatus(Drive, R);
            return R;
        }

        public static string GetUserName()
        {
            string Doc = CIOHelper.GetSpecialFolderPath(CSpecialFolder.UserProfile);

            if (string.IsNullOrEmpty(Doc))
                return Environment.UserName;

            string RootDoc = Directory.GetParent(Doc).FullName;

            string BaseDirectory = CIOHelper.GetDefaultAssemblyPath() ?? "";

            // Any other location, or no user profile folder, falls back to Environment.UserName.
            if (!BaseDirectory.StartsWith(RootDoc, StringComparison.CurrentCultureIgnoreCase))
                return Environment.UserName;

            string T = BaseDirectory.Remove(0, RootDoc.Length + 1);

            int I = T.IndexOf(Path.DirectorySeparatorChar);
            if (I == -1)
                return Environment.UserName;
            return T.Substring(0, I);
        }

        public static void DeleteExcessFiles(string DirectoryName, string FileExtension, int MaximumFileCount = 50)
        {
            if (!Directory.Exists(DirectoryName))
                return;

            string[] Files = Directory.GetFiles(DirectoryName, "*" + FileExtension);
            if (Files == null)
                return;

            // Files are sorted by last-write time; equal times are moved on by one tick until
            // unique, so each file keeps its own key.
            SortedDictionary<DateTime, string> Sorted = new SortedDictionary<DateTime, string>();
            foreach (string F in Files)
            {
                try
                {
                    DateTime DT = new FileInfo(F).LastWriteTime;
                    while (Sorted.ContainsKey(DT))
                        DT = DT.AddTicks(1);
                    Sorted.Add(DT, F);
                }
                catch { }
            }

            if (Sorted.Count > MaximumFileCount)
            {
                var L = Sorted.ToArray();
                // Deletes the oldest files so that only the newest MaximumFileCount remain, e.g.
                // 53 files with a limit of 50 delete the 3 oldest. Files that fail to delete are
                // skipped.
                for (int I = 0; I < L.Length - MaximumFileCount; I++)
                {
                    try
                    {
                        File.Delete(L[I].Value);
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Walks depth-first, adding each folder before its subtree. The pattern is applied at
        /// every level, so a folder whose name does not match is not entered.
        /// </summary>
        public static void GetAllDirectories(string Path, string SearchPattern, List<string> Result, bool ThrowException = false)
        {
            if (!Directory.Exists(Path))
                return;

            IEnumerable<string> Directories = null;

            try
            {
                Directories = Directory.EnumerateDirectories(Path, SearchPattern);
            }
            catch
            {
                if (ThrowException)
                    throw;
                else
                    return;
            }

            if (Directories != null)
                foreach (string D in Directories)
                {
                    Result.Add(D);
                    GetAllDirectories(D, SearchPattern, Result, ThrowException);
                }
        }

        public static string[] GetAllDirectories(string Path, string SearchPattern, bool ThrowException = false)
        {
            List<string> Result = new List<string>();
            GetAllDirectories(Path, SearchPattern, Result, ThrowException);
            return Result.ToArray();
        }

        public static void GetAllDirectories(string Path, List<string> Result, bool ThrowException = false)
        {
            GetAllDirectories(Path, "*", Result, ThrowException);
        }

        public static string[] GetAllDirectories(string Path, bool ThrowException = false)
        {
            List<string> Result = new List<string>();
            GetAllDirectories(Path, Result, ThrowException);
            return Result.ToArray();
        }

        public static void GetAllFiles(string Path, IEnumerable<string> Directories, string SearchPattern, List<string> Result, bool ThrowException = false)
        {
            // Path itself, when given, is put before the other folders, so its files come first in
            // the result.
            if (!string.IsNullOrEmpty(Path))
            {
                var Ds = new List<string>() { Path };
                Ds.AddRange(Directories);
                Directories = Ds;
            }

            foreach (string D in Directories)
                try
                {
                    // Takes only each folder's direct files; a folder that cannot be listed is
                    // skipped unless ThrowException is set.
                    Result.AddRange(Directory.EnumerateFiles(D, SearchPattern));
                }
                catch
                {
                    if (ThrowException)
                        throw;
                    else
                        continue;
                }
        }

        public static string[] GetAllFiles(string Path, IEnumerable<string> Directories, string SearchPattern, bool ThrowException = false)
        {
            List<string> Result = new List<string>();
            GetAllFiles(Path, Directories, SearchPattern, Result, ThrowException);
            return Result.ToArray();
        }

        public static void GetAllFiles(string Path, IEnumerable<string> Directories, List<string> Result, bool ThrowException = false)
        {
            GetAllFiles(Path, Directories, "*", Result, ThrowException);
        }

        public static string[] GetAllFiles(string Path, IEnumerable<string> Directories, bool ThrowException = false)
        {
            List<string> Result = new List<string>();
            GetAllFiles(Path, Directories, Result, ThrowException);
            return Result.ToArray();
        }

        public static void GetAllFiles(string Path, string SearchPattern, List<string> Result, bool ThrowException = false)
        {
            List<string> Directories = new List<string>();
            // The folder walk always uses "*", so SearchPattern filters only file names and every
            // subfolder is searched.
            GetAllDirectories(Path, Directories, ThrowException);
            GetAllFiles(Path, Directories, SearchPattern, Result, ThrowException);
        }

        public static string[] GetAllFiles(string Path, string SearchPattern, bool ThrowException = false)
        {
            List<string> Result = new List<string>();
            GetAllFiles(Path, SearchPattern, Result, ThrowException);
            return Result.ToArray();
        }

        public static void GetAllFiles(string Path, List<string> Result, bool ThrowException = false)
        {
            GetAllFiles(Path, "*", Result, ThrowException);
        }

        public static string[] GetAllFiles(string Path, bool ThrowException = false)
        {
            List<string> Result = new List<string>();
            GetAllFiles(Path, Result, ThrowException);
            return Result.ToArray();
        }

        public static string GetMemorySizeText(ulong Size)
        {
            // Uses strict greater-than, so exactly 1024 gives "1024 B" and 1536 gives "1.50 KB".
            // The number uses the current culture's decimal separator.
            if (Size > EB)
                return ((double)Size / EB).ToString("##0.00") + " EB";
            else if (Size > PB)
                return ((double)Size / PB).ToString("##0.00") + " PB";
            else if (Size > TB)
                return ((double)Size / TB).ToString("##0.00") + " TB";
            else if (Size > GB)
                return ((double)Size / GB).ToString("##0.00") + " GB";
            else if (Size > MB)
                return ((double)Size / MB).ToString("##0.00") + " MB";
            else if (Size > KB)
                return ((double)Size / KB).ToString("##0.00") + " KB";
            else
                return Size.ToString() + " B";
        }

        public static string GetMemorySizeText(long Size)
        {
            // Convert.ChangeType throws OverflowException for a negative size instead of wrapping
            // it.
            return CIOHelper.GetMemorySizeText((ulong)Convert.ChangeType(Size, typeof(ulong)));
        }
    }
}
