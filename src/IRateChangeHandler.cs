/*
 * Declares hooks over a rate calculation. Two filters receive table and node sequences by ref, so
 * they can replace them outright. One setter takes the current branch and all effective details,
 * and Result-returning checks run before and after a node's charge.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.Resources.RateTable
{
	public interface IRateChangeHandler
	{
		void FilterRateTables(ref IEnumerable<IRateTableSetup> effectiveTables);
		void FilterBranchDetails(ref IEnumerable<IRateTableDetail> branchDetails);
		void SetRateTableDetails(IEnumerable<IRateTableDetail> currentBranchDetails, IEnumerable<IRateTableDetail> allEffectiveDetails);
		Result BeforeChargeCalculation(IRateTableDetail currentDetail);
		Result AfterChargeCalculation(IRateTableDetail currentDetail);
	}
}
