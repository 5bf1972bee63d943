/*
 * Selects and rates fans through a native selection library. Two static catalogues map each model
 * name to a series code and a fan type: one for the European database and one for the American
 * one. The current database is shared static state, and changing it points the library at a
 * different data folder through SETDLLPATH, so every lookup and calculation depends on which
 * database was set last. A rating calls calc_fan first and then reads result rows by index with
 * get_working_data and get_working_data_est. Those values feed get_proposed_motor and, for plenum
 * fans, get_inverter_data. GetFanInfos builds a full fan list by sweeping each catalogued model
 * across a range of duty points and keeping each distinct model code the library returns.
 */
using System;
using System.IO;
using System.Collections.Generic;

using System.Runtime.InteropServices;

using System.Text;

using System.Web;
using System.Windows.Forms;

using HVACCalculator.Windows.Library;

using Framework.Utils;

namespace HVACCalculator.Common.Library
{
	/// <summary>
	/// All state is static, so every caller in the process shares one database choice and one
	/// library path; a call that switches Database affects any later call that does not set it
	/// again.
	/// </summary>
	public static class CComefriLibrary
	{
		public static CComefriChartControl Chart = null;

		/// <summary>
		/// Starts as Europe, which matches the folder the static constructor points the library at.
		/// </summary>
		static CComefriDatabase FDatabase = CComefriDatabase.Europe;

		/// <summary>
		/// Assigning a new value re-points the library at once; assigning the value already held
		/// does nothing, so Initialize is not called again.
		/// </summary>
		public static CComefriDatabase Database
		{
			get
			{
				return FDatabase;
			}
			set
			{
				// This comparison stops repeated assignments from reissuing SETDLLPATH each time,
				// for example CalculateFan setting the same database on every call.
				if (FDatabase != value)
				{
					FDatabase = value;
					Initialize();
				}
			}
		}

