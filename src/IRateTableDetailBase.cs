/*
 * Declares a rate table node. It belongs to an IRateTableSetup and can sit under another node as
 * its Branch. It carries a name, a source, a moniker, a rate type, a sort order, a value and ten
 * numbered step thresholds with their rates.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.Resources.RateTable
{
	public interface IRateTableDetailBase : IComponent
	{
		/// <summary>
		/// The example leaves Branch unset for top-level nodes and sets it to the OTHER node for
		/// both plan review nodes.
		/// </summary>
		IRateTableDetail Branch { get; set; }
		int CycleDays { get; set; }
		DateTime EffectiveDate { get; set; }
		DateTime EffectiveToDate { get; set; }
		int FinalCycleDays { get; set; }
		bool IsProrateBase { get; set; }
		bool IsProrateSteps { get; set; }
		bool IsRecurring { get; set; }
		string Moniker { get; set; }
		string NodeName { get; set; }
		/// <summary>
		/// The example writes it as the component name, a dot and a property, such as
		/// BuildingApplication.Valuation.
		/// </summary>
		string NodeSource { get; set; }
		int NumberOfSteps { get; set; }
		RateDetailParentValue ParentValue { get; set; }
		bool RangeValue { get; set; }
		double RateForStep1 { get; set; }
		double RateForStep2 { get; set; }
		double RateForStep3 { get; set; }
		double RateForStep4 { get; set; }
		double RateForStep5 { get; set; }
		double RateForStep6 { get; set; }
		double RateForStep7 { get; set; }
		double RateForStep8 { get; set; }
		double RateForStep9 { get; set; }
		double RateForStep10 { get; set; }
		/// <summary>
		/// The example's per-unit plan review node sets NumberOfSteps 1, RateStep1 10000 and
		/// RateForStep1 0.02, with RangeValue true.
		/// </summary>
		double RateStep1 { get; set; }
		double RateStep2 { get; set; }
		double RateStep3 { get; set; }
		double RateStep4 { get; set; }
		double RateStep5 { get; set; }
		double RateStep6 { get; set; }
		double RateStep7 { get; set; }
		double RateStep8 { get; set; }
		double RateStep9 { get; set; }
		double RateStep10 { get; set; }
		int RateTableDetailKey { get; set; }
		IRateTableSetup RateTableSetup { get; set; }
		RateTableRateType RateType { get; set; }
		int SortOrder { get; set; }
		UseForProrating UseForProrating { get; set; }
		decimal Value { get; set; }
	}
}
