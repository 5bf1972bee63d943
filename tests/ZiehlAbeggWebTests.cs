/*
 * Rates Ziehl-Abegg fans through the web library, searches a duty to fill the shared not-defined
 * list, draws a chart to a file, and checks the name and supply parsing helpers. Rating goes
 * through one helper with fixed air data. Its Single flag chooses between rating the named fan and
 * searching the whole duty. Results are string fields, and the library returns null for an unknown
 * or unreachable fan. The search test clears the shared list and the library's cache before it
 * counts, and clears the list again at the end.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using Framework.IO;
using HVACCalculator.Common.Library;
using Xunit;

namespace HVACCalculator.Tests
{
    public class ZiehlAbeggWebTests
    {
        private static CZiehlAbeggWebOutput Calculate(CZiehlAbeggWebProductType ProductType, CElectricSupply Supply, CMotorStatus MotorStatus, string FanName, double AirFlow, double Pressure, bool Single, bool ShowNotDefinedFans = false)
        {
            // Density 1.2, temperature 20 and the values 50 and 10 are fixed, so only product
            // type, supply, motor status, name, duty and the two flags vary.
            return CZiehlAbeggWebLibrary.CalculateFan(ProductType, false, null, null, Supply, MotorStatus, FanName, AirFlow, Pressure, 1.2, 20, 50, 10, Single, true, ShowNotDefinedFans, false);
        }

        [Fact]
        public void RatesOneFanWithAndWithoutAnElectricSupply()
        {
            var Fan = Calculate(CZiehlAbeggWebProductType.PF_50, CElectricSupply.NotSpecified, CMotorStatus.Separate, "ER28C-2DN.C7.1R 130606/0Z41", 4000, 400, true);
            Assert.Equal("ER28C-2DN.C7.1R 130606/0Z41", Fan.FanName);
            // Duty values come back as text with one decimal, and IS_EC is "0" for this AC fan.
            Assert.Equal("4000.0", Fan.ZA_QV);
            Assert.Equal("400.0", Fan.ZA_PSF);
            Assert.Equal("0", Fan.IS_EC);
            // Without a specified supply, the fan reports its own mains supply in a form such as
            // "3~ 400V 50Hz".
            Assert.Equal("3~ 400V 50Hz", Fan.ZA_MAINS_SUPPLY);
            Fan = Calculate(CZiehlAbeggWebProductType.PF_00, CElectricSupply.Mains_1_230_50, CMotorStatus.Combined, "RH35C-ZID.DC.CR 114500", 4000, 400, true);
            Assert.Equal("1", Fan.CURRENT_PHASE);
            Assert.Equal("230", Fan.NOMINAL_VOLTAGE);
            // The phase is parsed from the leading number of the mains supply text.
            Assert.Equal(1, CZiehlAbeggWebLibrary.GetPhaseFromMainsSupply(Fan.ZA_MAINS_SUPPLY));
            Fan.ZA_WEIGHT = null;
            // ToString starts with the fan name and a semicolon even after ZA_WEIGHT is set to
            // null.
            Assert.StartsWith("RH35C-ZID.DC.CR 114500;", Fan.ToString());
            // An airflow of 40000 is beyond this fan, and the next two names fail because the type
            // or the article number cannot be found.
            Assert.Null(Calculate(CZiehlAbeggWebProductType.PF_50, CElectricSupply.NotSpecified, CMotorStatus.Separate, "ER28C-2DN.C7.1R 130606/0Z41", 40000, 400, true));
            Assert.Null(Calculate(CZiehlAbeggWebProductType.PF_50, CElectricSupply.NotSpecified, CMotorStatus.Separate, "XYZ 1", 4000, 400, true));
            Assert.Null(Calculate(CZiehlAbeggWebProductType.PF_50, CElectricSupply.NotSpecified, CMotorStatus.Separate, "NoArticle", 4000, 400, true));
        }

        [Fact]
        public void SearchesTheDutyAndListsNewFans()
        {
            CFanCommon.ClearNotDefinedFans();
            CZiehlAbeggWebLibrary.Clear();
            var All = CZiehlAbeggWebLibrary.GetAllFans(4000, 400, CZiehlAbeggWebProductType.PF_50);
            Assert.NotEmpty(All);
            var Fan = Calculate(CZiehlAbeggWebProductType.PF_50, CElectricSupply.NotSpecified, CMotorStatus.Separate, All[0].FanName, 4000, 400, false, true);
            // Searching the duty rates the same fan as GetAllFans, and every fan found is added
            // once to the not-defined list.
            Assert.Equal(All[0].ZA_N, Fan.ZA_N);
            Assert.Equal(All.Length, CFanCommon.NotDefinedFans.Count);
            var Info = CFanCommon.NotDefinedFans[CFanTrademark.ZiehlAbeggWeb, All[0].FanName];
            Assert.Equal(CMotorType.AC, Info.MotorType);
            Assert.Equal(CMotorStatus.Separate, Info.MotorStatus);
            Assert.True(Info.Width > 0 && Info.Weight > 0);
            // PF_50 fans are listed as AC with separate motors, while the first PF_00 fan is EC.
            Assert.Equal(CMotorType.EC, CZiehlAbeggWebLibrary.CreateFanInfo(CZiehlAbeggWebLibrary.GetAllFans(4000, 400, CZiehlAbeggWebProductType.PF_00)[0]).MotorType);
            CFanCommon.ClearNotDefinedFans();
            var Infos = CZiehlAbeggWebLibrary.GetFanInfos(CZiehlAbeggWebProductType.PF_50, false);
            // GetFanInfos lists each name once, including the fan found for the duty.
            Assert.Equal(Infos.Length, Infos.Select(Item => Item.FanName).Distinct().Count());
            Assert.Contains(Infos, Item => Item.FanName == All[0].FanName);
        }

        [Fact]
        public void DrawsTheChartFile()
        {
            string FileName = CIOHelper.GetTempFileName() + ".png";
            Assert.NotNull(CZiehlAbeggWebLibrary.DrawChart(CZiehlAbeggWebProductType.PF_50, false, null, null, CElectricSupply.NotSpecified, CMotorStatus.Separate, "ER28C-2DN.C7.1R 130606/0Z41", 4000, 400, 1.2, 20, 50, 10, FileName, 400, 300));
            // The image is read back from the file and disposed before the file is deleted.
            using (var Image = (Bitmap)System.Drawing.Image.FromFile(FileName))
            {
                Assert.Equal(new Size(400, 300), Image.Size);
                Assert.True(DrawingTests.Changed(Image, new Rectangle(250, 280, 150, 20)));
            }
            File.Delete(FileName);
            // For an unreachable duty no chart is drawn and null is returned.
            Assert.Null(CZiehlAbeggWebLibrary.DrawChart(CZiehlAbeggWebProductType.PF_50, false, null, null, CElectricSupply.NotSpecified, CMotorStatus.Separate, "ER28C-2DN.C7.1R 130606/0Z41", 40000, 400, 1.2, 20, 50, 10, FileName, 400, 300));
        }

        [Fact]
        public void NameAndSupplyRules()
        {
            // Runs of spaces are collapsed, so the name splits into type and article number; a
            // name without a space gives null.
            Assert.Equal(new[] { "ER28C-2DN.C7.1R", "130606/0Z41" }, CZiehlAbeggWebLibrary.GetFanNameParts("ER28C-2DN.C7.1R  130606/0Z41"));
            Assert.Null(CZiehlAbeggWebLibrary.GetFanNameParts("ER28C"));
            // The first type is the text before the first dash, and a name without one gives null.
            Assert.Equal("ER28C", CZiehlAbeggWebLibrary.GetFirstType("ER28C-2DN.C7.1R 130606/0Z41"));
            Assert.Null(CZiehlAbeggWebLibrary.GetFirstType("ER28C 130606"));
            Assert.Null(CZiehlAbeggWebLibrary.GetType("ER28C"));
            Assert.Equal("130606/0Z41", CZiehlAbeggWebLibrary.GetArticleNo("ER28C-2DN.C7.1R 130606/0Z41"));
            int Phase = 0, Voltage = 0, Frequency = 0;
            // A specified supply splits into phase, voltage and frequency, for example 3, 400 and
            // 50; NotSpecified returns false.
            Assert.True(CZiehlAbeggWebLibrary.SplitElectricSupply(CElectricSupply.Mains_3_400_50, ref Phase, ref Voltage, ref Frequency));
            Assert.Equal(new[] { 3, 400, 50 }, new[] { Phase, Voltage, Frequency });
            Assert.False(CZiehlAbeggWebLibrary.SplitElectricSupply(CElectricSupply.NotSpecified, ref Phase, ref Voltage, ref Frequency));
            // Null supply text defaults to three phases.
            Assert.Equal(3, CZiehlAbeggWebLibrary.GetPhaseFromMainsSupply(null));
            Assert.Equal(1, CZiehlAbeggWebLibrary.GetPhaseFromMainsSupply("1~ 230V"));
        }
    }
}