		/// <summary>
		/// European catalogue, where each entry pairs a series code with a fan type and the model
		/// names listed under that series. GetSerie searches it while Database is Europe, and
		/// GetFanInfos sweeps it under the Comefri trademark. If a name of one type appeared in
		/// more than one entry, array order would decide which series is returned.
		/// </summary>
		public static CComefriFanInfo[] Fans =
		{
			new CComefriFanInfo("AFE", CFanType.CentrifugalAirfoil, new string[] { "TZAF1000T1", "TZAF1000T2", "TZAF1000T2L", "TZAF1120T1", "TZAF1120T2", "TZAF1250T1", "TZAF1250T2", "TZAF355B", "TZAF355R", "TZAF355T1", "TZAF355T2", "TZAF400B", "TZAF400R", "TZAF400T1", "TZAF400T2", "TZAF400T2L", "TZAF450B", "TZAF450R", "TZAF450T1", "TZAF450T2", "TZAF450T2L", "TZAF500B", "TZAF500R", "TZAF500T1", "TZAF500T2", "TZAF500T2L", "TZAF560B", "TZAF560R", "TZAF560T1", "TZAF560T2", "TZAF560T2L", "TZAF630B", "TZAF630R", "TZAF630T1", "TZAF630T2", "TZAF630T2L", "TZAF710B", "TZAF710R", "TZAF710T1", "TZAF710T2", "TZAF710T2L", "TZAF800T1", "TZAF800T2", "TZAF800T2L", "TZAF900T1", "TZAF900T2", "TZAF900T2L" }),
			new CComefriFanInfo("BAF", CFanType.BackwardCurved, new string[] { "BAFE1000T1", "BAFE1000T2", "BAFE1000T2L", "BAFE1120T1", "BAFE1120T2", "BAFE1250T1", "BAFE1250T2", "BAFE1400T1", "BAFE1400T2", "BAFE1600T1", "BAFE1600T2", "BAFE400T1", "BAFE400T2", "BAFE400T2M", "BAFE450T1", "BAFE450T2", "BAFE450T2M", "BAFE500T1", "BAFE500T2", "BAFE500T2M", "BAFE560T1", "BAFE560T2", "BAFE560T2L", "BAFE560T2M", "BAFE630T1", "BAFE630T2", "BAFE630T2L", "BAFE630T2M", "BAFE710T1", "BAFE710T2", "BAFE710T2L", "BAFE710T2M", "BAFE800T1", "BAFE800T2", "BAFE800T2L", "BAFE900T1", "BAFE900T2", "BAFE900T2L" }),
			new CComefriFanInfo("BCE", CFanType.BackwardCurved, new string[] { "BCE15/1000", "BCE15/1120", "BCE15/1250", "BCE15/1400", "BCE15/1600", "BCE15/400", "BCE15/450", "BCE15/500", "BCE15/560", "BCE15/630", "BCE15/710", "BCE15/800", "BCE15/900", "BCE17/1000", "BCE17/1120", "BCE17/1250", "BCE17/1400", "BCE17/1600", "BCE17/400", "BCE17/450", "BCE17/500", "BCE17/560", "BCE17/630", "BCE17/710", "BCE17/800", "BCE17/900", "BCE25/1000T1", "BCE25/1000T2", "BCE25/1000T2L", "BCE25/1120T1", "BCE25/1120T2", "BCE25/1250T1", "BCE25/1250T2", "BCE25/1400T1", "BCE25/1400T2", "BCE25/1600T1", "BCE25/1600T2", "BCE25/400T1", "BCE25/400T2", "BCE25/400T2M", "BCE25/450T1", "BCE25/450T2", "BCE25/450T2M", "BCE25/500T1", "BCE25/500T2", "BCE25/500T2M", "BCE25/560T1", "BCE25/560T2", "BCE25/560T2L", "BCE25/560T2M", "BCE25/630T1", "BCE25/630T2", "BCE25/630T2L", "BCE25/630T2M", "BCE25/710T1", "BCE25/710T2", "BCE25/710T2L", "BCE25/710T2M", "BCE25/800T1", "BCE25/800T2", "BCE25/800T2L", "BCE25/900T1", "BCE25/900T2", "BCE25/900T2L" }),
			new CComefriFanInfo("BCZ", CFanType.BackwardCurved, new string[] { "BCZ25/1120CL1", "BCZ25/1120CL2", "BCZ25/1250CL1", "BCZ25/1250CL2", "BCZ25/1400CL1", "BCZ25/1400CL2", "BCZ25/1600CL1", "BCZ25/1600CL2" }),
			new CComefriFanInfo("CPA", CFanType.BackwardCurved, new string[] { "ECPA250-108-30-1.1L101-0.75", "ECPA250-108-30-1.1L101-1.5", "ECPA250-108-55-1.6L101-1.5", "ECPA250-108-55-1.6L101-2.2", "ECPA280-108-30-1.1L101-1.5", "ECPA280-108-55-1.6L101-1.5", "ECPA280-108-55-1.6L101-2.2", "ECPA280-150-70-4.0L101-3.0", "ECPA280-150-70-4.0L101-4.0", "ECPA315-150-45-2.0L101-1.5", "ECPA315-150-45-2.0L101-2.2", "ECPA315-150-70-4.0L101-3.0", "ECPA315-150-70-4.0L101-4.0", "ECPA315-180-55-1.6L101-1.5", "ECPA315-180-55-1.6L101-2.2", "ECPA355-150-45-2.0L101-1.5", "ECPA355-150-45-2.0L101-2.2", "ECPA355-150-70-2.3L101-2.2", "ECPA355-150-70-2.3L101-3.0", "ECPA355-220-55-4.5L101-5.5", "ECPA355-220-55-4.5L101-7.5", "ECPA400-150-70-2.3L101-2.2", "ECPA400-150-70-2.3L101-3.0", "ECPA400-220-55-3.9L101-4.0", "ECPA400-220-55-3.9L101-5.5", "ECPA400-220-55-4.5L101-7.5", "ECPA450-150-70-2.3L101-3.0", "ECPA450-220-100-7.3L101-11.0", "ECPA450-220-100-7.3L101-7.5", "ECPA450-220-55-3.9L101-3.0", "ECPA450-220-55-3.9L101-4.0", "ECPA450-220-55-3.9L101-5.5", "ECPA500-220-100-5.9L101-5.5", "ECPA500-220-100-5.9L101-7.5", "ECPA500-220-100-7.3L101-11.0", "ECPA500-220-55-3.9L101-4.0", "ECPA500-220-55-3.9L101-5.5", "ECPA560-220-100-5.9L101-4.0", "ECPA560-220-100-5.9L101-5.5", "ECPA560-220-100-5.9L101-7.5", "ECPA560-220-100-7.3L101-11.0", "ECPA560-220-55-3.9L101-5.5", "ECPA630-220-100-5.9L101-5.5", "ECPA630-220-100-5.9L101-7.5" }),
			new CComefriFanInfo("CPL", CFanType.BackwardCurved, new string[] { "ECPL200-108-30-1.1L101-0.75", "ECPL225-108-30-1.1L101-0.75", "ECPL225-108-30-1.1L101-1.5", "ECPL250-108-30-1.1L101-0.75", "ECPL250-108-30-1.1L101-1.5", "ECPL250-108-55-1.6L101-1.5", "ECPL280-108-30-1.1L101-0.75", "ECPL280-108-30-1.1L101-1.5", "ECPL280-108-55-1.6L101-1.5", "ECPL280-108-55-1.6L101-2.2", "ECPL315-108-55-1.6L101-1.5", "ECPL315-108-55-1.6L101-2.2", "ECPL315-150-45-2.0L101-1.5", "ECPL315-150-45-2.0L101-2.2", "ECPL315-150-70-4.0L101-3.0", "ECPL355-150-45-2.0L101-1.5", "ECPL355-150-45-2.0L101-2.2", "ECPL355-150-70-2.3L101-3.0", "ECPL355-150-70-4.0L101-4.0", "ECPL400-150-45-2.0L101-2.2", "ECPL400-150-70-2.3L101-2.2", "ECPL400-150-70-2.3L101-3.0", "ECPL400-220-55-4.5L101-4.0", "ECPL450-150-70-2.3L101-2.2", "ECPL450-150-70-2.3L101-3.0", "ECPL450-220-55-3.9L101-4.0", "ECPL450-220-55-3.9L101-5.5", "ECPL500-220-100-5.9L101-5.5", "ECPL500-220-100-5.9L101-7.5", "ECPL500-220-55-3.9L101-3.0", "ECPL500-220-55-3.9L101-4.0", "ECPL500-220-55-3.9L101-5.5" }),
			new CComefriFanInfo("IEU", CFanType.BackwardCurved, new string[] { "TLI1010B", "TLI1010R", "TLI1010T", "TLI108B", "TLI108R", "TLI108T", "TLI1212B", "TLI1212R", "TLI1212T", "TLI129B", "TLI129R", "TLI129T", "TLI1511B", "TLI1511R", "TLI1511T", "TLI1515B", "TLI1515R", "TLI1515T", "TLI1813B", "TLI1813R", "TLI1813T", "TLI1818B", "TLI1818R", "TLI1818T", "TLI77B", "TLI77R", "TLI77T", "TLI97B", "TLI97R", "TLI97T", "TLI99B", "TLI99R", "TLI99T" }),
			new CComefriFanInfo("MAZ", CFanType.BackwardCurved, new string[] { "MAZ1000T1", "MAZ1000T2", "MAZ1000T2L", "MAZ1120T1", "MAZ1120T2", "MAZ1250T1", "MAZ1250T2", "MAZ315T", "MAZ355T1", "MAZ355T2", "MAZ400T1", "MAZ400T2", "MAZ400T2L", "MAZ450T1", "MAZ450T2", "MAZ450T2L", "MAZ500T1", "MAZ500T2", "MAZ500T2L", "MAZ560T1", "MAZ560T2", "MAZ560T2L", "MAZ630T1", "MAZ630T2", "MAZ630T2L", "MAZ710T1", "MAZ710T2", "MAZ710T2L", "MAZ800T1", "MAZ800T2", "MAZ800T2L", "MAZ900T1", "MAZ900T2", "MAZ900T2L" }),
			new CComefriFanInfo("MHZ", CFanType.BackwardCurved, new string[] { "MHZ1000T1", "MHZ1000T2", "MHZ1000T2L", "MHZ1120T1", "MHZ1120T2", "MHZ1250T1", "MHZ1250T2", "MHZ315T1", "MHZ315T2", "MHZ355T1", "MHZ355T2", "MHZ400T1", "MHZ400T2", "MHZ400T2L", "MHZ450T1", "MHZ450T2", "MHZ450T2L", "MHZ500T1", "MHZ500T2", "MHZ500T2L", "MHZ560T1", "MHZ560T2", "MHZ560T2L", "MHZ630T1", "MHZ630T2", "MHZ630T2L", "MHZ710T1", "MHZ710T2", "MHZ710T2L", "MHZ800T1", "MHZ800T2", "MHZ800T2L", "MHZ900T1", "MHZ900T2", "MHZ900T2L" }),
			new CComefriFanInfo("NAA", CFanType.Plenum, new string[] { "NPA250ALU-", "NPA250ALUS4", "NPA250ALUS4GAL", "NPA280ALU-", "NPA280ALUS4", "NPA280ALUS4GAL", "NPA315ALU-", "NPA315ALUS4", "NPA315ALUS4GAL", "NPA355ALU-", "NPA355ALUS4", "NPA355ALUS4GAL", "NPA400ALU-", "NPA400ALUS4", "NPA400ALUS4GAL", "NPA450ALU-", "NPA450ALUS4", "NPA450ALUS4GAL", "NPA500ALU-", "NPA500ALUS4", "NPA500ALUS4GAL", "NPA560ALU-", "NPA560ALUS4", "NPA630ALU-", "NPA630ALUS4", "NPA710ALU-", "NPA710ALUS4" }),
			new CComefriFanInfo("NLA", CFanType.Plenum, new string[] { "NPL200ALU-", "NPL200ALUS4", "NPL200ALUS4GAL", "NPL225ALU-", "NPL225ALUS4", "NPL225ALUS4GAL", "NPL250ALU-", "NPL250ALUS4", "NPL250ALUS4GAL", "NPL280ALU-", "NPL280ALUS4", "NPL280ALUS4GAL", "NPL315ALU-", "NPL315ALUS4", "NPL315ALUS4GAL", "NPL355ALU-", "NPL355ALUS4", "NPL355ALUS4GAL", "NPL400ALU-", "NPL400ALUS4", "NPL400ALUS4GAL", "NPL450ALU-", "NPL450ALUS4", "NPL450ALUS4GAL", "NPL500ALU-", "NPL500ALUS4", "NPL500ALUS4GAL" }),
			new CComefriFanInfo("NPA", CFanType.Plenum, new string[] { "NPA1000-", "NPA1000S4", "NPA1120-", "NPA1120S4", "NPA1250-", "NPA1250S4", "NPA1400-", "NPA1400S4", "NPA1600-", "NPA1600S4", "NPA315-", "NPA315S4", "NPA315S4GAL", "NPA355-", "NPA355S4", "NPA355S4GAL", "NPA400-", "NPA400S4", "NPA400S4GAL", "NPA450-", "NPA450S4", "NPA450S4GAL", "NPA500-", "NPA500S4", "NPA500S4GAL", "NPA560-", "NPA560S4", "NPA630-", "NPA630S4", "NPA710-", "NPA710S4", "NPA800-", "NPA800S4", "NPA900-", "NPA900S4" }),
			new CComefriFanInfo("NPL", CFanType.Plenum, new string[] { "NPL1000CL1", "NPL1000CL2", "NPL1000S4CL1", "NPL1000S4CL2", "NPL1120CL1", "NPL1120CL2", "NPL1120S4CL1", "NPL1120S4CL2", "NPL1250CL1", "NPL1250CL2", "NPL1250S4CL1", "NPL1250S4CL2", "NPL1400CL1", "NPL1400CL2", "NPL1400S4CL1", "NPL1400S4CL2", "NPL250-", "NPL250S4", "NPL250S4GAL", "NPL280-", "NPL280S4", "NPL280S4GAL", "NPL315-", "NPL315S4", "NPL315S4GAL", "NPL355-", "NPL355S4", "NPL355S4GAL", "NPL400-", "NPL400S4", "NPL400S4GAL", "NPL450-", "NPL450S4", "NPL450S4GAL", "NPL500-", "NPL500S4", "NPL500S4GAL", "NPL560-", "NPL560S4", "NPL630-", "NPL630S4", "NPL710CL1", "NPL710CL2", "NPL710S4CL1", "NPL710S4CL2", "NPL800CL1", "NPL800CL2", "NPL800S4CL1", "NPL800S4CL2", "NPL900CL1", "NPL900CL2", "NPL900S4CL1", "NPL900S4CL2" }),
			new CComefriFanInfo("NTB", CFanType.BackwardCurved, new string[] { "NTHZ1000BT", "NTHZ1000BT2T1", "NTHZ315BL", "NTHZ315BP", "NTHZ315BT", "NTHZ355BL", "NTHZ355BP", "NTHZ355BT", "NTHZ400BL", "NTHZ400BP", "NTHZ400BT", "NTHZ450BL", "NTHZ450BP", "NTHZ450BT", "NTHZ500BP", "NTHZ500BT", "NTHZ500BT2T1", "NTHZ560BP", "NTHZ560BT", "NTHZ560BT2T1", "NTHZ630BT", "NTHZ630BT2T1", "NTHZ710BT", "NTHZ710BT2T1", "NTHZ800BT", "NTHZ800BT2T1", "NTHZ900BT", "NTHZ900BT2T1" }),
			new CComefriFanInfo("NTH", CFanType.BackwardCurved, new string[] { "NTHZ1000T1", "NTHZ1000T2", "NTHZ1000T2L", "NTHZ1120T1", "NTHZ1120T2", "NTHZ1250T1", "NTHZ1250T2", "NTHZ315B", "NTHZ315R", "NTHZ315T1", "NTHZ315T2", "NTHZ355B", "NTHZ355R", "NTHZ355T1", "NTHZ355T2", "NTHZ400B", "NTHZ400R", "NTHZ400T1", "NTHZ400T2", "NTHZ400T2L", "NTHZ450B", "NTHZ450R", "NTHZ450T1", "NTHZ450T2", "NTHZ450T2L", "NTHZ500B", "NTHZ500R", "NTHZ500T1", "NTHZ500T2", "NTHZ500T2L", "NTHZ560B", "NTHZ560R", "NTHZ560T1", "NTHZ560T2", "NTHZ560T2L", "NTHZ630B", "NTHZ630R", "NTHZ630T1", "NTHZ630T2", "NTHZ630T2L", "NTHZ710B", "NTHZ710R", "NTHZ710T1", "NTHZ710T2", "NTHZ710T2L", "NTHZ800T1", "NTHZ800T2", "NTHZ800T2L", "NTHZ900T1", "NTHZ900T2", "NTHZ900T2L" }),
			new CComefriFanInfo("PTE", CFanType.Plenum, new string[] { "TE 180 -", "TE 180 S4", "TE 180 S4GAL", "TE 200 -", "TE 200 S4", "TE 200 S4GAL", "TE 225 -", "TE 225 S4", "TE 225 S4GAL", "TE 250 -", "TE 250 S4", "TE 250 S4GAL", "TE 280 -", "TE 280 S4", "TE 280 S4GAL", "TE 315 -", "TE 315 S4", "TE 315 S4GAL", "TE 355 -", "TE 355 S4", "TE 355 S4GAL", "TE 400 -", "TE 400 S4", "TE 400 S4GAL", "TE 450 -", "TE 450 S4", "TE 450 S4GAL" }),
			new CComefriFanInfo("THB", CFanType.BackwardCurved, new string[] { "THLZ180BP", "THLZ200BP", "THLZ225BP", "THLZ250BP", "THLZ280BP", "THLZ315BP", "THLZ355BP", "THLZ400BP", "THLZ450BP" }),
			new CComefriFanInfo("THE", CFanType.BackwardCurved, new string[] { "THLE1000LK", "THLE1000MK", "THLE1000RMF", "THLE1000T", "THLE200-", "THLE200R", "THLE200RMF", "THLE200T", "THLE225-", "THLE225R", "THLE225RMF", "THLE225T", "THLE250-", "THLE250R", "THLE250RMF", "THLE250T", "THLE280-", "THLE280R", "THLE280RMF", "THLE280T", "THLE315-", "THLE315LK", "THLE315MF", "THLE315MK", "THLE315R", "THLE315RMF", "THLE315T", "THLE355-", "THLE355LK", "THLE355MF", "THLE355MK", "THLE355R", "THLE355RMF", "THLE355T", "THLE400-", "THLE400LK", "THLE400MF", "THLE400MK", "THLE400R", "THLE400RMF", "THLE400T", "THLE450-", "THLE450LK", "THLE450MF", "THLE450MK", "THLE450R", "THLE450RMF", "THLE450T", "THLE500-", "THLE500LK", "THLE500MF", "THLE500MK", "THLE500R", "THLE500RMF", "THLE500T", "THLE560-", "THLE560LK", "THLE560MF", "THLE560MK", "THLE560R", "THLE560RMF", "THLE560T", "THLE630-", "THLE630LK", "THLE630MF", "THLE630MK", "THLE630R", "THLE630RMF", "THLE630T", "THLE710-", "THLE710LK", "THLE710MK", "THLE710R", "THLE710RMF", "THLE710T", "THLE800LK", "THLE800MK", "THLE800RMF", "THLE800T", "THLE900LK", "THLE900MK", "THLE900RMF", "THLE900T" }),
			new CComefriFanInfo("THZ", CFanType.BackwardCurved, new string[] { "THLZ180-", "THLZ180R", "THLZ180T", "THLZ200-", "THLZ200R", "THLZ200T", "THLZ225-", "THLZ225R", "THLZ225T", "THLZ250-", "THLZ250R", "THLZ250T", "THLZ280-", "THLZ280R", "THLZ280T", "THLZ315-", "THLZ315R", "THLZ315T", "THLZ355-", "THLZ355R", "THLZ355T", "THLZ400-", "THLZ400R", "THLZ400T", "THLZ450-", "THLZ450R", "THLZ450T" }),
			new CComefriFanInfo("TLB", CFanType.ForwardCurved, new string[] { "TLZ160BP", "TLZ180BP", "TLZ200BP", "TLZ225BP", "TLZ250BP", "TLZ280BP", "TLZ315BP", "TLZ355BP", "TLZ400BP", "TLZ450BP", "TLZ500BP", "TLZ560BP" }),
			new CComefriFanInfo("TLE", CFanType.BackwardCurved, new string[] { "TLE1000LK", "TLE1000T", "TLE200-", "TLE200R", "TLE200RMF", "TLE200T", "TLE225-", "TLE225R", "TLE225RMF", "TLE225T", "TLE250-", "TLE250R", "TLE250RMF", "TLE250T", "TLE280-", "TLE280R", "TLE280RMF", "TLE280T", "TLE315-", "TLE315LK", "TLE315MF", "TLE315MK", "TLE315R", "TLE315RMF", "TLE315T", "TLE355-", "TLE355LK", "TLE355MF", "TLE355MK", "TLE355R", "TLE355RMF", "TLE355T", "TLE400-", "TLE400LK", "TLE400MF", "TLE400MK", "TLE400R", "TLE400RMF", "TLE400T", "TLE450-", "TLE450LK", "TLE450MF", "TLE450MK", "TLE450R", "TLE450RMF", "TLE450T", "TLE500-", "TLE500LK", "TLE500MF", "TLE500MK", "TLE500R", "TLE500RMF", "TLE500T", "TLE560-", "TLE560LK", "TLE560MF", "TLE560MK", "TLE560R", "TLE560RMF", "TLE560T", "TLE630-", "TLE630LK", "TLE630MF", "TLE630MK", "TLE630R", "TLE630RMF", "TLE630T", "TLE710-", "TLE710LK", "TLE710R", "TLE710T", "TLE800LK", "TLE800T", "TLE900LK", "TLE900T" }),
			new CComefriFanInfo("TLZ", CFanType.ForwardCurved, new string[] { "TLZ1000T", "TLZ160-", "TLZ160R", "TLZ160T", "TLZ180-", "TLZ180R", "TLZ180T", "TLZ200-", "TLZ200R", "TLZ200T", "TLZ225-", "TLZ225R", "TLZ225T", "TLZ250-", "TLZ250R", "TLZ250T", "TLZ280-", "TLZ280R", "TLZ280T", "TLZ315-", "TLZ315R", "TLZ315T", "TLZ355-", "TLZ355R", "TLZ355T", "TLZ400-", "TLZ400R", "TLZ400T", "TLZ450-", "TLZ450R", "TLZ450T", "TLZ500-", "TLZ500R", "TLZ500T", "TLZ560-", "TLZ560R", "TLZ560T", "TLZ630-", "TLZ630R", "TLZ630T", "TLZ710-", "TLZ710R", "TLZ710T", "TLZ800T", "TLZ900T" }),
			new CComefriFanInfo("TPF", CFanType.BackwardCurved, new string[] { "THLZ180FF-", "THLZ180FFR", "THLZ180FFT", "THLZ200FF-", "THLZ200FFR", "THLZ200FFT", "THLZ225FF-", "THLZ225FFR", "THLZ225FFT", "THLZ250FF-", "THLZ250FFR", "THLZ250FFT", "THLZ280FF-", "THLZ280FFR", "THLZ280FFT", "THLZ315FF-", "THLZ315FFR", "THLZ315FFT", "THLZ355FF-", "THLZ355FFR", "THLZ355FFT", "THLZ400FF-", "THLZ400FFR", "THLZ400FFT", "THLZ450FF-", "THLZ450FFR", "THLZ450FFT" }),
			new CComefriFanInfo("TZB", CFanType.CentrifugalAirfoil, new string[] { "TZAF1000FFBT", "TZAF1000FFBT2T1", "TZAF315FFBL", "TZAF315FFBP", "TZAF315FFBT", "TZAF355FFBL", "TZAF355FFBP", "TZAF355FFBT", "TZAF400FFBL", "TZAF400FFBP", "TZAF400FFBT", "TZAF450FFBL", "TZAF450FFBP", "TZAF450FFBT", "TZAF500FFBP", "TZAF500FFBT", "TZAF500FFBT2T1", "TZAF560FFBP", "TZAF560FFBT", "TZAF560FFBT2T1", "TZAF630FFBT", "TZAF630FFBT2T1", "TZAF710FFBT", "TZAF710FFBT2T1", "TZAF800FFBT", "TZAF800FFBT2T1", "TZAF900FFBT", "TZAF900FFBT2T1" }),
			new CComefriFanInfo("TZF", CFanType.CentrifugalAirfoil, new string[] { "TZAF1000FFT1", "TZAF1000FFT2", "TZAF1000FFT2L", "TZAF1120FFT1", "TZAF1120FFT2", "TZAF1250FFT1", "TZAF1250FFT2", "TZAF315FF-", "TZAF315FFR", "TZAF315FFT", "TZAF355FF-", "TZAF355FFR", "TZAF355FFT1", "TZAF355FFT2", "TZAF400FF-", "TZAF400FFR", "TZAF400FFT1", "TZAF400FFT2", "TZAF400FFT2L", "TZAF450FF-", "TZAF450FFR", "TZAF450FFT1", "TZAF450FFT2", "TZAF450FFT2L", "TZAF500FF-", "TZAF500FFR", "TZAF500FFT1", "TZAF500FFT2", "TZAF500FFT2L", "TZAF560FF-", "TZAF560FFR", "TZAF560FFT1", "TZAF560FFT2", "TZAF560FFT2L", "TZAF630FF-", "TZAF630FFR", "TZAF630FFT1", "TZAF630FFT2", "TZAF630FFT2L", "TZAF710FF-", "TZAF710FFR", "TZAF710FFT1", "TZAF710FFT2", "TZAF710FFT2L", "TZAF800FFT1", "TZAF800FFT2", "TZAF800FFT2L", "TZAF900FFT1", "TZAF900FFT2", "TZAF900FFT2L" }),
			new CComefriFanInfo("VTB", CFanType.BackwardCurved, new string[] { "VTZ1000BT", "VTZ315BL", "VTZ315BP", "VTZ315BT", "VTZ355BL", "VTZ355BP", "VTZ355BT", "VTZ400BL", "VTZ400BP", "VTZ400BT", "VTZ450BL", "VTZ450BP", "VTZ450BT", "VTZ500BP", "VTZ500BT", "VTZ560BP", "VTZ560BT", "VTZ630BT", "VTZ710BT", "VTZ800BT", "VTZ900BT" }),
			new CComefriFanInfo("VTZ", CFanType.BackwardCurved, new string[] { "VTZ1000T1", "VTZ315B", "VTZ315R", "VTZ315T1", "VTZ355B", "VTZ355R", "VTZ355T1", "VTZ400B", "VTZ400R", "VTZ400T1", "VTZ450B", "VTZ450R", "VTZ450T1", "VTZ500B", "VTZ500R", "VTZ500T1", "VTZ560B", "VTZ560R", "VTZ560T1", "VTZ630B", "VTZ630R", "VTZ630T1", "VTZ710B", "VTZ710R", "VTZ710T1", "VTZ800T1", "VTZ900T1" })
		};

