/*
 * Checks how ProcessCDR turns a building application into a fee through the rate tables of one
 * rate code. It covers choosing a node by property value with OTHER as the fallback, tiered and
 * range-value nodes, linked components, recurring nodes, the table minimum and maximum, table
 * formulas, and proration when a table or node takes effect inside the charge period. Helpers
 * build nodes bound to BuildingApplication properties, an application with one property set, and a
 * ProcessCDR whose charge days equal the inclusive length of its period. Fee runs the batch
 * calculation for one calendar month, and the last tests compare it with the collection
 * calculation.
 */
using System;
using System.Collections;
using System.Linq;
using Welririx.CDR.Building;
using Welririx.Core;
using Welririx.Core.AccessControl;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.Resources.RateTable;
using Xunit;

namespace Welririx.Resources.RateTable.Tests
{
	/// <summary>Formula event handlers named by EVENTHANDLER rows in these tests.</summary>
	public static class FeeFormulas
	{
		/// <summary>
		/// Convert.ToDecimal reads a null property value as 0, so a missing filing fee leaves the
		/// total unchanged.
		/// </summary>
		public static decimal AddFilingFee(decimal total, IComponent application)
		{
			return total + Convert.ToDecimal(application.GetProperty("FilingFee"));
		}

		public static decimal Double(decimal total, IComponent application)
		{
			// The application is ignored; the running total is doubled.
			return total * 2;
		}
	}

	public class FeeCalculationTests
	{
		private const string Moniker = "Welririx.CDR.Building.BuildingApplication";
		private static readonly DateTime Jan1 = new DateTime(2024, 1, 1);
		private readonly IAccessUser _user = TestData.NewUser();
		/// <summary>
		/// The constructor runs once per test, so each test gets a fresh rate code and its tables
		/// never mix with those of another test.
		/// </summary>
		private readonly IRateCode _code;

		public FeeCalculationTests()
		{
			_code = TestData.AddRateCode(_user, RateCodeType.BUILDINGPERMITS);
		}

		private RateTableDetail Node(IRateTableSetup table, IRateTableDetail branch, string name, string property, RateTableRateType type, double rate, string moniker = Moniker)
		{
			// A property without a dot is prefixed with "BuildingApplication.", while a dotted
			// path such as "Contractor.Licensed" is used as given.
			RateTableDetail node = TestData.AddNode(_user, table, branch, name, property.Contains(".") ? property : "BuildingApplication." + property, type, rate, table.EffectiveDate);
			node.Moniker = moniker;
			Assert.True(node.Update().IsSuccess);
			return node;
		}

		private static BuildingApplication App(string property, object value)
		{
			BuildingApplication app = new BuildingApplication(7);
			app[property] = value;
			return app;
		}

		private ProcessCDR Process(BuildingApplication app, DateTime begin, DateTime end)
		{
			// The +1 counts both ends: 1 to 31 March gives 30 + 1 = 31 days.
			int days = (end - begin).Days + 1;
			return new ProcessCDR(_user) { RateCode = _code, EffectivePeriodBegin = begin, EffectivePeriodEnd = end, NumberEffectiveDays = days, NumberChargeDays = days, FormulaComponent = app };
		}

		private decimal Fee(BuildingApplication app, out ArrayList parameters, int month = 3)
		{
			parameters = new ArrayList();
			// With the default month 3, the period is 1 March 2024 to 31 March 2024, found as 1
			// April minus one day.
			ProcessCDR process = Process(app, new DateTime(2024, month, 1), new DateTime(2024, month, 1).AddMonths(1).AddDays(-1));
			Result result = process.ProcessRateTableForBatchProcess(app, parameters);
			Assert.True(result.IsSuccess, result.Description);
			return process.TotalChargeAmount;
		}

		private static object Field(DBParameterCollection set, string name)
		{
			// First throws if the set has no parameter with that name, which fails the test.
			return set.Cast<DBParameter>().First(p => p.ParameterName == name).Value;
		}

		[Fact]
		public void FeeIsTheNodePickedByTheApplicationWithOneParameterSetPerChargedNode()
		{
			RateTableSetup table = TestData.AddTable(_user, _code, Jan1);
			RateTableDetail b = Node(table, null, "B", "OccupancyType", RateTableRateType.FlatRate, 400);
			Node(table, null, "R-3", "OccupancyType", RateTableRateType.FlatRate, 150);
			Node(table, null, "OTHER", "OccupancyType", RateTableRateType.FlatRate, 250);

			ArrayList parameters;
			Assert.Equal(400m, Fee(App("OccupancyType", "B"), out parameters));
			// One charged node yields exactly one parameter set, holding that node's key and full
			// amount.
			DBParameterCollection set = Assert.IsType<DBParameterCollection>(Assert.Single(parameters));
			Assert.Equal(b.RateTableDetailKey, Convert.ToInt32(Field(set, "@RATETABLEDETAILKEY")));
			Assert.Equal(400m, Convert.ToDecimal(Field(set, "@FULLAMT")));
			// S-1 matches no node name, so the OTHER node's 250 applies.
			Assert.Equal(250m, Fee(App("OccupancyType", "S-1"), out parameters));
		}

