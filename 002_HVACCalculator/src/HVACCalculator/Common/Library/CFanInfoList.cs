using System;
using System.Collections.Generic;
using Framework.Collections;
using Framework.Drawing;
using Framework.Serialization;
using Framework.Utils;
using Framework.Win.Forms;

namespace HVACCalculator.Common.Library
{
    public class CFanInfoList : List<CFanInfo>
    {
        public CFanInfo this[CFanTrademark Trademark, String FanName, Boolean SparkProof = false, Boolean EpoxyCoated = false]
        {
            get
            {
                foreach (var FanInfo in this)
                {
                    if (FanInfo.Trademark == Trademark && CUtils.InvariantCompare(FanInfo.FanName, FanName) && FanInfo.SparkProof == SparkProof && FanInfo.EpoxyCoated == EpoxyCoated)
                        return FanInfo;
                }

                return null;
            }
        }
    }
}