		/// <summary>
		/// American catalogue, used the same way as Fans while Database is America and swept under
		/// the ComefriUSA trademark. Its THZ entry repeats the European THZ names, so those models
		/// resolve to THZ under either database.
		/// </summary>
		public static CComefriFanInfo[] FansUSA =
		{
			new CComefriFanInfo("AFB", CFanType.BackwardCurved, new string[] { "ATZAF1212BT", "ATZAF1515BT", "ATZAF1818BT", "ATZAF2020BT", "ATZAF2222BT", "ATZAF2525BT", "ATZAF2828BT", "ATZAF3232BT", "ATZAF3636BT", "ATZAF4040BT", "ATZAF4444BT", "ATZAF4949BT" }),
			new CComefriFanInfo("AFF", CFanType.BackwardCurved, new string[] { "ATZAF1212FFT1", "ATZAF1212FFT2", "ATZAF1515FFT1", "ATZAF1515FFT2", "ATZAF1818FFT1", "ATZAF1818FFT2", "ATZAF2020FFT1", "ATZAF2020FFT2", "ATZAF2222FFT1", "ATZAF2222FFT2", "ATZAF2525FFT1", "ATZAF2525FFT2", "ATZAF2828FFT1", "ATZAF2828FFT2", "ATZAF3232FFT1", "ATZAF3232FFT2", "ATZAF3636FFT1", "ATZAF3636FFT2", "ATZAF4040FFT1", "ATZAF4040FFT2", "ATZAF4444FFT1", "ATZAF4444FFT2", "ATZAF4949FFT1", "ATZAF4949FFT2" }),
			new CComefriFanInfo("AFT", CFanType.BackwardCurved, new string[] { "ATZAF1212FFBT", "ATZAF1515FFBT", "ATZAF1818FFBT", "ATZAF2020FFBT", "ATZAF2222FFBT", "ATZAF2525FFBT", "ATZAF2828FFBT", "ATZAF3232FFBT", "ATZAF4040FFBT", "ATZAF4444FFBT", "ATZAF4949FFBT" }),
			new CComefriFanInfo("AFU", CFanType.BackwardCurved, new string[] { "ATZAF1212T1", "ATZAF1212T2", "ATZAF1515T1", "ATZAF1515T2", "ATZAF1818T1", "ATZAF1818T2", "ATZAF2020T1", "ATZAF2020T2", "ATZAF2222T1", "ATZAF2222T2", "ATZAF2525T1", "ATZAF2525T2", "ATZAF2828T1", "ATZAF2828T2", "ATZAF3232T1", "ATZAF3232T2", "ATZAF3636T1", "ATZAF3636T2", "ATZAF4040T1", "ATZAF4040T2", "ATZAF4444T1", "ATZAF4444T2", "ATZAF4949T1", "ATZAF4949T2" }),
			new CComefriFanInfo("AMA", CFanType.BackwardCurved, new string[] { "AMAZ1212T2", "AMAZ1515T2", "AMAZ1818T2", "AMAZ2020T2", "AMAZ2222T2", "AMAZ2525T2", "AMAZ2828T2", "AMAZ3232T2", "AMAZ3636T2", "AMAZ4040T2", "AMAZ4444T2", "AMAZ4949T2" }),
			new CComefriFanInfo("ANP", CFanType.Plenum, new string[] { "ANPL10-", "ANPL11-", "ANPL12-", "ANPL14-", "ANPL16-", "ANPL18-", "ANPL20-", "ANPL22-", "ANPL25-", "ANPL28CL1", "ANPL28CL2", "ANPL32CL1", "ANPL32CL2", "ANPL36CL1", "ANPL36CL2", "ANPL40CL1", "ANPL40CL2", "ANPL44CL1", "ANPL44CL2", "ANPL49CL1", "ANPL49CL2", "ANPL55CL1", "ANPL55CL2" }),
			new CComefriFanInfo("ATE", CFanType.Plenum, new string[] { "ATE 10 -", "ATE 11 -", "ATE 12 -", "ATE 14 -", "ATE 16 -", "ATE 18 -", "ATE 7 -", "ATE 8 -", "ATE 9 -" }),
			new CComefriFanInfo("IUB", CFanType.ForwardCurved, new string[] { "ATLI1010BL", "ATLI1010BP", "ATLI1010BT", "ATLI107BL", "ATLI107BP", "ATLI107BT", "ATLI108BL", "ATLI108BP", "ATLI108BT", "ATLI109BL", "ATLI109BP", "ATLI109BT", "ATLI1212BL", "ATLI1212BP", "ATLI1212BT", "ATLI129BL", "ATLI129BP", "ATLI129BT", "ATLI1511BL", "ATLI1511BP", "ATLI1511BT", "ATLI1515BL", "ATLI1515BP", "ATLI1515BT", "ATLI1813BL", "ATLI1813BP", "ATLI1813BT", "ATLI1818BL", "ATLI1818BP", "ATLI1818BT", "ATLI2015BT", "ATLI2018BT", "ATLI2020BT", "ATLI2215BT", "ATLI2220BT", "ATLI2222BT", "ATLI2520BT", "ATLI2522BT", "ATLI2525BT", "ATLI2822BT", "ATLI2825BT", "ATLI2828BT", "ATLI3232BT", "ATLI3636BT", "ATLI4040BT", "ATLI94BL", "ATLI94BP", "ATLI94BT", "ATLI96BL", "ATLI96BP", "ATLI96BT", "ATLI97BL", "ATLI97BP", "ATLI97BT", "ATLI98BL", "ATLI98BP", "ATLI98BT", "ATLI99BL", "ATLI99BP", "ATLI99BT" }),
			new CComefriFanInfo("IUS", CFanType.ForwardCurved, new string[] { "ATLI1010B", "ATLI1010R", "ATLI1010T2", "ATLI107B", "ATLI107R", "ATLI107T2", "ATLI108B", "ATLI108R", "ATLI108T2", "ATLI109B", "ATLI109R", "ATLI109T2", "ATLI1212B", "ATLI1212R", "ATLI1212T2", "ATLI129B", "ATLI129R", "ATLI129T2", "ATLI1511B", "ATLI1511R", "ATLI1511T2", "ATLI1515B", "ATLI1515R", "ATLI1515T2", "ATLI1813B", "ATLI1813R", "ATLI1813T2", "ATLI1818B", "ATLI1818R", "ATLI1818T2", "ATLI2015R", "ATLI2015T1", "ATLI2015T2", "ATLI2018R", "ATLI2018T1", "ATLI2018T2", "ATLI2020R", "ATLI2020T1", "ATLI2020T2", "ATLI2215R", "ATLI2215T1", "ATLI2215T2", "ATLI2220R", "ATLI2220T1", "ATLI2220T2", "ATLI2222R", "ATLI2222T1", "ATLI2222T2", "ATLI2520R", "ATLI2520T1", "ATLI2520T2", "ATLI2522R", "ATLI2522T1", "ATLI2522T2", "ATLI2525R", "ATLI2525T1", "ATLI2525T2", "ATLI2822R", "ATLI2822T1", "ATLI2822T2", "ATLI2825R", "ATLI2825T1", "ATLI2825T2", "ATLI2828R", "ATLI2828T1", "ATLI2828T2", "ATLI3232T1", "ATLI3232T2", "ATLI3636T1", "ATLI3636T2", "ATLI4040T1", "ATLI4040T2", "ATLI77B", "ATLI77R", "ATLI77T2", "ATLI94B", "ATLI94R", "ATLI94T2", "ATLI96B", "ATLI96R", "ATLI96T2", "ATLI97B", "ATLI97R", "ATLI97T2", "ATLI98B", "ATLI98R", "ATLI98T2", "ATLI99B", "ATLI99R", "ATLI99T2" }),
			new CComefriFanInfo("NAP", CFanType.Plenum, new string[] { "NAPAF12T2", "NAPAF12T3", "NAPAF14T2", "NAPAF14T3", "NAPAF16T2", "NAPAF16T3", "NAPAF18T2", "NAPAF18T3", "NAPAF20T2", "NAPAF20T3", "NAPAF22T2", "NAPAF22T3", "NAPAF25T2", "NAPAF25T3", "NAPAF28T2", "NAPAF28T3", "NAPAF32T1", "NAPAF32T2", "NAPAF36T1", "NAPAF36T2", "NAPAF40T1", "NAPAF40T2", "NAPAF44T1", "NAPAF44T2", "NAPAF49T1", "NAPAF49T2", "NAPAF55T1", "NAPAF55T2", "NAPBC10T2", "NAPBC11T2" }),
			new CComefriFanInfo("NAU", CFanType.Plenum, new string[] { "ANPA10ALU-", "ANPA11ALU-", "ANPA12ALU-", "ANPA14ALU-", "ANPA16ALU-", "ANPA18ALU-", "ANPA20ALU-", "ANPA22ALU-", "ANPA25ALU-", "ANPA28ALU-" }),
			new CComefriFanInfo("NLU", CFanType.Plenum, new string[] { "ANPL10ALU-", "ANPL11ALU-", "ANPL12ALU-", "ANPL14ALU-", "ANPL16ALU-", "ANPL18ALU-", "ANPL20ALU-", "ANPL8ALU-", "ANPL9ALU-" }),
			new CComefriFanInfo("NPP", CFanType.Plenum, new string[] { "ANPA10ALU-P50", "ANPA10ALU-P55", "ANPA10ALU-P60", "ANPA10ALU-P65", "ANPA10ALU-P70", "ANPA10ALU-P75", "ANPA10ALU-P80", "ANPA10ALU-P85", "ANPA10ALU-P90", "ANPA10ALU-P95", "ANPA11ALU-P50", "ANPA11ALU-P55", "ANPA11ALU-P60", "ANPA11ALU-P65", "ANPA11ALU-P70", "ANPA11ALU-P75", "ANPA11ALU-P80", "ANPA11ALU-P85", "ANPA11ALU-P90", "ANPA11ALU-P95", "ANPA12ALU-P50", "ANPA12ALU-P55", "ANPA12ALU-P60", "ANPA12ALU-P65", "ANPA12ALU-P70", "ANPA12ALU-P75", "ANPA12ALU-P80", "ANPA12ALU-P85", "ANPA12ALU-P90", "ANPA12ALU-P95", "ANPA12-P50", "ANPA12-P55", "ANPA12-P60", "ANPA12-P65", "ANPA12-P70", "ANPA12-P75", "ANPA12-P80", "ANPA12-P85", "ANPA12-P90", "ANPA12-P95", "ANPA14ALU-P50", "ANPA14ALU-P55", "ANPA14ALU-P60", "ANPA14ALU-P65", "ANPA14ALU-P70", "ANPA14ALU-P75", "ANPA14ALU-P80", "ANPA14ALU-P85", "ANPA14ALU-P90", "ANPA14ALU-P95", "ANPA14-P50", "ANPA14-P55", "ANPA14-P60", "ANPA14-P65", "ANPA14-P70", "ANPA14-P75", "ANPA14-P80", "ANPA14-P85", "ANPA14-P90", "ANPA14-P95", "ANPA16ALU-P50", "ANPA16ALU-P55", "ANPA16ALU-P60", "ANPA16ALU-P65", "ANPA16ALU-P70", "ANPA16ALU-P75", "ANPA16ALU-P80", "ANPA16ALU-P85", "ANPA16ALU-P90", "ANPA16ALU-P95", "ANPA16-P50", "ANPA16-P55", "ANPA16-P60", "ANPA16-P65", "ANPA16-P70", "ANPA16-P75", "ANPA16-P80", "ANPA16-P85", "ANPA16-P90", "ANPA16-P95", "ANPA18ALU-P50", "ANPA18ALU-P55", "ANPA18ALU-P60", "ANPA18ALU-P65", "ANPA18ALU-P70", "ANPA18ALU-P75", "ANPA18ALU-P80", "ANPA18ALU-P85", "ANPA18ALU-P90", "ANPA18ALU-P95", "ANPA18-P50", "ANPA18-P55", "ANPA18-P60", "ANPA18-P65", "ANPA18-P70", "ANPA18-P75", "ANPA18-P80", "ANPA18-P85", "ANPA18-P90", "ANPA18-P95", "ANPA20ALU-P50", "ANPA20ALU-P55", "ANPA20ALU-P60", "ANPA20ALU-P65", "ANPA20ALU-P70", "ANPA20ALU-P75", "ANPA20ALU-P80", "ANPA20ALU-P85", "ANPA20ALU-P90", "ANPA20ALU-P95", "ANPA20-P50", "ANPA20-P55", "ANPA20-P60", "ANPA20-P65", "ANPA20-P70", "ANPA20-P75", "ANPA20-P80", "ANPA20-P85", "ANPA20-P90", "ANPA20-P95", "ANPA22ALU-P50", "ANPA22ALU-P55", "ANPA22ALU-P60", "ANPA22ALU-P65", "ANPA22ALU-P70", "ANPA22ALU-P75", "ANPA22ALU-P80", "ANPA22ALU-P85", "ANPA22ALU-P90", "ANPA22ALU-P95", "ANPA22-P50", "ANPA22-P55", "ANPA22-P60", "ANPA22-P65", "ANPA22-P70", "ANPA22-P75", "ANPA22-P80", "ANPA22-P85", "ANPA22-P90", "ANPA22-P95", "ANPA25ALU-P50", "ANPA25ALU-P55", "ANPA25ALU-P60", "ANPA25ALU-P65", "ANPA25ALU-P70", "ANPA25ALU-P75", "ANPA25ALU-P80", "ANPA25ALU-P85", "ANPA25ALU-P90", "ANPA25ALU-P95", "ANPA25-P50", "ANPA25-P55", "ANPA25-P60", "ANPA25-P65", "ANPA25-P70", "ANPA25-P75", "ANPA25-P80", "ANPA25-P85", "ANPA25-P90", "ANPA25-P95", "ANPA28ALU-P50", "ANPA28ALU-P55", "ANPA28ALU-P60", "ANPA28ALU-P65", "ANPA28ALU-P70", "ANPA28ALU-P75", "ANPA28ALU-P80", "ANPA28ALU-P85", "ANPA28ALU-P90", "ANPA28ALU-P95", "ANPA28-P50", "ANPA28-P55", "ANPA28-P60", "ANPA28-P65", "ANPA28-P70", "ANPA28-P75", "ANPA28-P80", "ANPA28-P85", "ANPA28-P90", "ANPA28-P95", "ANPA32-P50", "ANPA32-P55", "ANPA32-P60", "ANPA32-P65", "ANPA32-P70", "ANPA32-P75", "ANPA32-P80", "ANPA32-P85", "ANPA32-P90", "ANPA32-P95", "ANPA36-P50", "ANPA36-P55", "ANPA36-P60", "ANPA36-P65", "ANPA36-P70", "ANPA36-P75", "ANPA36-P80", "ANPA36-P85", "ANPA36-P90", "ANPA36-P95", "ANPA40-P50", "ANPA40-P55", "ANPA40-P60", "ANPA40-P65", "ANPA40-P70", "ANPA40-P75", "ANPA40-P80", "ANPA40-P85", "ANPA40-P90", "ANPA40-P95", "ANPA44-P50", "ANPA44-P55", "ANPA44-P60", "ANPA44-P65", "ANPA44-P70", "ANPA44-P75", "ANPA44-P80", "ANPA44-P85", "ANPA44-P90", "ANPA44-P95", "ANPA49-P50", "ANPA49-P55", "ANPA49-P60", "ANPA49-P65", "ANPA49-P70", "ANPA49-P75", "ANPA49-P80", "ANPA49-P85", "ANPA49-P90", "ANPA49-P95", "ANPA55-P50", "ANPA55-P55", "ANPA55-P60", "ANPA55-P65", "ANPA55-P70", "ANPA55-P75", "ANPA55-P80", "ANPA55-P85", "ANPA55-P90", "ANPA55-P95" }),
			new CComefriFanInfo("NPU", CFanType.Plenum, new string[] { "ANPA12-", "ANPA14-", "ANPA16-", "ANPA18-", "ANPA20-", "ANPA22-", "ANPA25-", "ANPA28-", "ANPA32-", "ANPA36-", "ANPA40-", "ANPA44-", "ANPA49-", "ANPA55-" }),
			new CComefriFanInfo("PFU", CFanType.Plenum, new string[] { "APAF12T2", "APAF14T2", "APAF16T2", "APAF18T2", "APAF20T2", "APAF22T2", "APAF25T2", "APAF28T2", "APAF32T1", "APAF32T2", "APAF36T1", "APAF36T2", "APAF40T1", "APAF40T2", "APAF44T1", "APAF44T2", "APAF49T1", "APAF49T2", "APAF55T1", "APAF55T2", "APAF63T1", "APAF63T2", "APBC10T2", "APBC11T2" }),
			new CComefriFanInfo("THZ", CFanType.BackwardCurved, new string[] { "THLZ180-", "THLZ180R", "THLZ180T", "THLZ200-", "THLZ200R", "THLZ200T", "THLZ225-", "THLZ225R", "THLZ225T", "THLZ250-", "THLZ250R", "THLZ250T", "THLZ280-", "THLZ280R", "THLZ280T", "THLZ315-", "THLZ315R", "THLZ315T", "THLZ355-", "THLZ355R", "THLZ355T", "THLZ400-", "THLZ400R", "THLZ400T", "THLZ450-", "THLZ450R", "THLZ450T" })
		};

