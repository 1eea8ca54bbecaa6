/*
 * Extends a rate table node with values set for one calculation run: day counts, usage figures,
 * the process unit of measure, field values and a logging component. It also adds operations to
 * charge the node, convert usage, copy the node under another table, and find or load nodes by
 * setup and branch key.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.Resources.RateTable
{
	public interface IRateTableDetail : IRateTableDetailBase
	{
		DateTime NewEffectiveDate { get; set; }
		DBParameterCollection FieldValues { get; set; }
		int NumberStandardDays { get; set; }
		int NumberRateTableTotalChargeDays { get; set; }
		int NumberRateChangeDays { get; set; }
		int NumberChargeDays { get; set; }
		int NumberStepRateDays { get; set; }
		bool IsCalculatingCycleBill { get; set; }
		double RangeBasedUnits { get; set; }
		double BenchMarkedUsage { get; set; }
		double OriginalBillableUsage { get; set; }
		string ProcessUOM { get; set; }
		IComponent LoggingComponent { get; set; }
		/// <summary>
		/// The two overloads differ only in the out calculation detail. The minimum-applied flag
		/// and the original and billed amounts pass by ref, so the caller reads them back after the
		/// call.
		/// </summary>
		Result CalculateNodeChargeAmount(IComponent p_component, int p_numberEffectiveDays, ref bool p_minimumChargeApplied, ref double p_originalAmount, ref double p_billedAmount, out ICalculationDetail p_calcDetail);
		Result CalculateNodeChargeAmount(IComponent p_component, int p_numberEffectiveDays, ref bool p_minimumChargeApplied, ref double p_originalAmount, ref double p_billedAmount);
		/// <summary>
		/// Usage passes by ref and is converted in place from the given unit of measure.
		/// </summary>
		Result ConvertToUOM(ref double p_usage, string p_usageUOM);
		Result CopyThisDetail(IRateTableSetup p_rateTable, int p_origRateTableKey, int p_branchKey, int p_origRateTableDetailKey);
		Result GetMaxSortOrderKey(int p_iRateTableSetupKey, out int p_iSortOrderKey);
		Result LoadDefaultNode(int p_iRateTableSetupKey, int p_iBranchKey, string p_sDefaultNodeName);
	}
}
