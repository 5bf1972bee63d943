using Framework.Utils;
using System.Collections.Generic;

namespace HVACCalculator.Common.Library
{
    public class CFanInfoList : List<CFanInfo>
    {
        public CFanInfo this[CFanTrademark Trademark, string FanName, bool SparkProof = false, bool EpoxyCoated = false]
        {
            get
            {
                foreach (CFanInfo Value in this)
                {
                    if (Value.Trademark == Trademark && CUtils.InvariantCompare(Value.FanName, FanName) && Value.SparkProof == SparkProof && Value.EpoxyCoated == EpoxyCoated) return Value;
                }
                return null;
            }
        }
    } 
}
