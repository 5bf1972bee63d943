/*
 * Holds three public fields from the MZFanSelector types as one object, with no logic of its own.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace HVACCalculator.Common.Library
{
    public class CSanmuFanInfo
    {
        public MZFanSelector.Class_MZProduct.ProductInfoSearch ProductInfoSearch;
        public MZFanSelector.Class_MZProduct.ProductExtendInfo ExtendInfo;
        public MZFanSelector.Class_Function.TechParas TechParas;

        /// <summary>
        /// Sets nothing, so each field keeps its default value until a caller assigns it.
        /// </summary>
        public CSanmuFanInfo()
        {
        }
    }
}
