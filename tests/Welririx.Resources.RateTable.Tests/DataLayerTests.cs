/*
 * Exercises saving and loading of rate code categories, rate codes, tables, nodes and calculation
 * records through components from ServerApplication.NewComponent. It covers add, update, load by
 * setting a key, delete, and refusal of a row missing a required field. It also checks that an add
 * inside an outer transaction that is rolled back leaves no row. Other checks confirm that the
 * rate cache returns the tables and nodes effective for a date range, refuses ranges with no
 * table, and keeps codes apart when tables are looked up by key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Welririx.Core;
using Welririx.Core.AccessControl;
using Welririx.Core.Data;
using Welririx.Resources.RateTable;
using Xunit;

namespace Welririx.Resources.RateTable.Tests
{
	public class DataLayerTests
	{
		/// <summary>
		/// xUnit builds a new instance of the class for each test, so each test gets its own user.
		/// </summary>
		private readonly IAccessUser _user = TestData.NewUser();

		[Fact]
		public void RowsAreAddedUpdatedLoadedAndDeleted()
		{
			IRateCodeCategory category = ServerApplication.NewComponent<IRateCodeCategory>(_user);
			((RateCodeCategory)category).CategoryName = TestData.Unique("Cat");
			Assert.True(category.Add().IsSuccess);

			IRateCode code = ServerApplication.NewComponent<IRateCode>(_user);
			code.RateCode = TestData.Unique("RC");
			code.CodeType = RateCodeType.BUILDINGPERMITS;
			((RateCode)code).RateCodeCategory = category;
			Assert.True(code.Add().IsSuccess);
			((RateCode)code).Description = "Building fees";
			Assert.True(code.Update().IsSuccess);

			DateTime effective = new DateTime(2024, 1, 1);
			RateTableSetup table = TestData.AddTable(_user, code, effective, 25m);
			RateTableDetail other = TestData.AddNode(_user, table, null, "OTHER", "Occupancy", RateTableRateType.FlatRate, 10, effective);
			RateTableDetail a = TestData.AddNode(_user, table, other, "A", "Valuation", RateTableRateType.FlatRate, 20, effective);
			RateTableDetail b = TestData.AddNode(_user, table, other, "B", "Valuation", RateTableRateType.FlatRate, 30, effective);

			RateCode loadedCode = (RateCode)ServerApplication.NewComponent<IRateCode>(_user);
			// Setting the key loads the row, so Description shows the value written by Update, not
			// by Add.
			loadedCode.RateCodeKey = code.RateCodeKey;
			Assert.Equal("Building fees", loadedCode.Description);
			Assert.Equal(RateCodeType.BUILDINGPERMITS, loadedCode.CodeType);
			Assert.Equal(category.RateCodeCategoryKey, loadedCode.RateCodeCategory.RateCodeCategoryKey);

			IRateTableSetup loadedTable = ServerApplication.NewComponent<IRateTableSetup>(_user);
			loadedTable.RateTableSetupKey = table.RateTableSetupKey;
			Assert.Equal(effective, loadedTable.EffectiveDate);
			Assert.Equal(25m, loadedTable.MinimumCharge);
			Assert.Equal(code.RateCodeKey, loadedTable.RateCode.RateCodeKey);

			IRateTableDetail loadedNode = ServerApplication.NewComponent<IRateTableDetail>(_user);
			loadedNode.RateTableDetailKey = b.RateTableDetailKey;
			Assert.Equal("B", loadedNode.NodeName);
			Assert.Equal(30m, loadedNode.Value);
			Assert.Equal(other.RateTableDetailKey, loadedNode.Branch.RateTableDetailKey);
			Assert.Equal(1, ((IRateTableDetail)other).Branch.RateTableDetailKey);

			Assert.True(a.Delete().IsSuccess);
			IRateTableDetail deleted = ServerApplication.NewComponent<IRateTableDetail>(_user);
			deleted.RateTableDetailKey = a.RateTableDetailKey;
			// Loading a deleted key gives a no-data result rather than throwing.
			Assert.True(deleted.LoadByKey().IsNoDataFound);
		}

		[Fact]
		public void RequiredFieldLeftEmptyIsRefusedAndNothingWritten()
		{
			IRateCode code = ServerApplication.NewComponent<IRateCode>(_user);
			Result result = code.Add();
			Assert.True(result.HasFailed);
			Assert.Equal(9324000L, result.Code);
			Assert.Contains("RateCode is required", result.Description);
			// The key stays 0 after the refused Add, which shows that no row was written.
			Assert.Equal(0, code.RateCodeKey);
		}

		[Fact]
		public void CalculationTableIsSavedWithItsDetails()
		{
			IRateCode code = TestData.AddRateCode(_user, RateCodeType.PLANNING);
			RateTableSetup table = TestData.AddTable(_user, code, new DateTime(2024, 1, 1));
			CalculationTable calculation = (CalculationTable)ServerApplication.NewComponent<ICalculationTable>(_user);
			calculation.RateTable = table;
			calculation.MinimumCharge = 12.5m;
			foreach (decimal amount in new[] { 4m, 6m })
			{
				ICalculationDetail detail = ServerApplication.NewComponent<ICalculationDetail>(_user);
				detail.FullAmount = amount;
				// The details go into the calculation's own collection before Add, and the checks
				// below show they are saved together with it.
				calculation.CalculationDetails.Add(detail);
			}
			Result result = calculation.Add();
			Assert.True(result.IsSuccess, result.Description);

			CalculationTable loaded = (CalculationTable)ServerApplication.NewComponent<ICalculationTable>(_user);
			loaded.CalculationTableKey = calculation.CalculationTableKey;
			Assert.Equal(12.5m, loaded.MinimumCharge);
			Assert.Equal(table.RateTableSetupKey, loaded.RateTable.RateTableSetupKey);
			// The amounts are sorted before comparing, so the order in which details load does not
			// matter.
			Assert.Equal(new[] { 4m, 6m }, loaded.CalculationDetails.Cast<ICalculationDetail>().Select(d => d.FullAmount).OrderBy(x => x));
		}

		[Fact]
		public void AddInsideAnOuterTransactionThatRollsBackLeavesNoRow()
		{
			DataProvider provider = (DataProvider)_user.GetProvider();
			// The rate code is added inside the provider's transaction named "outer". Rolling it
			// back must remove the row. The check uses a new user, so it does not read through the
			// provider whose transaction was rolled back.
			provider.BeginTransaction("outer");
			IRateCode code = TestData.AddRateCode(_user, RateCodeType.LICENSE);
			provider.RollBackTransaction("outer");

			IRateCode loaded = ServerApplication.NewComponent<IRateCode>(TestData.NewUser());
			loaded.RateCodeKey = code.RateCodeKey;
			Assert.True(loaded.LoadByKey().IsNoDataFound);
		}

		[Fact]
		public void CachesReturnTheTablesAndNodesEffectiveForAPeriod()
		{
			IRateCode code = TestData.AddRateCode(_user, RateCodeType.PROJECT);
			RateTableSetup old = TestData.AddTable(_user, code, new DateTime(2023, 1, 1));
			RateTableSetup current = TestData.AddTable(_user, code, new DateTime(2024, 1, 1));
			TestData.AddNode(_user, current, null, "Base", "Valuation", RateTableRateType.FlatRate, 5, new DateTime(2024, 1, 1));

			RateTableSetupCache cache = new RateCache().GetRateTable(code);
			// March 2024 lies only under the 2024 table, so the 2023 table is left out.
			IEnumerable<IRateTableSetup> tables = cache.GetEffectiveObjects(_user, new DateTime(2024, 3, 1), new DateTime(2024, 3, 31));
			Assert.Equal(new[] { current.RateTableSetupKey }, tables.Select(t => t.RateTableSetupKey));
			// December 2023 to January 2024 spans the change of table, so both tables are
			// returned.
			Assert.Equal(2, cache.GetEffectiveObjects(_user, new DateTime(2023, 12, 1), new DateTime(2024, 1, 31)).Count());
			// A wider range that is refused is refused again, not answered from the narrower cache.
			for (int i = 0; i < 2; i++)
				Assert.Throws<ResultException>(() => cache.GetEffectiveObjects(_user, new DateTime(2022, 6, 1), new DateTime(2022, 6, 30)));
			// With no bounds: every table of the code.
			Assert.Equal(2, new RateCache().GetRateTable(code).GetEffectiveObjects(_user, null, null).Count());

			IEnumerable<IRateTableDetail> nodes;
			// The node took effect on 1 January 2024, so it is effective for March.
			Assert.True(current.GetRateTableDetails(new DateTime(2024, 3, 1), new DateTime(2024, 3, 31), out nodes).IsSuccess);
			Assert.Equal(new[] { "Base" }, nodes.Select(n => n.NodeName));

			IRateCode empty = TestData.AddRateCode(_user, RateCodeType.PROJECT);
			// A code with no tables at all throws a ResultException for a bounded range instead of
			// returning an empty list.
			ResultException refused = Assert.Throws<ResultException>(() => new RateCache().GetRateTable(empty).GetEffectiveObjects(_user, new DateTime(2024, 3, 1), new DateTime(2024, 3, 31)));
			Assert.Equal(2073998L, refused.Result.Code);

			// By key, after another code was asked for: the tables of the code asked for.
			RateCache rates = new RateCache();
			// The cache is asked first for the table-less code, so the lookup by key that follows
			// must not answer from that code's tables.
			rates.GetRateTable(empty);
			tables = rates.GetRateTable(code.RateCodeKey).GetEffectiveObjects(_user, new DateTime(2024, 3, 1), new DateTime(2024, 3, 31));
			Assert.Equal(new[] { current.RateTableSetupKey }, tables.Select(t => t.RateTableSetupKey));
		}
	}
}
