/*
 * Checks the CComefriLibrary fan calls: rating a named fan from one of two databases, listing both
 * catalogues, the version text, and chart drawing. The Calculate helper fixes density and the
 * other working arguments. Each test passes only the database, fan type, name, flow and pressure
 * drop. The library remembers the last database used, so a call changes state that later tests can
 * see.
 */
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using Framework.IO;
using HVACCalculator.Common.Library;
using Xunit;

namespace HVACCalculator.Tests
{
    public class ComefriTests
    {
        /// <summary>
        /// The estimate output is filled by the library but never checked. The 50 passed here is
        /// the same factor the inverter check scales by.
        /// </summary>
        private static bool Calculate(CComefriDatabase Database, CFanType FanType, string FanName, double AirFlow, double PressureDrop, out CGet_Working_Data_Output Output, out CGet_Proposed_Motor_Output Motor, out CGet_Inverter_Data_Output Inverter)
        {
            Output = new CGet_Working_Data_Output();
            var Estimate = new CGet_Working_Data_Est_Output();
            Motor = new CGet_Proposed_Motor_Output();
            Inverter = new CGet_Inverter_Data_Output();
            return CComefriLibrary.CalculateFan(Database, FanType, FanName, AirFlow, PressureDrop, 1.2, 0, 50, 0, ref Output, ref Estimate, ref Motor, ref Inverter);
        }

        [Fact]
        public void RatesAPlenumFanWithInverterData()
        {
            CGet_Working_Data_Output Output; CGet_Proposed_Motor_Output Motor; CGet_Inverter_Data_Output Inverter;
            Assert.True(Calculate(CComefriDatabase.Europe, CFanType.Plenum, "NPL1000CL1", 30000, 500, out Output, out Motor, out Inverter));
            Assert.Equal("NPL1000CL1", Output.t_codven);
            Assert.Equal("NPL", Output.t_seriev);
            Assert.Equal(1000, Output.t_diamet);
            // The working static pressure must match the requested 500 to six decimals.
            Assert.Equal(500, Output.t_pstafu, 6);
            // The proposed motor must leave at least 5 % margin over the working power.
            Assert.True(Motor.t_potenz >= Output.t_kWFunz * 1.05);
            // For example, a t_nfunzi of 1200 with a t_numgir of 1500 expects an inverter
            // frequency of 50 × 1200 / 1500 = 40.
            Assert.Equal(50 * Output.t_nfunzi / (double)Motor.t_numgir, Inverter.t_frqinv, 6);
            Assert.Equal(1, Inverter.t_avail);
        }

        [Fact]
        public void RatesOtherFansAndBothDatabases()
        {
            CGet_Working_Data_Output Output; CGet_Proposed_Motor_Output Motor; CGet_Inverter_Data_Output Inverter;
            Assert.True(Calculate(CComefriDatabase.Europe, CFanType.BackwardCurved, "THLZ250R", 2000, 300, out Output, out Motor, out Inverter));
            // This backward-curved fan gets no inverter frequency, though a motor is still
            // proposed.
            Assert.Equal(0, Inverter.t_frqinv);
            Assert.True(Motor.t_potenz > 0);
            // The same name is unknown in the Europe database and found in the America one. The
            // library then reports America as its current database.
            Assert.False(Calculate(CComefriDatabase.Europe, CFanType.BackwardCurved, "ATZAF1818BT", 8000, 600, out Output, out Motor, out Inverter));
            Assert.True(Calculate(CComefriDatabase.America, CFanType.BackwardCurved, "ATZAF1818BT", 8000, 600, out Output, out Motor, out Inverter));
            Assert.Equal(CComefriDatabase.America, CComefriLibrary.Database);
            Assert.Equal("AFB", Output.t_seriev);
            // A known name asked for under the wrong fan type fails.
            Assert.False(Calculate(CComefriDatabase.America, CFanType.Plenum, "ATZAF1818BT", 8000, 600, out Output, out Motor, out Inverter));
            // A flow of 200000 is beyond what this fan can rate, so the call fails.
            Assert.False(Calculate(CComefriDatabase.Europe, CFanType.BackwardCurved, "THLZ250R", 200000, 300, out Output, out Motor, out Inverter));
        }

        [Fact]
        public void ListsTheFansOfBothCataloguesQuickly()
        {
            var Watch = Stopwatch.StartNew();
            // The listing must finish within 60 seconds.
            var Infos = CComefriLibrary.GetFanInfos();
            Assert.InRange(Watch.Elapsed.TotalSeconds, 0, 60);
            Assert.Contains(Infos, Info => Info.FanName == "NPL1000CL1" && Info.Trademark == CFanTrademark.Comefri && Info.FanType == CFanType.Plenum && Info.Diameter == 1000);
            Assert.Contains(Infos, Info => Info.FanName == "ATZAF1818BT" && Info.Trademark == CFanTrademark.ComefriUSA && Info.Diameter == 457);
            // No trademark and name pair may appear twice in the combined list.
            Assert.Equal(Infos.Length, Infos.Select(Info => Info.Trademark + Info.FanName).Distinct().Count());
            // The version text must match exactly.
            Assert.Equal("stand-in 1.0", CComefriLibrary.GetVersion());
        }

        [Fact]
        public void DrawsNoChartForAnUnknownFan()
        {
            string FileName = CIOHelper.GetTempFileName() + ".png";
            // For a fan name that no database knows, nothing may be written at the requested path.
            CComefriLibrary.DrawChart(CComefriDatabase.Europe, "Unknown", 30000, 0, 500, 20, 1.2, 0, FileName, 400, 300);
            Assert.False(File.Exists(FileName));
        }
    }
}
