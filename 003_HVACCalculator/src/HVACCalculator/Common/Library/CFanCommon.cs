using System;
using System.Windows.Forms;
using Framework.IO;
using Framework.Logging;
using Framework.Utils;
using Microsoft.Win32;

namespace HVACCalculator.Common.Library
{
    public static class CFanCommon
    {
        public static Boolean External
        {
            get;
            set;
        } = false;

        public static CFanInfoList NotDefinedFans
        {
            get;
            private set;
        } = new CFanInfoList();

        public static CFanInfo[] GetNotDefinedFans()
        {
            if (CUtils.IsNullOrEmpty(CFanCommon.NotDefinedFans))
                return null;
            return CFanCommon.NotDefinedFans.ToArray();
        }

        public static void ClearNotDefinedFans()
        {
            CFanCommon.NotDefinedFans.Clear();
        }

        public static Boolean IsControlShiftAltPressed()
        {
            return Control.ModifierKeys == (Keys.Shift | Keys.Control | Keys.Alt);
        }
    }
}
