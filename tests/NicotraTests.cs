/*
 * Rates Nicotra fans by name through one helper that always asks for the same duty, and checks the
 * library's cached fan list and the shared list of not-defined fans. The tests share static state:
 * CNicotraLibrary.Fans and CFanCommon.NotDefinedFans. So each test clears them before it counts
 * anything. The listing test clears the not-defined fans again at the end so later tests start
 * from an empty list.
 */
using System.Linq;
using HVACCalculator.Common.Library;
using Xunit;

namespace HVACCalculator.Tests
{
    public class NicotraTests
    {
        private static bool Calculate(CFanType FanType, string FanName, bool FirstTime, bool ShowNotDefinedFans, out CCalculateFanResult Result)
        {
            // A new result is made on every call so values from an earlier rating never carry into
            // the one CalculateFan fills by ref.
            Result = new CCalculateFanResult();
            // The duty is fixed at airflow 5000 and pressure 500 at density 1.2, so results from
            // different fan names can be compared directly.
            return CNicotraLibrary.CalculateFan(FanType, FanName, 5000, 500, 1.2, 20, 0, 10, FirstTime, ShowNotDefinedFans, false, ref Result);
        }

        [Fact]
        public void RatesAListedFan()
        {
            CNicotraLibrary.Clear();
            CCalculateFanResult Result;
            Assert.True(Calculate(CFanType.BackwardCurved, "RDH 400 K", true, false, out Result));
            Assert.Equal("RDH 400 K", Result.FanName);
            Assert.Equal(5000, Result.CalculationOutput.AirFlow);
            Assert.InRange(Result.CalculationOutput.Efficiency, 30, 80);
            Assert.True(Result.CalculationOutput.TotalPressureDrop > 500 && Result.CalculationOutput.DynamicPressureDrop > 0);
            // The smallest required motor power is expected to carry a margin above the shaft
            // power, never to equal it.
            Assert.True(Result.CalculationOutput.SmallestRequiredMotorPower > Result.CalculationOutput.ShaftPower);
            Assert.Equal(600, Result.StandardsOutput.Width);
            CCalculateFanResult Small;
            Assert.True(Calculate(CFanType.BackwardCurved, "RDH 280 L", true, false, out Small));
            // At the same duty the smaller RDH 280 L has to turn faster than RDH 400 K.
            Assert.True(Small.CalculationOutput.FanRPM > Result.CalculationOutput.FanRPM);
            // The result is reused here only to receive the failure; this name is not rated as a
            // forward-curved inch fan.
            Assert.False(Calculate(CFanType.ForwardCurvedInch, "AS 9-5 C-LG", true, false, out Result));
        }

        [Fact]
        public void ListsNotDefinedFansOnceAndFindsTheFanInTheCache()
        {
            CNicotraLibrary.Clear();
            CFanCommon.ClearNotDefinedFans();
            CCalculateFanResult Result;
            // With FirstTime and ShowNotDefinedFans both true, one rating is expected to list
            // every fan in Fans as not defined, so the list's count matches the cache's count.
            Assert.True(Calculate(CFanType.BackwardCurved, "RDH 400 G2K", true, true, out Result));
            int Count = CFanCommon.NotDefinedFans.Count;
            Assert.Equal(CNicotraLibrary.Fans.Count, Count);
            Assert.Equal(CFanFrameType.TwinFrame, CFanCommon.NotDefinedFans[CFanTrademark.Nicotra, "RDH 400 G2K"].FrameType);
            Assert.Equal(CFanFrameType.SingleFrame, CFanCommon.NotDefinedFans[CFanTrademark.Nicotra, "RDH 400 K"].FrameType);
            Assert.Equal(CFanType.BackwardCurved, CFanCommon.NotDefinedFans[CFanTrademark.Nicotra, "RDH 400 K"].FanType);
            CCalculateFanResult Cached;
            // With FirstTime false the rating is expected to come from the cache, returning the
            // cached object itself and adding nothing to the not-defined list.
            Assert.True(Calculate(CFanType.BackwardCurved, "RDH 400 K", false, true, out Cached));
            Assert.Same(CNicotraLibrary.Fans.First(Fan => Fan.FanName == "RDH 400 K"), Cached);
            Assert.Equal(Count, CFanCommon.NotDefinedFans.Count);
            Assert.False(Calculate(CFanType.ForwardCurvedInch, "AS 9-5 C-LG", true, true, out Result));
            // CreateFanInfo derives the frame type from the fan name alone; the StandardsOutput of
            // the failed rating is passed only to satisfy the call.
            Assert.Equal(CFanFrameType.TriFrame, CNicotraLibrary.CreateFanInfo(Result.StandardsOutput, CFanType.ForwardCurved, "AT 12-9 G3C").FrameType);
            CFanCommon.ClearNotDefinedFans();
        }

        [Fact]
        public void ListsTheFansItKnows()
        {
            var Infos = CNicotraLibrary.GetFanInfos();
            Assert.Contains(Infos, Info => Info.FanName == "RDH 400 K" && Info.FanType == CFanType.BackwardCurved && Info.Weight > 0);
            Assert.Contains(Infos, Info => Info.FanName == "AT 20-15 G2C-C2" && Info.FanType == CFanType.ForwardCurvedInch && Info.FrameType == CFanFrameType.TwinFrame);
        }

    }
}