		[Fact]
		public void TieredNodeSpreadsTheUsageOverItsSteps()
		{
			RateTableSetup table = TestData.AddTable(_user, _code, Jan1);
			RateTableDetail tiers = Node(table, null, "OTHER", "SquareFootage", RateTableRateType.NonMeteredGroup, 1.0);
			tiers.NumberOfSteps = 3;
			tiers.RateStep2 = 100;
			tiers.RateForStep2 = 0.5;
			tiers.RateStep3 = 500;
			tiers.RateForStep3 = 0.25;
			// The steps start at 0 (rate 1.0), 100 (rate 0.5) and 500 (rate 0.25).
			Assert.True(tiers.Update().IsSuccess);

			BuildingApplication app = App("SquareFootage", 700);
			ProcessCDR process = Process(app, new DateTime(2024, 3, 1), new DateTime(2024, 3, 31));
			// Both the application's SquareFootage and RangeBasedUnits are 700 here.
			process.RangeBasedUnits = 700;
			Assert.True(process.ProcessRateTableForBatchProcess(app, new ArrayList()).IsSuccess);
			// 100 x 1.00 + 400 x 0.50 + 200 x 0.25
			Assert.Equal(350m, process.TotalChargeAmount);
		}

		[Theory]
		[InlineData("OTHER")]
		[InlineData("other")]
		public void RangeValueNodeIsChosenAmongItsOtherSiblingsByTheValue(string defaultNodeName)
		{
			RateTableSetup table = TestData.AddTable(_user, _code, Jan1);
			// Each array holds the lower bound, the flat amount and the sort order: 0 gives 100,
			// 10,000 gives 200, 50,000 gives 300.
			foreach (double[] range in new[] { new[] { 0d, 100d, 1 }, new[] { 10000d, 200d, 2 }, new[] { 50000d, 300d, 3 } })
			{
				RateTableDetail node = Node(table, null, defaultNodeName, "Valuation", RateTableRateType.FlatRate, range[1]);
				node.RangeValue = true;
				node.RateStep1 = range[0];
				node.SortOrder = (int)range[2];
				Assert.True(node.Update().IsSuccess);
			}
			ArrayList parameters;
			// 30,000 falls in the band from 10,000, giving 200, and 75,000 falls past 50,000,
			// giving 300. The theory passes for both spellings of the fallback name.
			Assert.Equal(200m, Fee(App("Valuation", 30000), out parameters));
			Assert.Equal(300m, Fee(App("Valuation", 75000), out parameters));
		}

		[Fact]
		public void NodeReadsALinkedComponent()
		{
			RateTableSetup table = TestData.AddTable(_user, _code, Jan1);
			// These nodes use the Contractor moniker, so the property is read from a component
			// rather than from the application.
			Node(table, null, "Y", "Contractor.Licensed", RateTableRateType.FlatRate, 80, "Welririx.CDR.Contractor");
			Node(table, null, "OTHER", "Contractor.Licensed", RateTableRateType.FlatRate, 120, "Welririx.CDR.Contractor");
			BuildingApplication app = App("Valuation", 1);
			Welririx.CDR.AgencyComponent contractor = new Welririx.CDR.AgencyComponent("Welririx.CDR.Contractor", 3);
			contractor["Licensed"] = "Y";
			// The value reaches the calculation only through the link: Y selects 80 over OTHER's
			// 120.
			app.Link(contractor);
			ArrayList parameters;
			Assert.Equal(80m, Fee(app, out parameters));
		}