		/// <summary>
		/// Sets the folder the native library reads its data from. The entry names use the 32-bit
		/// stdcall decoration, where the number after @ is the byte size of the arguments: 4 for
		/// one string or one ref struct, 8 for two arguments. The string is marshalled as ANSI, the
		/// DllImport default.
		/// </summary>
		[DllImport("aeobb32.dll", EntryPoint = "_SETDLLPATH@4")]
		public static extern int SETDLLPATH(string Path);

		/// <summary>
		/// Runs a selection for the request in Input and returns the number of result rows; the
		/// code treats zero or less as no result. Input is passed by ref, so the library can write
		/// into it. The callers here then read rows 0 to count-1 with get_working_data and
		/// get_working_data_est, always after this call.
		/// </summary>
		[DllImport("aeobb32.dll", EntryPoint = "_calc_fan@4")]
		public static extern int calc_fan(ref CCalc_Fan_Input Input);

		/// <summary>
		/// Fills Output with result row Row, counting from 0; every caller treats a return of 0 as
		/// success and anything else as failure.
		/// </summary>
		[DllImport("aeobb32.dll", EntryPoint = "_get_working_data@8", CallingConvention = CallingConvention.StdCall)]
		public static extern int get_working_data(ref CGet_Working_Data_Output Output, int Row);

