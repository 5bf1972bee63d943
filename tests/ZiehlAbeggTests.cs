using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Text;
using Framework.Utils;
using HVACCalculator.Common.Library;
using Xunit;

namespace HVACCalculator.Tests
{
    public class ZiehlAbeggTests
    {
        [Fact]
        public void RatesAKnownFanWithItsNominalAndDutyValues()
        {
            double[] Nominal = null, Duty = null;
            Assert.True(CZiehlAbeggLibrary.CalculateFan("ZiehlAbegg GR40C-4DN 400/Z01", 5000, 300, 1.2, 20, ref Nominal, ref Duty));
            Assert.Equal(400, Nominal[1]);
            Assert.Equal(5000, Duty[0]);
            Assert.Equal(300, Duty[1]);
            Assert.True(Duty[3] < Nominal[2]);
            Assert.False(CZiehlAbeggLibrary.CalculateFan("ZiehlAbegg GR41C-4DN 410/Z01", 5000, 300, 1.2, 20, ref Nominal, ref Duty));
            Assert.False(CZiehlAbeggLibrary.CalculateFan("ZiehlAbegg GR25C-4DN 250/Z01", 50000, 300, 1.2, 20, ref Nominal, ref Duty));
        }

        [Fact]
        public void StripsTheTrademarkAndTypeFromTheName()
        {
            string Name = "ZiehlAbegg GR40C-4DN 400/Z01";
            Assert.Equal("ZiehlAbegg", CUtils.GetToken(ref Name, " ", true));
            Assert.Equal("GR40C-4DN", CUtils.GetToken(ref Name, " ", false));
            Assert.Equal("GR40C-4DN 400/Z01", Name);
            CUtils.GetToken(ref Name, " ", true);
            Assert.Equal("400/Z01", CUtils.GetToken(ref Name, " ", true));
            Assert.Equal("", Name);
        }

        [Fact]
        public void FanListIsLoadedOnlyIn32BitAndFanInfoComesFromNominalValues()
        {
            Assert.True(Environment.Is64BitProcess);
            Assert.Empty(CZiehlAbeggLibrary.GetFanInfos());
            var Values = new double[40];
            var Error = new StringBuilder(100);
            CZiehlAbeggLibrary.Retrieve_Nominal_Values("500/Z01", new StringBuilder(200), Values, Error);
            Assert.Equal("", Error.ToString());
            var Info = CZiehlAbeggLibrary.CreateFanInfo(new KeyValuePair<string, string>("500/Z01", "GR50C-4DN"), Values, CMotorStatus.Combined, true);
            Assert.Equal("GR50C-4DN 500/Z01", Info.FanName);
            Assert.Equal(500, Info.Diameter);
            Assert.Equal(Values[10], Info.Weight);
            Assert.Equal(800, Info.Width);
            Assert.Equal(450, Info.Length);
            Assert.True(Info.SparkProof);
            CZiehlAbeggLibrary.Retrieve_Nominal_Values("501/Z01", new StringBuilder(200), Values, Error);
            Assert.StartsWith("Unknown part number", Error.ToString());
        }

        [Fact]
        public void GraphHandleIsAMetafileThatMonoOpens()
        {
            var Params = new double[] { 1.2, 5000, 300, 20, 0, 0, 0, 0, 0, 0 };
            IntPtr Handle = CZiehlAbeggLibrary.Retrieve_Graph("400/Z01", Params, "", new StringBuilder(100));
            using (var Metafile = new Metafile(Handle, true))
            {
                Assert.InRange(Metafile.Size.Width, 638, 642);
                Assert.InRange(Metafile.Size.Height, 598, 602);
            }
            Assert.Null(CZiehlAbeggLibrary.DrawChart("ZiehlAbegg GR41C-4DN 410/Z01", 5000, 300, 1.2, 20));
            // libgdiplus opens the metafile but does not draw one with a source rectangle, as DrawChart does.
            Assert.Throws<NotImplementedException>(() => CZiehlAbeggLibrary.DrawChart("ZiehlAbegg GR40C-4DN 400/Z01", 5000, 300, 1.2, 20));
        }
    }
}
