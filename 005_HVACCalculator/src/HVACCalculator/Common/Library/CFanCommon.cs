using Framework.Utils;

namespace HVACCalculator.Common.Library
{
    public static class CFanCommon
    {
        public static bool External { get; set; } = false;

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

        public static bool IsControlShiftAltPressed()
        {
            return System.Windows.Forms.Control.ModifierKeys == (System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Alt);
        }
    } 
}