		/// <summary>
		/// Companion read for the same row index; CalculateFan takes t_tipfan from it to derive the
		/// transmission code.
		/// </summary>
		[DllImport("aeobb32.dll", EntryPoint = "_get_working_data_est@8")]
		public static extern int get_working_data_est(ref CGet_Working_Data_Est_Output Output, int Row);

		/// <summary>
		/// Reads transmission data for a result row into Output, with the same row indexing and
		/// 0-for-success status as get_working_data.
		/// </summary>
		[DllImport("aeobb32.dll", EntryPoint = "_get_trans_data@8", CallingConvention = CallingConvention.StdCall)]
		public static extern int get_trans_data(ref CGet_Trans_Data_Output Output, int Row);

		/// <summary>
		/// Takes the duty and motor requirements in Input and writes the proposed motor into
		/// Output; CalculateFan reads t_numgir, t_frqmot and t_potenz from that output for the
		/// inverter request.
		/// </summary>
		[DllImport("aeobb32.dll", EntryPoint = "_get_proposed_motor@8", CallingConvention = CallingConvention.StdCall)]
		public static extern int get_proposed_motor(ref CGet_Proposed_Motor_Input Input, ref CGet_Proposed_Motor_Output Output);

		/// <summary>
		/// Computes inverter data from the fan, duty and motor values in Input and returns 0 on
		/// success; CalculateFan calls it only for plenum fans.
		/// </summary>
		[DllImport("aeobb32.dll", EntryPoint = "_get_inverter_data@8", CallingConvention = CallingConvention.StdCall)]
		public static extern int get_inverter_data(ref CGet_Inverter_Data_Input Input, ref CGet_Inverter_Data_Output Output);

