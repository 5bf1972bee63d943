/*
 * Values 0 to 2 for SetProcessDpiAwareness: unaware, system-aware or per-monitor aware.
 */
namespace Framework.Drawing
{
   public enum PROCESS_DPI_AWARENESS
   {
      PROCESS_DPI_UNAWARE = 0,
      PROCESS_SYSTEM_DPI_AWARE = 1,
      PROCESS_PER_MONITOR_DPI_AWARE = 2
   }
}
