/*
 * A node collection that loads a setup's parent or child nodes by branch and sorts nodes from a
 * given starting sort order. Its indexer returns items typed as IRateTableDetail.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.Resources.RateTable
{
	public interface IRateTableDetailCollection : IRateTableDetailCollectionBase
	{
		DateTime CloneRateTableEffective { get; set; }
		Result LoadChildRateTableDetails(int p_rateTableSetupKey, int p_branchKey, string p_defaultNodeName);
		Result LoadParentRateTableDetails(int p_rateTableSetupKey, int p_branchKey);
		Result SortRateTableDetailNodes(int p_iRateTableSetupKey, int p_iBranchKey, int p_iStartSortOrder, string p_sDefaultNodeName);
		/// <summary>
		/// The cast to IComponentCollection reaches the base indexer; written as this[index], this
		/// indexer would call itself without end.
		/// </summary>
		new IRateTableDetail this[int index] { get { return (IRateTableDetail)((IComponentCollection)this)[index]; } }
	}
}