		/// <summary>
		/// Writes the library's version text into the caller's StringBuilder and returns 0 on
		/// success; the builder's capacity is the buffer size the marshaller hands over.
		/// </summary>
		[DllImport("aeobb32.dll", EntryPoint = "_Ver@4", CallingConvention = CallingConvention.StdCall)]
		public static extern int Ver(StringBuilder Version);

		/// <summary>
		/// Points the library at the default European folder before the class is first used. The
		/// call is made only in a 32-bit process, which matches the 32-bit decorated entry names
		/// above. In a 64-bit process no path is set until Initialize runs or Database changes.
		/// </summary>
		static CComefriLibrary()
		{
			if (!Environment.Is64BitProcess)
			{
				Initialize();
			}
		}

		public static void Initialize()
		{
			// Europe gives BaseDirectory plus Comefri\Database, and America gives
			// Comefri\DatabaseUSA; concatenating null adds nothing, so Europe keeps the plain
			// folder name. The status SETDLLPATH returns is not checked.
			SETDLLPATH(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Comefri\\Database" + (Database == CComefriDatabase.America ? "USA" : null)));
		}

		public static string GetVersion()
		{
			// Capacity 30 is the buffer size passed to Ver for the version text.
			StringBuilder sb_version = new StringBuilder(30);

			if (Ver(sb_version) == 0)
			{
				return sb_version.ToString();
			}

			// Any nonzero status yields null rather than partial text, so callers must handle
			// null.
			return null;
		}

		public static void Clear()
		{
		}

		/// <summary>
		/// Any trademark other than Comefri, ComefriUSA included, maps to the American database,
		/// and only Comefri maps to Europe. GetFanInfos uses the same pairing: Fans with Comefri
		/// and FansUSA with ComefriUSA.
		/// </summary>
		public static CComefriDatabase GetDatabase(CFanTrademark Trademark)
		{
			if (Trademark != CFanTrademark.Comefri)
			{
				return CComefriDatabase.America;
			}

			return CComefriDatabase.Europe;
		}

		/// <summary>
		/// Finds the series code for a model by scanning the catalogue of the current Database, so
		/// Database must be set first, and both the fan type and the name must match. Example: with
		/// Europe selected, (Plenum, "NPL250S4") returns "NPL", while (BackwardCurved, "NPL250S4")
		/// returns null because the NPL entry is Plenum. The first match in array order wins. Null
		/// comes back when nothing matches, including a name listed only in the other database.
		/// </summary>
		public static string GetSerie(CFanType FanType, string FanName)
		{
			// The ternary picks Fans for Europe and FansUSA for any other value.
			foreach (CComefriFanInfo fan_info in Database == CComefriDatabase.Europe ? Fans : FansUSA)
			{
				if (fan_info.Type == FanType)
				{
					foreach (string _Name in fan_info.Names)
					{
						// Names are matched through CUtils.InvariantCompare, unlike the sweep in
						// GetFanInfos, which compares codes with ==.
						if (CUtils.InvariantCompare(_Name, FanName))
						{
							return fan_info.Serie;
						}
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Maps a one-letter fan code from get_working_data_est to the transmission code sent to
		/// get_proposed_motor. Example: "E" returns "D" and "-" returns "T". Matching is exact and
		/// case-sensitive, so a lowercase letter, an unlisted letter or null falls through to null,
		/// and CalculateFan passes that null on as t_tiptran.
		/// </summary>
		public static string GetTransmissionType(string FanType)
		{
			switch (FanType)
			{
				case "-":
				case "A":
					return "T";
				case "D":
				case "E":
				case "I":
				case "S":
					return "D";
				case "F":
					return "I";
			}

			return null;
		}

		/// <summary>
		/// Supplies the value CalculateFan sends as t_fatinv. Zero is replaced by 5, and every
		/// other value, negatives included, passes through unchanged. CalculateFan then casts the
		/// result to int, so 7.9 becomes 7.
		/// </summary>
		public static double GetMotorPowerCorrection(double MotorPowerCorrection)
		{
			if (MotorPowerCorrection == 0)
			{
				return 5;
			}

			return MotorPowerCorrection;
		}

		/// <summary>
		/// Finds the model codes the library can actually select for each catalogued name by asking
		/// it for many duty points and collecting what comes back. This overload does not set
		/// Database, so the library must already point at the database that matches the array
		/// passed in; the parameterless overload does this before each call. Only the returned
		/// code and t_diamet are kept, and every other CFanInfo value is a fixed default.
		/// </summary>
		public static CFanInfo[] GetFanInfos(CComefriFanInfo[] Fans, CFanTrademark Trademark)
		{
			List<CFanInfo> fan_infos = new List<CFanInfo>();

			foreach (CComefriFanInfo fan_info in Fans)
			{
				foreach (String fan_name in fan_info.Names)
				{
					// Sweeps 1000 duty points per name and raises flow and pressure together: i =
					// 1 asks for vreq 100 and preq 5, and i = 1000 asks for vreq 100000 and preq
					// 5000. This makes 1000 calc_fan calls for every name in the array, which
					// dominates the run time.
					for (int i = 1; i <= 1000; i++)
					{
						CCalc_Fan_Input CalcFanInput = new CCalc_Fan_Input();
						CalcFanInput.vreq = i * 100;
						CalcFanInput.preq = i * 5;
						// Density is fixed at 1.2 for both rotq and ro20 during the sweep, so the
						// collected codes do not depend on any caller's conditions.
						CalcFanInput.rotq = 1.2;
						CalcFanInput.ro20 = 1.2;
						CalcFanInput.isfreout = 1;
						CalcFanInput.serie = fan_info.Serie;
						CalcFanInput.fancode = fan_name;

						// A zero or negative count skips the row loop, so a duty point the model
						// cannot meet adds nothing.
						int fans_count = calc_fan(ref CalcFanInput);

						for (int j = 0; j < fans_count; j++)
						{
							CGet_Working_Data_Output GetWorkingDataOutput = new CGet_Working_Data_Output();

							// A row whose read fails is skipped and does not end the sweep.
							if (get_working_data(ref GetWorkingDataOutput, j) == 0)
							{
								bool found = false;

								// Linear scan over everything collected so far in this call,
								// across all series, so a code returned by many duty points or by
								// several names is added only once. The comparison is ordinal and
								// case-sensitive, and the scan grows with the number of distinct
								// codes already found.
								foreach (CFanInfo fi in fan_infos)
								{
									if (fi.FanName == GetWorkingDataOutput.t_codven)
									{
										found = true;

										break;
									}
								}

								if (!found)
								{
									// Records the code under the catalogue entry's fan type and
									// the given trademark. The first row that produced a code
									// decides its diameter, because later duplicates are dropped.
									fan_infos.Add(new CFanInfo(Trademark, fan_info.Type, GetWorkingDataOutput.t_codven, CMotorStatus.Separate, CMotorType.AC, false, false, CFanFrameType.SingleFrame, 0, 0, 0, GetWorkingDataOutput.t_diamet, 0, 0, 0, 0, 0, 0, null));
								}
							}
						}
					}
				}
			}

			return fan_infos.ToArray();
		}

		/// <summary>
		/// Builds the combined list for both databases, Europe first and then America, each with
		/// its own catalogue and trademark. Setting Database already calls Initialize when the
		/// value changes, and the explicit Initialize after it also re-points the library when the
		/// value was already set. Database is left at America afterwards, so later calls that rely
		/// on the current database use America until it is set again.
		/// </summary>
		public static CFanInfo[] GetFanInfos()
		{
			List<CFanInfo> fan_infos = new List<CFanInfo>();

			Database = CComefriDatabase.Europe;
			Initialize();
			
			fan_infos.AddRange(GetFanInfos(Fans, CFanTrademark.Comefri));

			Database = CComefriDatabase.America;
			Initialize();

			// American results are appended after the European ones, and duplicates are only
			// removed within each call of the overload. A code found in both databases therefore
			// appears twice, once under each trademark.
			fan_infos.AddRange(GetFanInfos(FansUSA, CFanTrademark.ComefriUSA));

			return fan_infos.ToArray();
		}

		/// <summary>
		/// Rates one fan at one duty point and fills four outputs in a fixed order, each step
		/// feeding the next: calc_fan, then row 0 from get_working_data and get_working_data_est,
		/// then the proposed motor, then inverter data for plenum fans. Any failing step returns
		/// false at once. Outputs assigned before that step keep what the library wrote, and later
		/// outputs keep the caller's values. True means every step that ran returned success.
		/// </summary>
		public static bool CalculateFan(CComefriDatabase Database, CFanType FanType, string FanName, double AirFlow, double PressureDrop, double AirDensity, double Altitude, int Frequency, double MotorPowerCorrection, ref CGet_Working_Data_Output Output, ref CGet_Working_Data_Est_Output Est_Output, ref CGet_Proposed_Motor_Output MotorOutput, ref CGet_Inverter_Data_Output InverterOutput)
		{
			// The Database parameter hides the property, so the class name is needed to set the
			// shared state. This switches the library folder when the value differs from the
			// current one, and the choice persists after the method returns.
			CComefriLibrary.Database = Database;

			CCalc_Fan_Input CalcFanInput = new CCalc_Fan_Input();
			CalcFanInput.vreq = AirFlow;
			CalcFanInput.preq = PressureDrop;
			// The same AirDensity goes into both rotq and ro20, and again into the motor request
			// below.
			CalcFanInput.rotq = AirDensity;
			CalcFanInput.ro20 = AirDensity;
			CalcFanInput.total = 0;
			CalcFanInput.isfreout = 1;
			CalcFanInput.fancode = FanName;
			// The series lookup runs after Database is set, so it searches the catalogue for the
			// requested database; an unknown name or a mismatched type sends a null serie to
			// calc_fan.
			CalcFanInput.serie = GetSerie(FanType, FanName);

			int fans_count = calc_fan(ref CalcFanInput);

			// A zero or negative count means no selection. Only row 0 is used below, even when
			// more rows come back.
			if (fans_count <= 0)
			{
				return false;
			}

			// Each output is replaced with a fresh struct before its read, so values from an
			// earlier call do not carry into the new result.
			Output = new CGet_Working_Data_Output();

			// A nonzero status here ends the method before the estimate, motor and inverter steps
			// run.
			if (get_working_data(ref Output, 0) != 0)
			{
				return false;
			}

			Est_Output = new CGet_Working_Data_Est_Output();

			if (get_working_data_est(ref Est_Output, 0) != 0)
			{
				return false;
			}

			CGet_Proposed_Motor_Input GetProposedMotorInput = new CGet_Proposed_Motor_Input();
			// The t_codmar code is fixed and does not vary with any parameter.
			GetProposedMotorInput.t_codmar = "SEIPEE";
			GetProposedMotorInput.t_fancode = FanName;
			// 50 gives 400, and any other value, 60 or an unexpected 0 alike, gives 460; Frequency
			// itself goes through unchanged as t_frqmot.
			GetProposedMotorInput.t_volmot = Frequency == 50 ? 400 : 460;
			GetProposedMotorInput.t_frqmot = Frequency;
			// The operating values come from the working-data row just read, so the motor proposal
			// is based on the calculated working point.
			GetProposedMotorInput.t_nfunzi = Output.t_nfunzi;
			GetProposedMotorInput.t_kWfunz = Output.t_kWFunz;
			// Example: a MotorPowerCorrection of 0 sends 5, and 12.5 sends 12 after truncation.
			GetProposedMotorInput.t_fatinv = (int)GetMotorPowerCorrection(MotorPowerCorrection);
			// Est_Output.t_tipfan chooses the transmission code through GetTransmissionType; an
			// unmapped letter sends null.
			GetProposedMotorInput.t_tiptran = GetTransmissionType(Est_Output.t_tipfan);
			GetProposedMotorInput.rotq = AirDensity;
			GetProposedMotorInput.altitude = Altitude;

			MotorOutput = new CGet_Proposed_Motor_Output();

			// The motor step must succeed before any inverter request, because that request reads
			// from MotorOutput.
			if (get_proposed_motor(ref GetProposedMotorInput, ref MotorOutput) != 0)
			{
				return false;
			}

			// Assigned for every fan type, so callers rating a non-plenum fan get a fresh,
			// unfilled inverter struct instead of the one they passed in.
			InverterOutput = new CGet_Inverter_Data_Output();

			// Inverter data is requested only for Plenum fans; for other types the method returns
			// true once the motor step succeeds.
			if (FanType == CFanType.Plenum)
			{
				CGet_Inverter_Data_Input GetInverterDataInput = new CGet_Inverter_Data_Input();
				GetInverterDataInput.fancode = FanName;
				// The inverter request combines the values sent to the motor step (t_nfunzi,
				// t_kWfunz and t_fatinv) with t_numgir, t_frqmot and t_potenz from the motor
				// output, so it must run after get_proposed_motor.
				GetInverterDataInput.t_nfunzi = GetProposedMotorInput.t_nfunzi;
				GetInverterDataInput.t_rpmmot = MotorOutput.t_numgir;
				GetInverterDataInput.t_frqmot = MotorOutput.t_frqmot;
				GetInverterDataInput.t_kWfunz = GetProposedMotorInput.t_kWfunz;
				GetInverterDataInput.t_potenz = MotorOutput.t_potenz;
				GetInverterDataInput.t_fatinv = GetProposedMotorInput.t_fatinv;

				// A failure here returns false, but MotorOutput and the working-data outputs
				// already hold their results.
				if (get_inverter_data(ref GetInverterDataInput, ref InverterOutput) != 0)
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Draws the fan's chart at the duty point, at Rpm when it is given, through Chart, and saves
		/// it as a PNG in FileName with the software signature. The database is set as in
		/// CalculateFan.
		/// </summary>
		public static void DrawChart(CComefriDatabase Database, string FanName, double AirFlow, double Rpm, double PressureDrop, double Temperature, double AirDensity, double Altitude, string FileName, int Width, int Height)
		{
			CComefriLibrary.Database = Database;

			if (Chart == null)
			{
				Chart = new CComefriChartControl();
			}

			Chart.Width = Width;
			Chart.Height = Height;

			ComefriFanGraph._clsFanGraph Graph = (ComefriFanGraph._clsFanGraph)Chart.Chart.FanGraphObject;

			if (Graph.Draw(FanName, AirFlow, Rpm, PressureDrop, Temperature, AirDensity, Altitude))
			{
				Graph.SavePicture(FileName);
				CHVACCalculatorCommon.DrawSoftwareSignature(FileName);
			}
		}

		/// <summary>
		/// Exercises the library by hand. It rates a fixed request on NPL1400CL1, writes each
		/// returned model code to the console, and then runs the full GetFanInfos sweep and
		/// discards the result. The first part uses whichever database is current, and the sweep
		/// leaves Database at America.
		/// </summary>
		public static void Test()
		{
			CCalc_Fan_Input CalcFanInput = new CCalc_Fan_Input();
			CalcFanInput.rotq = 1.2;
			CalcFanInput.ro20 = 1.2;
			CalcFanInput.isfreout = 1;
			// A vreq of 40000 and a preq of 1000 go in with density 1.2, using the same fields the
			// sweep fills.
			CalcFanInput.vreq = 40000;
			CalcFanInput.preq = 1000;
			CalcFanInput.serie = "NPL";
			CalcFanInput.fancode = "NPL1400CL1";

			int fans_count = calc_fan(ref CalcFanInput);

			for (int j = 0; j < fans_count; j++)
			{
				CGet_Working_Data_Output GetWorkingDataOutput = new CGet_Working_Data_Output();

				// Failed row reads are skipped, so the remaining rows still print.
				if (get_working_data(ref GetWorkingDataOutput, j) != 0)
				{
					continue;
				}

				Console.WriteLine(GetWorkingDataOutput.t_codven);
			}

			// Runs both full sweeps, which means 1000 calc_fan calls per catalogued name in both
			// catalogues, far more work than the single request above.
			GetFanInfos();
		}
		
	}
}
