/*
 * Declares what a rate calculation process exposes while a table is charged. It carries the
 * effective period with its day counts, usage figures and unit of measure, and a replaceable
 * IRateChangeHandler. It also offers services to check exclusion lists, load a component by
 * moniker, set the calculation context and run an Action under an effective date.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.Resources.RateTable
{
	public interface IProcessBase
	{
		double BenchMarkedUsage { get; set; }
		DateTime EffectivePeriodBegin { get; set; }
		DateTime EffectivePeriodEnd { get; set; }
		/// <summary>
		/// Read-only, unlike every other property here, so callers can test it but not set it.
		/// </summary>
		bool IsFinalCalculation { get; }
		int NumberChargeDays { get; set; }
		/// <summary>
		/// The example sets both this and NumberChargeDays to 30 for a 30-day period.
		/// </summary>
		int NumberEffectiveDays { get; set; }
		int NumberStepRateDays { get; set; }
		double RangeBasedUnits { get; set; }
		IRateChangeHandler RateChangeHandler { get; set; }
		string UnitOfMeasure { get; set; }
		bool CheckIsInExclusionList(string p_nodeSource);
		DateTime? GetMostRecentNodeDate();
		/// <summary>
		/// Returns its two dates through out parameters instead of a return value.
		/// </summary>
		void GetRateUsageComparisonDays(out DateTime startDate, out DateTime endDate);
		Result RequestLoadedComponent(string moniker, out IComponent component);
		void RunInEffectiveDateContext(DateTime? lastEffectiveDate, Action action);
		Result SetCalculationContext(IRateTableDetail detail, double lastNodeAmount, double totalChargeAmount);
		/// <summary>
		/// The charge amount passes by ref, so validation can change the caller's amount as well as
		/// return a Result.
		/// </summary>
		Result ValidateExclusionList(IRateTableSetup rateTableSetup, string p_nodeSource, IRateTableDetail p_child, IEnumerable<IRateTableDetail> p_rateDetails, ref double p_chargeAmount);
	}
}
