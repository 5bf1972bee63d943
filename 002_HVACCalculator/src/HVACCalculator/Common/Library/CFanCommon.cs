using System;
using System.Linq;
using Framework.Win.Forms;
using Framework.Utils;
using Framework.Collections;
using Framework.Serialization;
using System.Diagnostics.CodeAnalysis;
using Framework.Device;
using System.Windows.Forms;

namespace HVACCalculator.Common.Library
{
    public static class CFanCommon
    {
        public static Boolean External { get; set; } = false;

        public static CFanInfoList NotDefinedFans { get; private set; } = new CFanInfoList();

        public static CFanInfo[] GetNotDefinedFans()
        {
            if (CUtils.IsNullOrEmpty(NotDefinedFans)) return null;
            return NotDefinedFans.ToArray();
        }

        public static void ClearNotDefinedFans()
        {
            NotDefinedFans.Clear();
        }

        public static Boolean IsControlShiftAltPressed()
        {
            return Control.ModifierKeys == (Keys.Control | Keys.Shift | Keys.Alt);
        }
    }
}
