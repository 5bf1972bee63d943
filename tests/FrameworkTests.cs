/*
 * Exercises the shared framework helpers one area at a time: XML file serialization, command-line
 * parsing, console and file logging, file and process helpers, culture-independent conversion,
 * list and dictionary rules, registry compatibility flags and image drawing. Most tests write to
 * temporary files or directories and remove them afterwards. Tests that switch the process-wide
 * demo flag or the thread culture restore it in a finally block. The Changed helper in the drawing
 * tests is shared with the chart tests of other classes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using Framework.Drawing;
using Framework.IO;
using Framework.Logging;
using Framework.Registry;
using Framework.Serialization;
using Framework.Utils;
using HVACCalculator.Common.Library;
using Xunit;

namespace HVACCalculator.Tests
{
    public class SerializationTests
    {
        [Fact]
        public void XmlFileRoundTripKeepsObjectTypedValues()
        {
            string FileName = CIOHelper.GetTempFileName();
            var Input = new CCoils32Input { AirFlow = 5000.5, AtmPressure = 101325, CoilsGeometry = "P25" };
            // Enum properties are set through a helper and read back by reflection, boxed to
            // object before the cast to int.
            TestData.SetCoilsEnums(Input, 2, 2, 1);
            CXmlSerializer.SerializeToFile(Input, FileName);
            var Read = CXmlSerializer.DeSerializeFromFile(new CCoils32Input(), FileName) as CCoils32Input;
            CIOHelper.DeleteFile(FileName);
            Assert.Equal(5000.5, Read.AirFlow);
            Assert.Equal(101325, Read.AtmPressure);
            Assert.Equal("P25", Read.CoilsGeometry);
            Assert.Equal(2, (int)(object)typeof(CCoils32Input).GetProperty("CoilsType").GetValue(Read));
        }

        [Fact]
        public void XmlReadOfMissingOrBrokenFileKeepsInitialObject()
        {
            var Initial = new CFanChartInput();
            bool Valid = true;
            // A missing path returns the very instance passed in and clears Valid rather than
            // throwing.
            Assert.Same(Initial, CXmlSerializer.DeSerializeFromFile(Initial, "/nonexistent/x.xml", ref Valid));
            Assert.False(Valid);
            string FileName = CIOHelper.GetTempFileName();
            // The element is left unclosed so parsing fails part way; the initial object still
            // comes back as the same instance.
            File.WriteAllText(FileName, "<CFanChartInput><Width>");
            Assert.Same(Initial, CXmlSerializer.DeSerializeFromFile(Initial, FileName, ref Valid));
            Assert.False(Valid);
            CIOHelper.DeleteFile(FileName);
        }

    }

    public class CommandLineTests
    {
        [Fact]
        public void ReadsDemoSwitchAsTheProgramsDo()
        {
            // Values come back as strings for the caller to parse, and an absent switch reads as
            // null; bool.Parse rejects anything but true or false, as the last line shows.
            Assert.Equal("true", new CCommandLineParser(new[] { "/IsDemo=true" })["IsDemo"]);
            Assert.Equal("false", new CCommandLineParser(new[] { "/IsDemo=false" })["IsDemo"]);
            Assert.Null(new CCommandLineParser(new string[0])["IsDemo"]);
            Assert.Throws<FormatException>(() => bool.Parse(new CCommandLineParser(new[] { "/IsDemo=perhaps" })["IsDemo"]));
        }

        [Fact]
        public void SwitchesWithoutValueAndSeparateValues()
        {
            // A switch with no value reads as true. A value may follow as the next argument, with
            // its quotes removed. Both ':' and '=' separate name from value, the first of two
            // duplicate switches wins, and Exists ignores case.
            var Parser = new CCommandLineParser(new[] { "-Verbose", "--Name", "'Fan 1'", "/Size:400", "/Size=500" });
            Assert.Equal("true", Parser["Verbose"]);
            Assert.Equal("Fan 1", Parser["Name"]);
            Assert.Equal("400", Parser["Size"]);
            Assert.True(Parser.Exists("size"));
            Assert.False(Parser.Exists("Other"));
        }
    }

    public class LoggingTests
    {
        [Fact]
        public void LogsMessagesAndExceptionsToConsoleAndFile()
        {
            // Console messages also reach the default file logger, which is why the default log
            // read further down holds them.
            CConsoleLogger.Create();
            CConsoleLogger.Log("console line", false);
            CConsoleLogger.Log(new InvalidOperationException("broken pump"));
            string FileName = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".log");
            using (var Logger = new CFileLogger(FileName))
            {
                Logger.Log("file line", false, true, false);
                Logger.Log(new InvalidOperationException("broken fan"), null, false, true, false);
            }
            // The file is read only after the using block has disposed the logger, and the plain
            // message starts the file with no prefix.
            string Text = File.ReadAllText(FileName);
            Assert.StartsWith("file line" + Environment.NewLine, Text);
            Assert.Contains("broken fan", Text);
            File.Delete(FileName);
            // The default logger keeps its own file, which must then hold the console lines logged
            // earlier in this test as well as its own line.
            CFileLogger.Default.Log("default logger line", true, true, false);
            Assert.True(File.Exists(CFileLogger.Default.FileName));
            string DefaultText = File.ReadAllText(CFileLogger.Default.FileName);
            Assert.Contains("console line", DefaultText);
            Assert.Contains("broken pump", DefaultText);
            Assert.Contains("default logger line", DefaultText);
        }
    }

    public class IOHelperTests
    {
        [Fact]
        public void FileHelpers()
        {
            string Directory = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            string FileName = Path.Combine(Directory, "a", "b.txt");
            // Only the directory chain is created, not the file, and the same path comes back.
            Assert.Equal(FileName, CIOHelper.CreateFileDirectory(FileName));
            Assert.True(System.IO.Directory.Exists(Path.Combine(Directory, "a")));
            File.WriteAllText(FileName, "same");
            File.WriteAllText(FileName + ".2", "same");
            Assert.True(CIOHelper.CompareFiles(FileName, FileName + ".2"));
            File.WriteAllText(FileName + ".2", "diff");
            Assert.False(CIOHelper.CompareFiles(FileName, FileName + ".2"));
            Assert.True(CIOHelper.DeleteFile(FileName));
            Assert.False(File.Exists(FileName));
            // The directory still holds the .2 copy at this point, so a true result shows that a
            // non-empty tree is removed.
            Assert.True(CIOHelper.TryToDeleteDirectory(Directory));
            Assert.False(System.IO.Directory.Exists(Directory));
            Assert.NotEqual(CIOHelper.GetTempFileName(), CIOHelper.GetTempFileName());
            Assert.NotNull(CIOHelper.EntryAssembly);
            // A plain text file carries no version information, so null comes back.
            Assert.Null(CIOHelper.GetFileVersion(FileName, false));
        }

        [Fact]
        public void CopiedFileKeepsTheSourceTime()
        {
            string FileName = CIOHelper.GetTempFileName();
            File.WriteAllText(FileName, "short");
            File.SetLastWriteTime(FileName, new DateTime(2020, 1, 2, 3, 4, 5));
            // The copy must keep the source's last write time, not the time of copying.
            Assert.True(CIOHelper.CopyFile(FileName, FileName + ".copy"));
            Assert.Equal("short", File.ReadAllText(FileName + ".copy"));
            Assert.Equal(new DateTime(2020, 1, 2, 3, 4, 5), File.GetLastWriteTime(FileName + ".copy"));
            File.Delete(FileName);
            File.Delete(FileName + ".copy");
        }

        [Fact]
        public void FileAccessIsRetriedThenGivenUp()
        {
            int Calls = 0;
            // The action is retried after each IOException: two failures and then a success make
            // exactly three calls.
            CIOHelper.CallFileAccessMethod(() => { if (++Calls < 3) throw new IOException("locked"); });
            Assert.Equal(3, Calls);
            Calls = 0;
            // An action that always fails is tried FileAccessTryCount times, and the last error
            // does not escape, since the test carries on.
            CIOHelper.CallFileAccessMethod(() => { Calls++; throw new IOException("locked"); });
            Assert.Equal(CIOHelper.FileAccessTryCount, Calls);
        }

    }

    public class ProcessTests
    {
        [Fact]
        public void StartsAndStopsAHelperProgram()
        {
            string FileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "HVACCalculator.Ixbedor.exe");
            Process Process = null;
            // True means a new process was started; the second call finds it still running and
            // returns false without starting another.
            Assert.True(CUtils.StartWindowlessProcessIfNotStarted(FileName, ref Process, "/IsDemo=false"));
            Assert.False(Process.HasExited);
            Assert.False(CUtils.StartWindowlessProcessIfNotStarted(FileName, ref Process));
            var Started = Process;
            // Stopping clears the reference, so a second stop has nothing to end and returns
            // false.
            Assert.True(CUtils.StopProcess(ref Process));
            Assert.Null(Process);
            Assert.True(Started.WaitForExit(5000));
            Assert.False(CUtils.StopProcess(ref Process));
        }

        [Fact]
        public void StartProcessWaitsOrTimesOut()
        {
            // With a 200 ms limit the call returns while the five-second sleep is still running,
            // and the process is killed so it doesn't outlive the test.
            var Process = CUtils.StartProcess("sleep", "5", true, 200);
            Assert.False(Process.HasExited);
            Process.Kill();
            Assert.True(CUtils.StartProcess("true", null, true).HasExited);
            string FileName = null, Arguments = null;
            // A quoted program path may contain spaces; the quotes are dropped and the rest
            // becomes the arguments.
            Assert.True(CUtils.GetCommandLinePieces("\"/opt/Fan Tool/uninst.exe\" /S", ref FileName, ref Arguments));
            Assert.Equal("/opt/Fan Tool/uninst.exe", FileName);
            Assert.Equal("/S", Arguments);
        }
    }

    public class ConversionAndCollectionTests
    {
        [Fact]
        public void InvariantConversions()
        {
            var Culture = Thread.CurrentThread.CurrentCulture;
            // German formatting uses a comma as the decimal separator, so the IC conversions must
            // ignore the thread culture and keep the point.
            Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                Assert.Equal("1.5", CConversion.ToStringIC(1.5));
                Assert.Equal(1.5, CConversion.ToDoubleIC("1.5"));
                // Unparsable text gives 0 rather than an exception. The string form of ToInt trims
                // spaces but does not accept a decimal point, while a boxed double is rounded, 1.6
                // to 2.
                Assert.Equal(0, CConversion.ToDoubleIC("abc"));
                Assert.Equal(-42, CConversion.ToInt(" -42 "));
                Assert.Equal(0, CConversion.ToInt("12.0"));
                Assert.Equal(2, CConversion.ToInt((object)1.6));
            }
            finally { Thread.CurrentThread.CurrentCulture = Culture; }
        }

        [Fact]
        public void ListsFollowTheirMatchingRules()
        {
            var List = new CStringList(new[] { "Fan" });
            // Matching ignores case until CaseSensitive is set, after which FAN counts as new.
            Assert.False(List.AddIfNotContains("FAN"));
            List.CaseSensitive = true;
            Assert.True(List.AddIfNotContains("FAN"));
            var Numbers = new CList<int>(new[] { 1, 2 });
            Numbers.AddRangeIfNotContains(new[] { 2, 3 });
            Assert.Equal(new[] { 1, 2, 3 }, Numbers.ToArray());
            // Only 4 and 5 are missing, so just those two are inserted, in their order, at index
            // 3, which is the end of 1, 2, 3.
            Numbers.InsertRangeIfNotContains(3, new[] { 1, 4, 2, 5 });
            Assert.Equal(new[] { 1, 2, 3, 4, 5 }, Numbers.ToArray());
            Assert.True(Numbers.ContainsAny(new[] { 9, 3 }));
            Assert.True(((IList<int>)Numbers).Contains(3));
            Assert.True(new string[0].IsNullOrEmpty());
            // With false as the second argument the match ignores case.
            Assert.True(new[] { "a", "B" }.Contains("b", false));
        }

        [Fact]
        public void DictionaryThrowsOrGivesDefault()
        {
            var Values = new CDictionary<string, int> { ["a"] = 1 };
            // By default a missing key throws; with the flag cleared, the default 0 comes back and
            // no entry is added, as the single remaining item shows.
            Assert.Throws<KeyNotFoundException>(() => Values["b"]);
            Values.ThrowExceptionsIfKeyNotFound = false;
            Assert.Equal(0, Values["b"]);
            Assert.Single(Values.ToArray());
        }

        [Fact]
        public void FanInfoListFindsByTrademarkNameAndVariant()
        {
            var Fans = new CFanInfoList { new CFanInfo(CFanTrademark.Nicotra, CFanType.Plenum, "RDH 400"), new CFanInfo(CFanTrademark.Nicotra, CFanType.Plenum, "RDH 400", SparkProof: true) };
            // Lookup by trademark and name ignores case and, without a third argument, finds the
            // ordinary entry; true selects the spark-proof one, and another trademark finds
            // nothing.
            Assert.Same(Fans[0], Fans[CFanTrademark.Nicotra, "rdh 400"]);
            Assert.Same(Fans[1], Fans[CFanTrademark.Nicotra, "RDH 400", true]);
            Assert.Null(Fans[CFanTrademark.Comefri, "RDH 400"]);
        }

        [Fact]
        public void CompatibilityModeIsWrittenToTheRegistry()
        {
            string FileName = CIOHelper.GetTempFileName();
            // A file that doesn't exist yet is refused.
            Assert.False(CRegistryHelper.SetCompatibilityMode(FileName, CCompatibilityMode.WIN7RTM));
            File.WriteAllText(FileName, "");
            // The third argument adds the run-as-administrator flag to the stored value, and a
            // null mode afterwards removes the setting.
            Assert.True(CRegistryHelper.SetCompatibilityMode(FileName, CCompatibilityMode.WIN7RTM, true));
            object Value = null;
            Assert.True(CRegistryHelper.Read(Microsoft.Win32.RegistryHive.CurrentUser, CRegistryHelper.CompatibilityModeKey, FileName, ref Value));
            Assert.Equal("~ WIN7RTM RUNASADMIN", Value);
            Assert.True(CRegistryHelper.SetCompatibilityMode(FileName, null));
            File.Delete(FileName);
        }
    }

    public class DrawingTests
    {
        /// <summary>
        /// Every test image starts fully white, so Changed can treat any other colour as drawn.
        /// </summary>
        private static Bitmap White(int Width, int Height)
        {
            var Image = new Bitmap(Width, Height);
            using (var Graphics = System.Drawing.Graphics.FromImage(Image)) Graphics.Clear(Color.White);
            return Image;
        }

        [Fact]
        public void LoadsCropsResizesAndWrites()
        {
            string FileName = CIOHelper.GetTempFileName() + ".png";
            using (var Image = White(200, 100)) Image.Save(FileName, ImageFormat.Png);
            using (var Image = CDrawingHelper.LoadImageFromFile(FileName))
            {
                // Deleting the file while the loaded image is still in use shows that the loader
                // doesn't keep the file open.
                File.Delete(FileName);
                using (var Cropped = CDrawingHelper.CropImage(Image, new Rectangle(10, 20, 50, 40))) Assert.Equal(new Size(50, 40), Cropped.Size);
                using (var Resized = CDrawingHelper.ResizeImage(Image, 80, 30)) Assert.Equal(new Size(80, 30), Resized.Size);
                // The 200 by 100 image fitted into 100 by 100 keeps its 2:1 ratio, scaling by 0.5
                // to 100 by 50.
                Assert.Equal(new SizeF(100, 50), CDrawingHelper.GetIsotrophicImageSize(Image, new SizeF(100, 100)));
                CDrawingHelper.DrawString(Image, "Text", 12, Alignment: ContentAlignment.TopLeft);
                // Top-left text marks only the upper left corner; the lower right quarter stays
                // white.
                Assert.True(Changed((Bitmap)Image, new Rectangle(0, 0, 60, 30)));
                Assert.False(Changed((Bitmap)Image, new Rectangle(100, 50, 100, 50)));
            }
        }

        [Fact]
        public void ConvertsJoinsAndPaintsImages()
        {
            using (var Image = White(40, 20))
            using (var Black = new Bitmap(4, 4))
            using (var Target = White(100, 100))
            {
                byte[] Data = CDrawingHelper.ImageToData(Image, ImageFormat.Png);
                // A PNG stream ends with the IEND chunk, whose checksum's last byte is 0x82.
                Assert.Equal(0x82, Data[Data.Length - 1]);
                // Joined side by side, the widths add (40 + 10) and the taller height, 30, is
                // kept; the source image stays white.
                using (var Joined = CDrawingHelper.JoinImages(new Image[] { Image, White(10, 30) }, true, false)) Assert.Equal(new Size(50, 30), Joined.Size);
                Assert.Equal(Color.White.ToArgb(), Image.GetPixel(0, 0).ToArgb());
                using (var Graphics = System.Drawing.Graphics.FromImage(Black)) Graphics.Clear(Color.Black);
                using (var Graphics = System.Drawing.Graphics.FromImage(Target))
                {
                    // With the last argument true the black square is stretched over the 20 by 20
                    // area. With false it keeps its 4 by 4 size, centred in the 50 by 50 area at
                    // 23 to 27.
                    CDrawingHelper.PaintImage(Graphics, Black, new RectangleF(60, 60, 20, 20), false, true);
                    CDrawingHelper.PaintImage(Graphics, Black, new RectangleF(0, 0, 50, 50), false, false);
                }
                Assert.True(Changed(Target, new Rectangle(61, 61, 19, 19)));
                Assert.True(Changed(Target, new Rectangle(23, 23, 4, 4)));
                Assert.False(Changed(Target, new Rectangle(0, 0, 20, 20)));
            }
        }

        /// <summary>
        /// Returns true at the first pixel in the area that isn't pure white; an empty area gives
        /// false.
        /// </summary>
        internal static bool Changed(Bitmap Image, Rectangle Area)
        {
            for (int x = Area.Left; x < Area.Right; x++)
                for (int y = Area.Top; y < Area.Bottom; y++)
                    if (Image.GetPixel(x, y).ToArgb() != Color.White.ToArgb()) return true;
            return false;
        }

        [Fact]
        public void SignatureInTheCornerAndWatermarkOnlyInDemo()
        {
            try
            {
                CHVACCalculatorCommon.SetIsDemo(false);
                // The parameter carries the flag as bool text, so false is written capitalised.
                Assert.Equal("/IsDemo=False", CHVACCalculatorCommon.GetIsDemoParameter());
                using (var Image = White(400, 300))
                {
                    // Without a position the signature goes in the lower right corner and nothing
                    // else is drawn.
                    CHVACCalculatorCommon.DrawSoftwareSignature(Image);
                    Assert.True(Changed(Image, new Rectangle(250, 270, 150, 30)));
                    Assert.False(Changed(Image, new Rectangle(0, 0, 250, 250)));
                    // Outside demo mode the same image comes back and its centre stays white.
                    Assert.Same(Image, CHVACCalculatorCommon.DrawDemoVersion(Image));
                    Assert.False(Changed(Image, new Rectangle(150, 120, 100, 60)));
                }
                CHVACCalculatorCommon.SetIsDemo(true);
                string FileName = CIOHelper.GetTempFileName() + ".png";
                using (var Image = White(400, 300)) Image.Save(FileName, ImageFormat.Png);
                // The file overload redraws the saved image with the signature at the top left,
                // and in demo mode the watermark also appears in the middle.
                CHVACCalculatorCommon.DrawSoftwareSignature(FileName, false, ContentAlignment.TopLeft);
                using (var Image = (Bitmap)CDrawingHelper.LoadImageFromFile(FileName))
                {
                    Assert.True(Changed(Image, new Rectangle(0, 0, 150, 30)));
                    Assert.True(Changed(Image, new Rectangle(150, 120, 100, 60)));
                    Assert.False(Changed(Image, new Rectangle(0, 280, 10, 20)));
                }
                File.Delete(FileName);
            }
            finally { CHVACCalculatorCommon.SetIsDemo(false); }
        }
    }
}