		[Fact]
		public void RecurringNodeIsChargedForEachOfItsPeriods()
		{
			RateTableSetup table = TestData.AddTable(_user, _code, Jan1);
			// Season runs all of 2024 at 310 and again from 11 to 20 March at 620; Leap runs from
			// 29 February to 31 March.
			foreach (object[] nodeData in new[] { new object[] { "Season", 310, Jan1, new DateTime(2024, 12, 31) }, new object[] { "Season", 620, new DateTime(2024, 3, 11), new DateTime(2024, 3, 20) },
				new object[] { "Leap", 310, new DateTime(2024, 2, 29), new DateTime(2024, 3, 31) } })
			{
				RateTableDetail recurring = Node(table, null, (string)nodeData[0], "OccupancyType", RateTableRateType.FlatRate, (int)nodeData[1]);
				recurring.IsRecurring = true;
				recurring.EffectiveDate = (DateTime)nodeData[2];
				recurring.EffectiveToDate = (DateTime)nodeData[3];
				Assert.True(recurring.Update().IsSuccess);
			}
			// March at 310 a month but 11-20 March at 620: 1-11 March 110, 20-31 March 120, 11-20 March 200.
			ArrayList parameters;
			Assert.Equal(430m, Fee(App("OccupancyType", "Season"), out parameters));
			// From 29 February every year: in 2025 from 28 February, so all of March.
			BuildingApplication app = App("OccupancyType", "Leap");
			ProcessCDR process = Process(app, new DateTime(2025, 3, 1), new DateTime(2025, 3, 31));
			Result result = process.ProcessRateTableForBatchProcess(app, new ArrayList());
			Assert.True(result.IsSuccess, result.Description);
			Assert.Equal(310m, process.TotalChargeAmount);
		}

		[Fact]
		public void NodeThatFailedLeavesNothingBehindForTheNextCalculation()
		{
			RateTableSetup table = TestData.AddTable(_user, _code, Jan1);
			RateTableDetail unset = Node(table, null, "Unset", "OccupancyType", RateTableRateType.FlatRate, 100);
			unset.IsProrateBase = true;
			unset.UseForProrating = UseForProrating.CycleDays;
			// A prorate base on cycle days with zero cycle days makes this node's calculation
			// fail.
			unset.CycleDays = 0;
			Assert.True(unset.Update().IsSuccess);
			Node(table, null, "B", "OccupancyType", RateTableRateType.FlatRate, 400);

			BuildingApplication app = App("OccupancyType", "Unset");
			ProcessCDR process = Process(app, new DateTime(2024, 3, 1), new DateTime(2024, 3, 31));
			Assert.False(process.ProcessRateTableForBatchProcess(app, new ArrayList()).IsSuccess);
			// The same ProcessCDR is reused, so the 400 check shows that nothing from the failed
			// run was carried into its total.
			app["OccupancyType"] = "B";
			Result result = process.ProcessRateTableForBatchProcess(app, new ArrayList());
			Assert.True(result.IsSuccess, result.Description);
			Assert.Equal(400m, process.TotalChargeAmount);
		}

		[Fact]
		public void TableMinimumAndMaximumBoundTheFee()
		{
			RateTableSetup table = TestData.AddTable(_user, _code, Jan1, 100m, 500m);
			Node(table, null, "Small", "OccupancyType", RateTableRateType.FlatRate, 40);
			Node(table, null, "Large", "OccupancyType", RateTableRateType.FlatRate, 900);
			ArrayList parameters;
			Assert.Equal(100m, Fee(App("OccupancyType", "Small"), out parameters));
			// 40 is raised to the minimum of 100, and 900 is cut to the maximum of 500.
			Assert.Equal(500m, Fee(App("OccupancyType", "Large"), out parameters));
		}

		[Fact]
		public void TableFormulaRunsBeforeOrAfterTheMinimum()
		{
			// The handler row names FeeFormulas.AddFilingFee by class and method, and the table
			// calls it on the running total.
			Welririx.Core.EventHandler handler = (Welririx.Core.EventHandler)ServerApplication.NewComponent("Welririx.Core.EventHandler", _user);
			handler.HandlerDisplayName = "Add filing fee";
			handler.ClassName = typeof(FeeFormulas).FullName;
			handler.MethodName = "AddFilingFee";
			Assert.True(handler.Add().IsSuccess);
			RateTableSetup table = TestData.AddTable(_user, _code, Jan1, 100m);
			table.Formula = handler;
			Assert.True(table.Update().IsSuccess);
			Node(table, null, "OTHER", "OccupancyType", RateTableRateType.FlatRate, 40);

			BuildingApplication app = App("OccupancyType", "B");
			app["FilingFee"] = 25;
			ArrayList parameters;
			// before the minimum: 40 + 25 = 65, raised to the minimum 100
			Assert.Equal(100m, Fee(app, out parameters));
			// FormulaLast moves the formula after the minimum is applied.
			table.FormulaLast = true;
			Assert.True(table.Update().IsSuccess);
			// after the minimum: 100 + 25
			Assert.Equal(125m, Fee(app, out parameters));
		}

		[Fact]
		public void TableEffectiveInsideThePeriodIsProrated()
		{
			// The first table charges 310 a month from 1 January, and a second table charges 620
			// from 17 March.
			Node(TestData.AddTable(_user, _code, Jan1), null, "OTHER", "OccupancyType", RateTableRateType.FlatRate, 310);
			RateTableSetup table = TestData.AddTable(_user, _code, new DateTime(2024, 3, 17));
			Node(table, null, "OTHER", "OccupancyType", RateTableRateType.FlatRate, 620);
			ArrayList parameters;
			// 1-16 March at 310 a month: 160; 17-31 March at 620 a month: 300
			Assert.Equal(460m, Fee(App("OccupancyType", "B"), out parameters));
		}

