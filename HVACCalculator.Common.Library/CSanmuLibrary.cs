/*
 * Wraps the MZFanSelector library so the calculator can size one fan at a given air flow, pressure
 * and air density. All state is static and shared by every caller. Initialize runs once: it loads
 * the library's types, sets a library global, selects options on the library's main window, and
 * caches reflection handles to non-public members of Form_Curve. The first CalculateFan overload
 * searches products when FirstTime is set and caches the hits in ProductCollection. It can
 * register unregistered fans, then picks the entry whose name matches and builds or refreshes a
 * curve form. It can save a PNG chart and computes the operating point. The second overload copies
 * that point into a CCalculateFanResult, and DrawChart runs it for a chart only.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Diagnostics.Eventing.Reader;
using System.IO;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Framework.Utils;
using Paramet.Cheetah2.SolerPalauOEM;
using Paramet.Cheetah2.Tools;
using System.Reflection;
using MZFanSelector;

namespace HVACCalculator.Common.Library
{
	public static class CSanmuLibrary
	{
		/// <summary>
		/// Guards the one-time setup in Initialize. The flag is set before any reflection runs, so
		/// a second call returns at once.
		/// </summary>
		public static bool Initialized = false;

		/// <summary>
		/// Global switch for registering unregistered fans. CalculateFan has a parameter with the
		/// same name that hides this field, so the code there names
		/// CSanmuLibrary.ShowNotDefinedFans explicitly, and both must be true.
		/// </summary>
		public static bool ShowNotDefinedFans = true;

		/// <summary>
		/// Library product object taken from the library global g_MZFan in Initialize. It stays
		/// null until Initialize has run.
		/// </summary>
		public static MZFanSelector.Class_MZProduct MZProduct = null;
		/// <summary>
		/// These three text boxes are non-public controls of the library's main window, fetched
		/// once in Initialize. CalculateFan writes air flow, pressure and density into them as
		/// invariant-culture text before building or refreshing the curve form.
		/// </summary>
		public static TextBox TextBox_AirFlow = null;
		public static TextBox TextBox_Pressure = null;
		public static TextBox TextBox_AirDensity = null;

		/// <summary>
		/// Reused across calls to avoid rebuilding. When a chart image is requested it is disposed
		/// and recreated instead.
		/// </summary>
		public static MZFanSelector.Form_Curve CurveForm = null;
		/// <summary>
		/// Hits from the most recent FirstTime search, or null before any search and after Clear.
		/// Calls with FirstTime false look only in this set, so a search must come first.
		/// </summary>
		public static MZFanSelector.Class_MZProduct.ProductInfoSearch[] ProductCollection = null;
		/// <summary>
		/// Message buffer passed by ref to every library call. Each call may overwrite it.
		/// </summary>
		public static string ResultText = null;

		/// <summary>
		/// Reflection handles to Form_Curve members, resolved once in Initialize. Most of them are
		/// non-public. CalculateFan uses them to refresh a reused form and to read its
		/// density-adjusted test data and chart.
		/// </summary>
		public static MethodInfo Form_Curve_TestDataArrange = null;
		public static MethodInfo Form_Curve_AcousticDataCompletion = null;
		public static MethodInfo Form_Curve_TestDataUpdateAsDensity = null;
		public static MethodInfo Form_Curve_Form_Curve_Load = null;

		public static PropertyInfo Form_Curve_Chart_AirFlow = null;
		public static FieldInfo Form_Curve_m_TestInfoCount = null;
		public static FieldInfo Form_Curve_m_FanTestData_density = null;

		/// <summary>
		/// Price by exact product name. It is read only when unregistered fans are added to
		/// CFanCommon.NotDefinedFans, and a name not listed here is still registered.
		/// </summary>
		public static Framework.Utils.CDictionary<string, double> FanPrices = new CDictionary<string, double>
		{
			{ "ECF(K)10D560-PLHDAL1-RF", 1350.0 },
			{ "ECF(K)10D560-PLHDAL1A-RFS", 1366.0 },
			{ "ECF(K)10D560-PLHDAL1B-RF", 1350.0 },
			{ "ECF(K)10D560-PLHDAL1C-RFS", 1366.0 },
			{ "ECF(K)4E133-PLHDAL0", 105.0 },
			{ "ECF(K)4E175-PLHDAL0", 106.0 },
			{ "ECF(K)4E192-PLHDAL0", 107.0 },
			{ "ECF(K)4E192-PLHDAL0-S", 107.0 },
			{ "ECF(K)4E192-PLHDAW0", 106.0 },
			{ "ECF(K)4E192-PLHDAW0-S", 106.0 },
			{ "ECF(K)4E220-PLHDAL0", 108.0 },
			{ "ECF(K)4E225-PLHDAL3", 116.0 },
			{ "ECF(K)6D250-PLHDAL1", 303.0 },
			{ "ECF(K)6D250-PLHDAL1-R", 303.0 },
			{ "ECF(K)6D250-PLHDAL1-RF", 303.0 },
			{ "ECF(K)6D250-PLHDAL1-RFSH", 303.0 },
			{ "ECF(K)6D280-PLHDAL1", 352.0 },
			{ "ECF(K)6D280-PLHDAL1-E", 352.0 },
			{ "ECF(K)6D280-PLHDAL1-F", 352.0 },
			{ "ECF(K)6D280-PLHDAL1-R", 352.0 },
			{ "ECF(K)6D280-PLHDAL1-RF", 352.0 },
			{ "ECF(K)6D280-PLHDAL1-RFS", 352.0 },
			{ "ECF(K)6D280-PLHDAL1-RFSH", 352.0 },
			{ "ECF(K)6D280-PLHDAL1B", 352.0 },
			{ "ECF(K)6D280-PLHDAL1C", 352.0 },
			{ "ECF(K)6D280-PLHDAL1Y", 352.0 },
			{ "ECF(K)6D280-PLHDAL1Y-RF", 352.0 },
			{ "ECF(K)6E192-PLHDAL1", 113.0 },
			{ "ECF(K)6E192-PLHDAL1-S", 113.0 },
			{ "ECF(K)6E192-PLHDAL1-TS", 113.0 },
			{ "ECF(K)6E192-PLHDAL1A", 113.0 },
			{ "ECF(K)6E220-PLHDAL0", 115.0 },
			{ "ECF(K)6E220-PLHDAL1", 118.0 },
			{ "ECF(K)6E220-PLHDAL1-S", 118.0 },
			{ "ECF(K)6E225-PLHDAL1", 122.0 },
			{ "ECF(K)6E225-PLHDAW1", 121.0 },
			{ "ECF(K)6E250-PLHDAL0", 126.0 },
			{ "ECF(K)6E250-PLHDAL0-S", 126.0 },
			{ "ECF(K)6E250-PLHDAL1", 215.0 },
			{ "ECF(K)6E250-PLHDAL1-P", 215.0 },
			{ "ECF(K)6E250-PLHDAL1-PE", 215.0 },
			{ "ECF(K)6E250-PLHDAL1-PRF", 215.0 },
			{ "ECF(K)6E250-PLHDAL1-PRFS", 215.0 },
			{ "ECF(K)6E250-PLHDAL1-PRS", 215.0 },
			{ "ECF(K)6E250-PLHDAL1-R", 215.0 },
			{ "ECF(K)6E250-PLHDAL10", 303.0 },
			{ "ECF(K)6E250-PLHDAL10-P", 303.0 },
			{ "ECF(K)6E250-PLHDAL10-PE", 303.0 },
			{ "ECF(K)6E250-PLHDAL10-PR", 303.0 },
			{ "ECF(K)6E250-PLHDAL10-PRF", 303.0 },
			{ "ECF(K)6E250-PLHDAL10-PRS", 303.0 },
			{ "ECF(K)6E250-PLHDAL10-R", 303.0 },
			{ "ECF(K)6E250-PLHDAL10A", 303.0 },
			{ "ECF(K)6E250-PLHDAL10C", 303.0 },
			{ "ECF(K)6E250-PLHDAL10C-PR", 303.0 },
			{ "ECF(K)6E250-PLHDAL1A", 215.0 },
			{ "ECF(K)6E250-PLHDAL2", 215.0 },
			{ "ECF(K)6E250-PLHDAL2-PR", 215.0 },
			{ "ECF(K)6E250-PLHDAL2-RFS", 215.0 },
			{ "ECF(K)6E250-PLHDAL2A", 215.0 },
			{ "ECF(K)6E250-PLHDAL4", 215.0 },
			{ "ECF(K)6E250-PLHDAL4-P", 215.0 },
			{ "ECF(K)6E250-PLHDAL4-PR", 215.0 },
			{ "ECF(K)6E250-PLHDAL4-R", 215.0 },
			{ "ECF(K)6E250-PLHDAL4Y", 215.0 },
			{ "ECF(K)6E250-PLHDAL4Y-P", 215.0 },
			{ "ECF(K)6E250-PLHDAW2", 215.0 },
			{ "ECF(K)6E280-PLHDAL0", 135.0 },
			{ "ECF(K)6E280-PLHDAL1", 348.0 },
			{ "ECF(K)6E280-PLHDAL1-PR", 348.0 },
			{ "ECF(K)6E280-PLHDAL1-PRF", 348.0 },
			{ "ECF(K)6E280-PLHDAL1-S", 348.0 },
			{ "ECF(K)6E280-PLHDAW1", 348.0 },
			{ "ECF(K)6E310-PLHDAL10", 215.0 },
			{ "ECF(K)6E310-PLHDAL11", 248.0 },
			{ "ECF(K)6E310-PLHDAL11-PR", 248.0 },
			{ "ECF(K)6E310-PLHDAL11-PRF", 248.0 },
			{ "ECF(K)6E310-PLHDAL11C-PR", 248.0 },
			{ "ECF(K)6E355-PLHDAL2", 254.0 },
			{ "ECF(K)6E355-PLHDAL2A", 254.0 },
			{ "ECF(K)8D310-PLHDAL1", 577.0 },
			{ "ECF(K)8D310-PLHDAL1-D", 577.0 },
			{ "ECF(K)8D310-PLHDAL1-E", 577.0 },
			{ "ECF(K)8D310-PLHDAL1-F", 577.0 },
			{ "ECF(K)8D310-PLHDAL1-R", 577.0 },
			{ "ECF(K)8D310-PLHDAL1-RF", 577.0 },
			{ "ECF(K)8D310-PLHDAL1-RFS", 577.0 },
			{ "ECF(K)8D310-PLHDAL1-RFSH", 577.0 },
			{ "ECF(K)8D310-PLHDAL1-RS", 577.0 },
			{ "ECF(K)8D310-PLHDAL1C-RF", 577.0 },
			{ "ECF(K)8D310-PLHDAL4", 622.0 },
			{ "ECF(K)8D310-PLHDAL4-RF", 622.0 },
			{ "ECF(K)8D310-PLHDAL4-RFS", 622.0 },
			{ "ECF(K)8D310-PLHDAL4-S", 622.0 },
			{ "ECF(K)8D310-PLHDAL4A", 622.0 },
			{ "ECF(K)8D310-PLHDAL4A-RF", 622.0 },
			{ "ECF(K)8D310-PLHDAL5", 577.0 },
			{ "ECF(K)8D310-PLHDAL5-RF", 577.0 },
			{ "ECF(K)8D310-PLHDAL5-RFS", 577.0 },
			{ "ECF(K)8D310-PLHDAL5A", 577.0 },
			{ "ECF(K)8D310-PLHDAL5A-RF", 577.0 },
			{ "ECF(K)8D310-PLHDAL5B-RFS", 593.0 },
			{ "ECF(K)8D355-BLHDAL10-RF", 364.0 },
			{ "ECF(K)8D355-PLHDAL0", 645.0 },
			{ "ECF(K)8D355-PLHDAL0-R", 645.0 },
			{ "ECF(K)8D355-PLHDAL0-RF", 645.0 },
			{ "ECF(K)8D355-PLHDAL0-RFH", 645.0 },
			{ "ECF(K)8D355-PLHDAL0-RFS", 645.0 },
			{ "ECF(K)8D355-PLHDAL0-RSH", 645.0 },
			{ "ECF(K)8D355-PLHDAL0B-RFS", 661.0 },
			{ "ECF(K)8D355-PLHDAL10", 364.0 },
			{ "ECF(K)8D355-PLHDAL10-R", 364.0 },
			{ "ECF(K)8D355-PLHDAL10-RF", 364.0 },
			{ "ECF(K)8D355-PLHDAL11", 645.0 },
			{ "ECF(K)8D355-PLHDAL11-RF", 645.0 },
			{ "ECF(K)8D355-PLHDAL11-RFS", 645.0 },
			{ "ECF(K)8D355-PLHDAL11-RH", 645.0 },
			{ "ECF(K)8D355-PLHDAL11-RSH", 645.0 },
			{ "ECF(K)8D355-PLHDAL11-S", 645.0 },
			{ "ECF(K)8D355-PLHDAL11A", 645.0 },
			{ "ECF(K)8D355-PLHDAL11A-RF", 645.0 },
			{ "ECF(K)8D355-PLHDAL11B-RF", 645.0 },
			{ "ECF(K)8D355-PLHDAL11C-RFS", 645.0 },
			{ "ECF(K)8D355-PLHDAL11C-S", 645.0 },
			{ "ECF(K)8D355-PLHDAL11D-RFS", 661.0 },
			{ "ECF(K)8D355-PLHDAL11E-RFS", 645.0 },
			{ "ECF(K)8D355-PLHDAL11F-RFS", 645.0 },
			{ "ECF(K)8D355-PLHDAL11G-RFS", 645.0 },
			{ "ECF(K)8D355-PLHDAL11JY-RF", 645.0 },
			{ "ECF(K)8D355-PLHDAL11Y-RF", 645.0 },
			{ "ECF(K)8D355-PLHDAL12", 616.0 },
			{ "ECF(K)8D355-PLHDAL12-R", 616.0 },
			{ "ECF(K)8D355-PLHDAL12-RF", 616.0 },
			{ "ECF(K)8D355-PLHDAL12-RFS", 616.0 },
			{ "ECF(K)8D355-PLHDAL12-RFSH", 616.0 },
			{ "ECF(K)8D355-PLHDAL12B-RFS", 632.0 },
			{ "ECF(K)8D355-PLHDAL5", 616.0 },
			{ "ECF(K)8D400-BLHDAL4-RF", 694.0 },
			{ "ECF(K)8D400-PLHDAL0", 694.0 },
			{ "ECF(K)8D400-PLHDAL0-R", 694.0 },
			{ "ECF(K)8D400-PLHDAL0-RF", 694.0 },
			{ "ECF(K)8D400-PLHDAL0-RFS", 694.0 },
			{ "ECF(K)8D400-PLHDAL0-S", 694.0 },
			{ "ECF(K)8D400-PLHDAL0A-RFS", 710.0 },
			{ "ECF(K)8D400-PLHDAL1", 626.0 },
			{ "ECF(K)8D400-PLHDAL1-RFS", 626.0 },
			{ "ECF(K)8D400-PLHDAL10", 689.0 },
			{ "ECF(K)8D400-PLHDAL10-RF", 689.0 },
			{ "ECF(K)8D400-PLHDAL10A-RFS", 705.0 },
			{ "ECF(K)8D400-PLHDAL1Y-RF", 689.0 },
			{ "ECF(K)8D400-PLHDAL4", 694.0 },
			{ "ECF(K)8D400-PLHDAL4-RF", 694.0 },
			{ "ECF(K)8D400-PLHDAL4-RFH", 694.0 },
			{ "ECF(K)8D400-PLHDAL4-RFS", 694.0 },
			{ "ECF(K)8D400-PLHDAL4-RFSH", 694.0 },
			{ "ECF(K)8D400-PLHDAL4-RSH", 694.0 },
			{ "ECF(K)8D400-PLHDAL4-S", 694.0 },
			{ "ECF(K)8D400-PLHDAL4A-RFS", 694.0 },
			{ "ECF(K)8D400-PLHDAL4Y-RF", 694.0 },
			{ "ECF(K)8D450-PLHDAL3", 724.0 },
			{ "ECF(K)8D450-PLHDAL3-R", 724.0 },
			{ "ECF(K)8D450-PLHDAL3-RF", 724.0 },
			{ "ECF(K)8D450-PLHDAL3-RFH", 724.0 },
			{ "ECF(K)8D450-PLHDAL3-RFS", 724.0 },
			{ "ECF(K)8D450-PLHDAL3B", 740.0 },
			{ "ECF(K)8D450-PLHDAL3B-RF", 724.0 },
			{ "ECF(K)8D450-PLHDAL3C-RFS", 740.0 },
			{ "ECF(K)8D450-PLHDAL3D-RFS", 740.0 },
			{ "ECF(K)8D450-PLHDAL3Y", 724.0 },
			{ "ECF(K)8D450-PLHDAL3Y-RF", 724.0 },
			{ "ECF(K)8D500-PLHDAL0", 743.0 },
			{ "ECF(K)8D500-PLHDAL1", 743.0 },
			{ "ECF(K)8D500-PLHDAL2", 763.0 },
			{ "ECF(K)8D500-PLHDAL2-RF", 763.0 },
			{ "ECF(K)8D500-PLHDAL2-RFH", 763.0 },
			{ "ECF(K)8D500-PLHDAL2-RFS", 763.0 },
			{ "ECF(K)8D500-PLHDAL2-RH", 763.0 },
			{ "ECF(K)8D500-PLHDAL2-RSH", 763.0 },
			{ "ECF(K)8D500-PLHDAL2-S", 763.0 },
			{ "ECF(K)8D500-PLHDAL2A", 763.0 },
			{ "ECF(K)8D500-PLHDAL2A-RF", 763.0 },
			{ "ECF(K)8D500-PLHDAL2B-RF", 763.0 },
			{ "ECF(K)8D500-PLHDAL2Y-RF", 763.0 },
			{ "ECF(K)8D500-PLHDAL4", 763.0 },
			{ "ECF(K)8D500-PLHDAL4-RF", 763.0 },
			{ "ECF(K)8D500-PLHDAL4A-RF", 763.0 },
			{ "ECF(K)8D500-PLHDAL4Y-RF", 763.0 },
			{ "ECF(K)8D500-PLHDAL6", 763.0 },
			{ "ECF(K)8D500-PLHDAL7", 763.0 },
			{ "ECF(K)8D500-PLHDAL7-RF", 763.0 },
			{ "ECF(K)8D500-PLHDAL7-RFH", 763.0 },
			{ "ECF(K)8D500-PLHDAL7-RFS", 763.0 },
			{ "ECF(K)8D500-PLHDAL7A-RFS", 779.0 },
			{ "ECF(K)8D500-PLHDAL7BY-RF", 763.0 },
			{ "ECF(K)8D500-PLHDAL7C-RFS", 763.0 },
			{ "ECF(K)8D500-PLHDAL7Y", 763.0 },
			{ "ECF(K)8D500-PLHDAL7Y-RF", 763.0 },
			{ "ECF(K)8D560-PLHDAL1", 782.0 },
			{ "ECF(K)8D560-PLHDAL1-RF", 782.0 },
			{ "ECF(K)8D560-PLHDAL1-RFS", 782.0 },
			{ "ECF(K)8D560-PLHDAL1-S", 782.0 },
			{ "ECF(K)8D560-PLHDAL5", 782.0 },
			{ "ECF(K)8D560-PLHDAL5-RF", 782.0 },
			{ "ECF(K)8D560-PLHDAL5-RFH", 782.0 },
			{ "ECF(K)8D560-PLHDAL5-RFS", 782.0 },
			{ "ECF(K)8D560-PLHDAL5-RH", 782.0 },
			{ "ECF(K)8D560-PLHDAL5-S", 782.0 },
			{ "ECF(K)8D560-PLHDAL5A", 782.0 },
			{ "ECF(K)8D560-PLHDAL5A-RF", 782.0 },
			{ "ECF(K)8D560-PLHDAL5C", 782.0 },
			{ "ECF(K)8D560-PLHDAL5C-RF", 782.0 },
			{ "ECF(K)8D560-PLHDAL5D", 782.0 },
			{ "ECF(K)8D560-PLHDAL5D-RF", 782.0 },
			{ "ECF(K)8D560-PLHDAL6", 782.0 },
			{ "ECF(K)8D560-PLHDAL6-RF", 782.0 },
			{ "ECF(K)8D560-PLHDAL6A", 782.0 },
			{ "ECF(K)8D560-PLHDAL6A-RF", 782.0 },
			{ "ECF(K)8D560-PLHDAL6B", 782.0 },
			{ "ECF(K)8D560-PLHDAL6B-RF", 782.0 },
			{ "ECF(K)8D560-PLHDAL6C", 782.0 },
			{ "ECF(K)8D560-PLHDAL6C-RF", 782.0 },
			{ "ECF(K)8D560-PLHDAL6D-RFS", 798.0 },
			{ "ECF(K)8D630-PLHDAL0", 860.0 },
			{ "ECF(K)8D630-PLHDAL0-RF", 860.0 },
			{ "ECF(K)8D630-PLHDAL1", 860.0 },
			{ "ECF(K)8D630-PLHDAL1-RF", 860.0 },
			{ "ECF(K)8D630-PLHDAL4", 860.0 },
			{ "ECF(K)8D630-PLHDAL4-RF", 860.0 },
			{ "ECF(K)8D630-PLHDAL4-RFH", 860.0 },
			{ "ECF(K)8D630-PLHDAL4-RFS", 860.0 },
			{ "ECF(K)8D630-PLHDAL4-RH", 860.0 },
			{ "ECF(K)8D630-PLHDAL4-S", 860.0 },
			{ "ECF(K)8D630-PLHDAL4B-RFS", 876.0 },
			{ "ECF(K)8D630-PLHDAL4C-RFS", 876.0 },
			{ "ECF(K)8D630-PLHDAL4Y-RF", 860.0 },
			{ "ECF(K)8E310-PLHDAL3", 460.0 },
			{ "ECF(K)8E310-PLHDAL3-R", 460.0 },
			{ "ECF(K)8E310-PLHDAL3-RF", 460.0 },
			{ "ECF(K)8E310-PLHDAL3-RFS", 460.0 },
			{ "ECF(K)8E310-PLHDAL3-RTS", 460.0 },
			{ "ECF(K)8E310-PLHDAL3-S", 460.0 },
			{ "ECF(K)8E400-PLHDAL0", 362.0 },
			{ "ECF(K)8E400-PLHDAL0-PRF", 362.0 },
			{ "ECF(K)8E400-PLHDAL1", 337.0 },
			{ "ECF(K)8E400-PLHDAL4", 342.0 },
			{ "ECF(K)8E400-PLHDAL4-PRFS", 342.0 },
			{ "ECF(K)8E450-PLHDAL0", 362.0 },
			{ "ECF(K)8E450-PLHDAL1", 420.0 },
			{ "ECF(K)8E450-PLHDAL1-P", 430.0 },
		};

		/// <summary>
		/// Resets only the search results and message. CurveForm, the cached reflection handles and
		/// Initialized keep their values.
		/// </summary>
		public static void Clear()
		{
			ProductCollection = null;
			ResultText = null;
		}

		/// <summary>
		/// Must run before any library call. Both CalculateFan overloads reach it, so callers need
		/// not call it themselves.
		/// </summary>
		public static void Initialize()
		{
			if (Initialized)
				return;

			Initialized = true;

			// The library's global holder type is looked up by name in the same assembly as
			// Class_MZProduct, and its static LoadAllTypes is invoked with no arguments.
			Type MyGlobalType = typeof(MZFanSelector.Class_MZProduct).Assembly.GetType("MZFanSelector.MyGlobal");
			MyGlobalType.GetMethod("LoadAllTypes").Invoke(null, null);

			// Overrides the library static g_MaxDSPCount with 2000 before any search runs.
			MyGlobalType.GetField("g_MaxDSPCount").SetValue(null, 2000);

			MZProduct = MyGlobalType.GetField("g_MZFan").GetValue(null) as MZFanSelector.Class_MZProduct;

			// The main window instance comes from the library global g_MainWin. Its private
			// controls are then set: the air-flow check box is checked, the static-pressure radio
			// button is selected, and both unit combo boxes are set to their first entry.
			MZFanSelector.Main MainWin = MyGlobalType.GetField("g_MainWin").GetValue(null) as MZFanSelector.Main;
			Type MainWinType = MainWin.GetType();

			(MainWinType.GetField("_CheckBox_AirFlow", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(MainWin) as CheckBox).Checked = true;
			(MainWinType.GetField("_RadioButton_Static", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(MainWin) as RadioButton).Checked = true;
			(MainWinType.GetField("_ComboBox_AirflowUnit", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(MainWin) as ComboBox).SelectedIndex = 0;
			(MainWinType.GetField("_ComboBox_PressureUnit", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(MainWin) as ComboBox).SelectedIndex = 0;

			TextBox_AirFlow = MainWinType.GetField("_TextBox_AirFlow", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(MainWin) as TextBox;
			TextBox_Pressure = MainWinType.GetField("_TextBox_Pressure", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(MainWin) as TextBox;
			TextBox_AirDensity = MainWinType.GetField("_TextBox_AirDensity", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(MainWin) as TextBox;

			// Only the handles are cached here. They are invoked later on whichever Form_Curve
			// instance CurveForm holds.
			Type Form_CurveType = typeof(MZFanSelector.Form_Curve);
			Form_Curve_TestDataArrange = Form_CurveType.GetMethod("TestDataArrange", BindingFlags.NonPublic | BindingFlags.Instance);
			Form_Curve_AcousticDataCompletion = Form_CurveType.GetMethod("AcousticDataCompletion", BindingFlags.Public | BindingFlags.Instance);
			Form_Curve_TestDataUpdateAsDensity = Form_CurveType.GetMethod("TestDataUpdateAsDensity", BindingFlags.NonPublic | BindingFlags.Instance);
			Form_Curve_Form_Curve_Load = Form_CurveType.GetMethod("Form_Curve_Load", BindingFlags.NonPublic | BindingFlags.Instance);

			Form_Curve_Chart_AirFlow = Form_CurveType.GetProperty("Chart_AirFlow", BindingFlags.NonPublic | BindingFlags.Instance);
			Form_Curve_m_TestInfoCount = Form_CurveType.GetField("m_TestInfoCount", BindingFlags.NonPublic | BindingFlags.Instance);
			Form_Curve_m_FanTestData_density = Form_CurveType.GetField("m_FanTestData_density", BindingFlags.Public | BindingFlags.Instance);
		}

		/// <summary>
		/// Returns null when the search finds nothing, when no entry matches FanName, when a
		/// library lookup returns zero or less, or when the operating-point calculation is
		/// negative. FileName, Width and Height only control the optional chart image.
		/// USDCurrencyID is used only when registering unregistered fans.
		/// </summary>
		public static CSanmuFanInfo CalculateFan(string FanName, double AirFlow, double PressureDrop, double AirDensity, double MotorPowerCorrection, bool Single, bool FirstTime, bool ShowNotDefinedFans, bool CalculatingNotDefinedFans, int USDCurrencyID, string FileName = null, int Width = 0, int Height = 0)
		{
			// initialize
			Initialize();

			// Searches only on a first call that is not itself processing unregistered fans. Other
			// calls reuse the cached ProductCollection.
			if (FirstTime && !CalculatingNotDefinedFans)
			{
				// clear
				Clear();

				MZFanSelector.Class_MZProduct.ProductInfoSearch[] FilteredCollection = null;
				string ProductText = null;

				// Single searches by name. Otherwise a '#'-separated query is built, where a
				// MotorPowerCorrection of 0 becomes an upper tolerance of 10. For AirFlow 5000 and
				// PressureDrop 500 with correction 0, the query reads
				// AirFlow=5000#StPressure=500#ToleranceUp=10#ToleranceDown=0#, provided ToStringIC
				// renders the numbers plainly.
				int FilteredCount = Single ? MZProduct.ProductSearch_MatchName(FanName, ref FilteredCollection, ref ProductText) : MZProduct.ProductSearch("AirFlow=" + CConversion.ToStringIC(AirFlow) + "#StPressure=" + CConversion.ToStringIC(PressureDrop) + "#ToleranceUp=" + (MotorPowerCorrection != 0 ? CConversion.ToStringIC(MotorPowerCorrection) : "10") + "#ToleranceDown=0#", ref FilteredCollection, ref ProductText);

				// Clear has already run at this point, so a failed search leaves ProductCollection
				// null and later non-first calls also return null.
				if (FilteredCount == 0)
					return null;

				ProductCollection = FilteredCollection;
				ResultText = ProductText;
			}
			
			// Reached with a null collection when FirstTime is false and no search has succeeded,
			// and the method then returns null.
			if (ProductCollection != null)
			{
				// Uses the non-short-circuit & between the first two flags, which gives the same
				// result as && here. An entry is added only if the registry lookup for this
				// trademark and name returns null, so repeated first calls do not add duplicates.
				if (CSanmuLibrary.ShowNotDefinedFans & FirstTime && ShowNotDefinedFans)
					foreach (MZFanSelector.Class_MZProduct.ProductInfoSearch ProductInfoSearch in ProductCollection)
						if (CFanCommon.NotDefinedFans[CFanTrademark.Sanmu, ProductInfoSearch.ProductName, false, false] == null)
						{
							double FanPrice;
							// The Boolean result of TryGetValue is ignored, so a name missing from
							// FanPrices still registers with whatever price the out value holds.
							FanPrices.TryGetValue(ProductInfoSearch.ProductName, out FanPrice);
							// A motor type text equal to "EC" under InvariantCompare gives
							// CMotorType.EC. Anything else, including an empty value, gives AC.
							CMotorType MotorType = CUtils.InvariantCompare(ProductInfoSearch.Motortype, "EC") ? CMotorType.EC : CMotorType.AC;

							MZFanSelector.Class_MZProduct.ProductExtendInfo ProductInfo = new MZFanSelector.Class_MZProduct.ProductExtendInfo();
							// The return code is not checked here as it is at the matching call
							// below, so a failed lookup registers the fan with the fields of a
							// fresh ProductExtendInfo.
							MZProduct.GetProductInfoByName(ProductInfoSearch.ProductName, ref ProductInfo, ref ResultText);

							// Width, height and depth come from the library's base info. Weight
							// comes from the search record and price from the table lookup.
							CFanCommon.NotDefinedFans.Add(new CFanInfo(CFanTrademark.Sanmu, CFanType.Plenum, ProductInfoSearch.ProductName, CMotorStatus.Combined, MotorType, false, false, CFanFrameType.SingleFrame, ProductInfo.BaseInfo.FanWidth, ProductInfo.BaseInfo.FanHeight, ProductInfo.BaseInfo.FanDeepth, ProductInfo.BaseInfo.ProductSize, 0, 0, 0, ProductInfoSearch.Weight, FanPrice, USDCurrencyID, null));
						}

				// Only the first entry whose name matches FanName is used. In a multi-fan search,
				// FanName may not be among the hits, and the method then falls through to null.
				foreach (MZFanSelector.Class_MZProduct.ProductInfoSearch ProductInfoSearch in ProductCollection)
					if (CUtils.InvariantCompare(ProductInfoSearch.ProductName, FanName))
					{
						MZFanSelector.Class_MZProduct.ProductExtendInfo ProductInfo = new MZFanSelector.Class_MZProduct.ProductExtendInfo();
						if (MZProduct.GetProductInfoByName(ProductInfoSearch.ProductName, ref ProductInfo, ref ResultText) <= 0)
							return null;

						MZFanSelector.Class_MZProduct.TestInfoData[] TestInfo = null;
						if (MZProduct.GetProductTestInfoData(ProductInfoSearch.ProductName, ProductInfoSearch.ProductType, ref TestInfo, ref ResultText) <= 0)
							return null;

						// These go into the main window before the form is built or refreshed.
						// Numbers are written as invariant-culture text.
						TextBox_AirFlow.Text = CConversion.ToStringIC(AirFlow);
						TextBox_Pressure.Text = CConversion.ToStringIC(PressureDrop);
						TextBox_AirDensity.Text = CConversion.ToStringIC(AirDensity);

						// An image is produced only with a non-empty FileName and positive Width
						// and Height. For example, Test passes a path with 800 by 600.
						bool OutputChartImage = !string.IsNullOrEmpty(FileName) && Width > 0 && Height > 0;

						// When an image is wanted, any reused form is dropped so the image comes
						// from a newly constructed form rather than a refreshed one.
						if (OutputChartImage && CurveForm != null)
						{
							CurveForm.Dispose();
							CurveForm = null;
						}

						// Without an image, the existing form is refreshed in place. Its public
						// fields are replaced, the private test-count field is set to the new
						// array's length, and the reflected arrange, acoustic-completion and
						// density-update methods run in that order with the new data and density.
						if (CurveForm == null)
							CurveForm = new MZFanSelector.Form_Curve(ProductInfo, TestInfo, AirDensity);
						else
						{
							CurveForm.m_FanInfo = ProductInfo;
							CurveForm.m_TestInfoData = TestInfo;
							CurveForm.m_AirDensity = AirDensity;
							Form_Curve_m_TestInfoCount.SetValue(CurveForm, TestInfo.Length);
							Form_Curve_TestDataArrange.Invoke(CurveForm, null);
							Form_Curve_AcousticDataCompletion.Invoke(CurveForm, new object[] { CurveForm.m_TestInfoData });
							Form_Curve_TestDataUpdateAsDensity.Invoke(CurveForm, new object[] { AirDensity });
						}

						// Density-adjusted curve data read from the form. The operating-point
						// calculation below uses it together with the raw TestInfo.
						MZFanSelector.Form_Curve.FanTestData[] FanTestData_density = Form_Curve_m_FanTestData_density.GetValue(CurveForm) as MZFanSelector.Form_Curve.FanTestData[];

						if (OutputChartImage)
						{
							// The form's Load handler is invoked directly, with the form as
							// sender, so its chart is filled without showing the window.
							Form_Curve_Form_Curve_Load.Invoke(CurveForm, new object[] { CurveForm, EventArgs.Empty });

							// The chart is read through a non-public property, resized to the
							// requested pixels and saved as PNG at FileName, overwriting any
							// existing file at that path.
							Chart chart = Form_Curve_Chart_AirFlow.GetValue(CurveForm) as Chart;
							chart.Width = Width;
							chart.Height = Height;

							chart.SaveImage(FileName, ChartImageFormat.Png);
						}

						MZFanSelector.Class_Function.TechParas TechParas_Max = new MZFanSelector.Class_Function.TechParas();
						MZFanSelector.Class_Function.TechParas TechParas_Min = new MZFanSelector.Class_Function.TechParas();
						int nTechParaCount = 0;

						// DPCalcByNearCurve fills a minimum and a maximum parameter set and a
						// count. A negative result means failure, and on success only the maximum
						// set is returned.
						int nResult_DPCalcByNearCurve = MZFanSelector.Class_Function.DPCalcByNearCurve(AirFlow, PressureDrop, FanTestData_density, TestInfo, ref TechParas_Min, ref TechParas_Max, ref nTechParaCount, ProductInfoSearch.ProductType);
						if (nResult_DPCalcByNearCurve < 0)
							return null;

						return new CSanmuFanInfo() { ProductInfoSearch = ProductInfoSearch, ExtendInfo = ProductInfo, TechParas = TechParas_Max };
					}
			}

			return null;
		}

		/// <summary>
		/// Returns false whenever the inner call returns null. Result must be non-null when
		/// FileName is empty, because its StandardsOutput and CalculationOutput are written.
		/// </summary>
		public static bool CalculateFan(CMotorStatus MotorStatus, string FanName, double AirFlow, double PressureDrop, double AirDensity, double Temperature, double MotorPowerCorrection, bool Single, bool FirstTime, bool ShowNotDefinedFans, bool CalculatingNotDefinedFans, int USDCurrencyID, ref CCalculateFanResult Result, string FileName = null, int Width = 0, int Height = 0)
		{
			CSanmuFanInfo FanInfo = CalculateFan(FanName, AirFlow, PressureDrop, AirDensity, MotorPowerCorrection, Single, FirstTime, ShowNotDefinedFans, CalculatingNotDefinedFans, USDCurrencyID, FileName, Width, Height);

			if (FanInfo == null)
				return false;

			// A chart request stops here with true and leaves Result untouched. This is why
			// DrawChart can pass a null Result.
			if (!string.IsNullOrEmpty(FileName))
				return true;

			// Maximum values come from the search record's text fields, parsed with invariant
			// culture. Power is divided by 1000, as is PowerInput below.
			Result.StandardsOutput.MaxAirVolume = CConversion.ToDoubleIC(FanInfo.ProductInfoSearch.AirFlow);
			Result.StandardsOutput.MaxFanRPM = CConversion.ToDoubleIC(FanInfo.ProductInfoSearch.Speed);
			Result.StandardsOutput.MaxTotalPressure = FanInfo.TechParas.TotalPressure;
			Result.StandardsOutput.MaxShaftPower = CConversion.ToDoubleIC(FanInfo.ProductInfoSearch.Power) / 1000;

			Result.CalculationOutput.Temperature = Temperature;

			Result.CalculationOutput.AirFlow = FanInfo.TechParas.AirFlow;
			Result.CalculationOutput.StaticPressureDrop = FanInfo.TechParas.StPressure;
			Result.CalculationOutput.TotalPressureDrop = FanInfo.TechParas.TotalPressure;
			Result.CalculationOutput.FanRPM = FanInfo.TechParas.Speed;
			Result.CalculationOutput.ShaftPower = FanInfo.TechParas.PowerInput / 1000;
			Result.CalculationOutput.Efficiency = FanInfo.TechParas.Eff_T;

			// Every sound value is clamped at zero with Math.Max, so a negative library value is
			// reported as 0. The level and the sound power on each side get the same LA value.
			Result.CalculationOutput.SoundPowerLevelOutletSide = Math.Max(FanInfo.TechParas.Octave_Lw_Out.LA, 0);
			Result.CalculationOutput.SoundPowerOutletSide = Math.Max(FanInfo.TechParas.Octave_Lw_Out.LA, 0);
			Result.CalculationOutput.SoundPowerLevelInletSide = Math.Max(FanInfo.TechParas.Octave_Lw_In.LA, 0);
			Result.CalculationOutput.SoundPowerInletSide = Math.Max(FanInfo.TechParas.Octave_Lw_In.LA, 0);

			Result.CalculationOutput.OctaveSpectrumOutletSide63Hz = Math.Max(FanInfo.TechParas.Octave_Lw_Out.L_Octave.F63, 0);
			Result.CalculationOutput.OctaveSpectrumOutletSide125Hz = Math.Max(FanInfo.TechParas.Octave_Lw_Out.L_Octave.F125, 0);
			Result.CalculationOutput.OctaveSpectrumOutletSide250Hz = Math.Max(FanInfo.TechParas.Octave_Lw_Out.L_Octave.F250, 0);
			Result.CalculationOutput.OctaveSpectrumOutletSide500Hz = Math.Max(FanInfo.TechParas.Octave_Lw_Out.L_Octave.F500, 0);
			Result.CalculationOutput.OctaveSpectrumOutletSide1000Hz = Math.Max(FanInfo.TechParas.Octave_Lw_Out.L_Octave.F1000, 0);
			Result.CalculationOutput.OctaveSpectrumOutletSide2000Hz = Math.Max(FanInfo.TechParas.Octave_Lw_Out.L_Octave.F2000, 0);
			Result.CalculationOutput.OctaveSpectrumOutletSide4000Hz = Math.Max(FanInfo.TechParas.Octave_Lw_Out.L_Octave.F4000, 0);
			Result.CalculationOutput.OctaveSpectrumOutletSide8000Hz = Math.Max(FanInfo.TechParas.Octave_Lw_Out.L_Octave.F8000, 0);

			Result.CalculationOutput.OctaveSpectrumInletSide63Hz = Math.Max(FanInfo.TechParas.Octave_Lw_In.L_Octave.F63, 0);
			Result.CalculationOutput.OctaveSpectrumInletSide125Hz = Math.Max(FanInfo.TechParas.Octave_Lw_In.L_Octave.F125, 0);
			Result.CalculationOutput.OctaveSpectrumInletSide250Hz = Math.Max(FanInfo.TechParas.Octave_Lw_In.L_Octave.F250, 0);
			Result.CalculationOutput.OctaveSpectrumInletSide500Hz = Math.Max(FanInfo.TechParas.Octave_Lw_In.L_Octave.F500, 0);
			Result.CalculationOutput.OctaveSpectrumInletSide1000Hz = Math.Max(FanInfo.TechParas.Octave_Lw_In.L_Octave.F1000, 0);
			Result.CalculationOutput.OctaveSpectrumInletSide2000Hz = Math.Max(FanInfo.TechParas.Octave_Lw_In.L_Octave.F2000, 0);
			Result.CalculationOutput.OctaveSpectrumInletSide4000Hz = Math.Max(FanInfo.TechParas.Octave_Lw_In.L_Octave.F4000, 0);
			Result.CalculationOutput.OctaveSpectrumInletSide8000Hz = Math.Max(FanInfo.TechParas.Octave_Lw_In.L_Octave.F8000, 0);

			// The maximum shaft power from the product record is used when positive. Otherwise the
			// calculated shaft power at the operating point is used.
			Result.CalculationOutput.SmallestRequiredMotorPower = Result.StandardsOutput.MaxShaftPower > 0 ? Result.StandardsOutput.MaxShaftPower : Result.CalculationOutput.ShaftPower;

			Result.StaticEfficiency = FanInfo.TechParas.Eff_S;

			// The cast truncates, so 1449.9 becomes 1449.
			Result.MotorRpm = (int)Result.CalculationOutput.FanRPM;

			// Phase and voltages are filled only for CMotorStatus.Combined. Other motor statuses
			// keep whatever Result already held.
			if (MotorStatus == CMotorStatus.Combined)
			{
				Result.Phase = FanInfo.ExtendInfo.PhaseCount;
				Result.Voltage = (int)CConversion.ToDoubleIC(FanInfo.ProductInfoSearch.Voltage);

				// Voltage2 is read from PhaseName only in one exact layout. For a hypothetical
				// "230,xx3~400V", the comma is at index 3 and leaves "xx3~400V". The '~' at index
				// 3 leaves "400V", and the 'V' at index 3 gives Voltage2 = 400. Any other layout
				// leaves Voltage2 unchanged.
				int Position = FanInfo.ProductInfoSearch.PhaseName.IndexOf(',');
				if (Position != -1)
				{
					string Remainder = FanInfo.ProductInfoSearch.PhaseName.Substring(Position + 1);

					Position = Remainder.IndexOf('~');
					if (Position == 3)
					{
						Remainder = Remainder.Substring(Position + 1);

						Position = Remainder.IndexOf('V');
						if (Position == 3)
							Result.Voltage2 = CConversion.ToInt(Remainder.Substring(0, Position));
					}
				}
			}

			return true;
		}

		/// <summary>
		/// Calculates a single named fan on a fresh search, without registering unregistered fans,
		/// and saves its chart to FileName. The signature is drawn on the file whether or not the
		/// calculation succeeded, and the return value reports only the calculation.
		/// </summary>
		public static bool DrawChart(CMotorStatus MotorStatus, string FanName, double AirFlow, double PressureDrop, double AirDensity, double Temperature, double MotorPowerCorrection, string FileName, int Width, int Height)
		{
			CCalculateFanResult Result = null;

			bool Calculated = CalculateFan(MotorStatus, FanName, AirFlow, PressureDrop, AirDensity, Temperature, MotorPowerCorrection, true, true, false, false, 0, ref Result, FileName, Width, Height);

			CHVACCalculatorCommon.DrawSoftwareSignature(FileName);

			return Calculated;
		}

		/// <summary>
		/// Runs the first overload for one named fan at 5000 air flow, 500 pressure and density
		/// 1.3. It writes Chart.png at 800 by 600 in the application base directory and discards
		/// the result.
		/// </summary>
		public static void Test()
		{
			string FanName = "ECF(K)8D355-PLHDAJ0";
			double FanAirFlow = 5000;
			double FanPressureDrop = 500;
			double FanAirDensity = 1.3;
			int Temperature = 20;

			CalculateFan(FanName, FanAirFlow, FanPressureDrop, FanAirDensity, Temperature, true, true, false, false, 1, System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Chart.png"), 800, 600);
		}
	}
}
