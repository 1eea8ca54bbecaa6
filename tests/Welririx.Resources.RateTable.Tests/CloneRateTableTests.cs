/*
 * Checks that RateTableSetup.CloneRateTable, given a new effective date, a percent increase and a
 * number of decimals, produces a new table with raised and rounded charges, node values and step
 * rates. The copied nodes keep their branch links and sort order, and the rate cache serves the
 * copy for periods after the new date. CloneTo2025 performs the clone and loads the copy's nodes.
 * The two tests cover a simple parent and child, and a branch with several range-value children;
 * the second also runs fee calculations before the clone date and after it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Welririx.CDR.Building;
using Welririx.Core;
using Welririx.Core.AccessControl;
using Welririx.Resources.RateTable;
using Xunit;

namespace Welririx.Resources.RateTable.Tests
{
	public class CloneRateTableTests
	{
		/// <summary>Clones the table +10 %, 2 decimals, from 1 January 2025; hands back the clone and its nodes by sort order.</summary>
		private static List<IRateTableDetail> CloneTo2025(IAccessUser user, IRateCode code, RateTableSetup table, out IRateTableSetup clone)
		{
			table.NewEffectiveDate = new DateTime(2025, 1, 1);
			table.PercentIncrease = 10;
			table.NumberOfDecimals = 2;
			Result result = table.CloneRateTable("OTHER");
			Assert.True(result.IsSuccess, result.Description);

			// Single fails the test unless exactly one table is effective in February 2025, so the
			// original must no longer be served for that period.
			clone = new RateCache().GetRateTable(code).GetEffectiveObjects(user, new DateTime(2025, 2, 1), new DateTime(2025, 2, 28)).Single();
			IRateTableDetailCollection nodes = ServerApplication.NewComponent<IRateTableDetailCollection>(user);
			// Setting the table key on the collection loads that table's nodes; ordering by
			// SortOrder puts each parent before its child.
			nodes.RateTableSetup = clone.RateTableSetupKey;
			return nodes.Cast<IRateTableDetail>().OrderBy(n => n.SortOrder).ToList();
		}

		[Fact]
		public void CloneRaisesChargesAndRatesUnderTheNewEffectiveDate()
		{
			IAccessUser user = TestData.NewUser();
			IRateCode code = TestData.AddRateCode(user, RateCodeType.BUILDINGPERMITS);
			RateTableSetup table = TestData.AddTable(user, code, new DateTime(2024, 1, 1), 100m, 500m);
			RateTableDetail other = TestData.AddNode(user, table, null, "OTHER", "BuildingApplication.Valuation", RateTableRateType.FlatRate, 40, table.EffectiveDate);
			RateTableDetail tiers = TestData.AddNode(user, table, other, "OTHER", "BuildingApplication.SquareFootage", RateTableRateType.NonMeteredGroup, 0.333, table.EffectiveDate);

			IRateTableSetup clone;
			List<IRateTableDetail> copied = CloneTo2025(user, code, table, out clone);
			Assert.NotEqual(table.RateTableSetupKey, clone.RateTableSetupKey);
			Assert.Equal(new DateTime(2025, 1, 1), clone.EffectiveDate);
			// Both bounds are raised 10 %: 100 becomes 110 and 500 becomes 550.
			Assert.Equal(110m, clone.MinimumCharge);
			Assert.Equal(550m, clone.MaximumCharge);
			Assert.Equal(2, copied.Count);
			Assert.Equal(44m, copied[0].Value);
			// 0.333 × 1.10 = 0.3663, rounded to two decimals gives 0.37.
			Assert.Equal(0.37, copied[1].RateForStep1);
			// The copied child's branch points at the copied parent, not at the original node.
			Assert.Equal(copied[0].RateTableDetailKey, copied[1].Branch.RateTableDetailKey);
			Assert.Equal(new[] { 1, 2 }, copied.Select(n => n.SortOrder));
		}

		[Fact]
		public void CloneCopiesEachRangeValueNodeOfABranch()
		{
			IAccessUser user = TestData.NewUser();
			IRateCode code = TestData.AddRateCode(user, RateCodeType.BUILDINGPERMITS);
			RateTableSetup table = TestData.AddTable(user, code, new DateTime(2024, 1, 1));
			// Each node gets the BuildingApplication moniker, and only nodes under a branch are
			// marked as range values, with RateStep1 as their lower bound.
			Func<IRateTableDetail, string, string, RateTableRateType, double, double, RateTableDetail> node = (branch, name, property, type, rate, from) =>
			{
				RateTableDetail added = TestData.AddNode(user, table, branch, name, "BuildingApplication." + property, type, rate, table.EffectiveDate);
				added.Moniker = "Welririx.CDR.Building.BuildingApplication";
				added.RangeValue = branch != null;
				added.RateStep1 = from;
				Assert.True(added.Update().IsSuccess);
				return added;
			};
			node(null, "B", "OccupancyType", RateTableRateType.FlatRate, 200, 0);
			RateTableDetail other = node(null, "OTHER", "OccupancyType", RateTableRateType.FlatRate, 100, 0);
			node(other, "OTHER", "Valuation", RateTableRateType.FlatRate, 0, 0);
			// The two range-value children of OTHER start at 0 (flat 0) and at 10,000 (0.50 per
			// unit).
			node(other, "OTHER", "Valuation", RateTableRateType.PerUnit, 0.5, 10000);

			IRateTableSetup clone;
			List<IRateTableDetail> copied = CloneTo2025(user, code, table, out clone);
			Assert.Equal(new[] { "B", "OTHER", "OTHER", "OTHER" }, copied.Select(n => n.NodeName));
			// The flat values 200, 100 and 0 raised 10 % give 220, 110 and 0; zero stays zero.
			Assert.Equal(new[] { 220m, 110m, 0m }, copied.Take(3).Select(n => n.Value));
			// 0.50 × 1.10 = 0.55.
			Assert.Equal(0.55, copied[3].RateForStep1);
			Assert.Equal(new[] { copied[1].RateTableDetailKey, copied[1].RateTableDetailKey }, copied.Skip(2).Select(n => n.Branch.RateTableDetailKey));

			// Occupancy M valued 20,000: 100 + 20,000 x 0.50 before the clone, 110 + 20,000 x 0.55 through it.
			foreach (var year in new[] { Tuple.Create(2024, 10100m), Tuple.Create(2025, 11110m) })
			{
				BuildingApplication app = new BuildingApplication(7);
				app["OccupancyType"] = "M";
				app["Valuation"] = 20000;
				// A June period picks the original table in 2024 and the clone in 2025, so the
				// same application is charged under each.
				ProcessCDR process = new ProcessCDR(user) { RateCode = code, EffectivePeriodBegin = new DateTime(year.Item1, 6, 1), EffectivePeriodEnd = new DateTime(year.Item1, 6, 30), NumberEffectiveDays = 30, NumberChargeDays = 30, FormulaComponent = app };
				Result result = process.ProcessRateTableForBatchProcess(app, new ArrayList());
				Assert.True(result.IsSuccess, result.Description);
				Assert.Equal(year.Item2, process.TotalChargeAmount);
			}
		}
	}
}