		[Fact]
		public void PeriodWithNoEffectiveTableIsRefused()
		{
			TestData.AddTable(_user, _code, Jan1);
			BuildingApplication app = App("OccupancyType", "B");
			// June 2023 lies before the only table's start on 1 January 2024. The call throws a
			// ResultException instead of returning a failed result.
			ProcessCDR process = Process(app, new DateTime(2023, 6, 1), new DateTime(2023, 6, 30));
			ResultException refused = Assert.Throws<ResultException>(() => process.ProcessRateTableForBatchProcess(app, new ArrayList()));
			Assert.Contains("No RateTable(s) found for RateCodeKey=" + _code.RateCodeKey, refused.Result.Description);
		}

		[Fact]
		public void CollectionHoldsTheCalculationDetailsAndTableToAdd()
		{
			RateTableSetup table = TestData.AddTable(_user, _code, Jan1, 500m);
			RateTableDetail b = Node(table, null, "B", "OccupancyType", RateTableRateType.FlatRate, 400);
			BuildingApplication app = App("OccupancyType", "B");
			ProcessCDR process = Process(app, new DateTime(2024, 3, 1), new DateTime(2024, 3, 31));
			// The collection is passed as null and filled in by the call through ref.
			ICalculationDetailCollection details = null;
			Result result = process.ProcessRateTableWithCollection(app, ref details);
			Assert.True(result.IsSuccess, "calc " + result.Description);
			// The single detail is 400, but the table minimum of 500 raises the total, and the
			// calculation to add records that the minimum was used.
			Assert.Equal(500m, process.TotalChargeAmount);
			ICalculationDetail detail = (ICalculationDetail)Assert.Single(details.Cast<object>());
			Assert.Equal(400m, detail.FullAmount);
			Assert.Equal(b.RateTableDetailKey, detail.RateTableDetail.RateTableDetailKey);
			ICalculationTable calculation = details.CalculationTableToAdd;
			Assert.True(calculation.MinimumUsed, "min");

			// The details are attached to the calculation before Add so they are saved with it,
			// then read back by the calculation's key.
			foreach (ICalculationDetail d in details)
				((CalculationTable)calculation).CalculationDetails.Add(d);
			result = calculation.Add();
			Assert.True(result.IsSuccess, result.Description);
			ICalculationDetailCollection saved = ServerApplication.NewComponent<ICalculationDetailCollection>(_user);
			((ICalculationDetailCollectionBase)saved).CalculationTable = calculation.CalculationTableKey;
			Assert.Equal(400m, ((ICalculationDetail)saved[0]).FullAmount);
		}

		[Fact]
		public void CollectionTotalEqualsTheBatchTotalOverARateChange()
		{
			Node(TestData.AddTable(_user, _code, Jan1), null, "OTHER", "OccupancyType", RateTableRateType.FlatRate, 240);
			// The rate changes from 240 to 600 a month on 21 April, inside the April period.
			Node(TestData.AddTable(_user, _code, new DateTime(2024, 4, 21)), null, "OTHER", "OccupancyType", RateTableRateType.FlatRate, 600);
			BuildingApplication app = App("OccupancyType", "B");
			ProcessCDR collection = Process(app, new DateTime(2024, 4, 1), new DateTime(2024, 4, 30));
			ICalculationDetailCollection details = null;
			Result result = collection.ProcessRateTableWithCollection(app, ref details);
			Assert.True(result.IsSuccess, result.Description);
			// A CalculationDetailParameters list is passed as the parameter list so that each set
			// can be traced back to the table calculation it belongs to.
			CalculationDetailParameters sets = new CalculationDetailParameters();
			ProcessCDR batch = Process(app, new DateTime(2024, 4, 1), new DateTime(2024, 4, 30));
			result = batch.ProcessRateTableForBatchProcess(app, sets);
			Assert.True(result.IsSuccess, result.Description);
			// 1-20 April at 240 a month: 160; 21-30 April at 600 a month: 200
			Assert.Equal(360m, batch.TotalChargeAmount);
			Assert.Equal(360m, collection.TotalChargeAmount);
			// Each table's details are kept, each parameter set tied to its own table's calculation.
			Assert.Equal(2, details.Count);
			// Two distinct non-null calculations across the sets means one calculation for each
			// table used.
			Assert.Equal(2, sets.Cast<DBParameterCollection>().Select(sets.GetAssociatedTableCalculation).Where(c => c != null).Distinct().Count());
		}
	}
}
