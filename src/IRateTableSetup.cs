/*
 * Extends a rate table with what a calculation run sets and reads: the current process, a
 * ValueFormulaComponent and whether the minimum charge was applied. It also adds billed usage and
 * amount totals, a cumulative charge, the calculation detail parameters and collection, and the
 * calculation table.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.Resources.RateTable
{
	public interface IRateTableSetup : IRateTableSetupBase
	{
		IProcessBase CurrentProcess { get; set; }
		IComponent ValueFormulaComponent { get; set; }
		bool IsMinimumChargeApplied { get; set; }
		double TotalBilledUsage { get; }
		decimal TotalBilledAmount { get; set; }
		ArrayList CalcDetailParams { get; set; }
		ICalculationDetailCollection CalcDetailCollection { get; set; }
		ICalculationTable CalculationTable { get; set; }
		double CumulativeChargeAmount { get; set; }
		Result CalculateRateChargeAmount(IEnumerable<IRateTableSetup> rateTables);
		/// <summary>
		/// The charge amount passes by ref, so handling one node can change the caller's running
		/// amount.
		/// </summary>
		Result ProcessCurrentNode(string p_sSearchNodeName, IRateTableDetail child, IEnumerable<IRateTableDetail> p_rateDetails, ref double p_chargeAmount);
	}
}
