/*
 * Tests how ProcessUtility turns rate tables into utility charges for a Billing account service,
 * using the helpers of UtilityTestData. Each test builds a rate code and a table of nodes, where
 * each node carries a match value and a source path. It then builds an AccountService, wraps both
 * in a ProcessUtility with consumption and meter sizes, runs it and compares the charge with a
 * total traced node by node. The meter-size test changes a shared setting for each processing mode
 * and puts it back in a finally block.
 */
using System;
using System.Linq;
using Welririx.Billing;
using Welririx.Core;
using Welririx.Core.AccessControl;
using Welririx.Resources.RateTable;
using Xunit;
using static Welririx.Resources.RateTable.Tests.UtilityTestData;

namespace Welririx.Resources.RateTable.Tests
{
	/// <summary>Utility charges (ProcessUtility) for a Billing account service.</summary>
	public class UtilityTests
	{
		/// <summary>
		/// xUnit creates a new instance of the test class for every test, so each test gets its own
		/// user from TestData.NewUser.
		/// </summary>
		private readonly IAccessUser _user = TestData.NewUser();

		[Fact]
		public void MeteredWaterServiceIsChargedForItsMeterSizeAndConsumption()
		{
			RateTableDetail consumption;
			// The out parameter returns the consumption node, so the test can later check which
			// node the calculation context ended on.
			IRateCode code = MeterTable(_user, out consumption);
			AccountService service = Service();
			// 150 is the consumption and 0.75 the only meter size, matching the worked charge
			// below.
			ProcessUtility process = Process(_user, code, service, 150, 0.75);

			// Starts as null and is passed by ref, so the test relies on
			// ProcessRateTableWithCollection to fill it; the asserts below enumerate it.
			ICalculationDetailCollection details = null;
			Result result = process.ProcessRateTableWithCollection(service, ref details);

			// Meter size 0.75: 10, and its 150 units all at the rate of the step from 100 units: 150 x 2 = 300.
			Assert.True(result.IsSuccess, result.Description);
			Assert.Equal(310m, process.TotalChargeAmount);
			// The order is checked too: the meter-size amount comes before the consumption amount.
			Assert.Equal(new[] { 10m, 300m }, details.Cast<ICalculationDetail>().Select(d => d.FullAmount));
			Assert.NotNull(details.CalculationTableToAdd);
			// The context is set before each node: the last one is the consumption node, after the 10 of its parent.
			Assert.Equal(consumption.RateTableDetailKey, service.CalculationContext.RateDetailInProcess.RateTableDetailKey);
			// The context's amounts are 10, not the process total of 310, because the 300 of the
			// consumption node is not yet in them.
			Assert.Equal(10d, service.CalculationContext.LastNodeAmount);
			Assert.Equal(10d, service.CalculationContext.TotalChargeAmount);
		}

		[Fact]
		public void NodeSourcesAreReadFromTheAccountAndTheService()
		{
			IRateCode code = TestData.AddRateCode(_user, RateCodeType.ONEOFFCHARGE);
			RateTableSetup table = TestData.AddTable(_user, code, Effective);
			// A null parent makes a top-level node, and SEWER and WATER are its children. The
			// expected 30 means only WATER matches the service made by Service(), and COMMERCIAL
			// is skipped because the account type is RESIDENTIAL.
			RateTableDetail residential = Node(_user, table, null, "RESIDENTIAL", "Account.AccountType", RateTableRateType.FlatRate, 25m);
			Node(_user, table, residential, "SEWER", "AccountService.ServiceCode", RateTableRateType.FlatRate, 7m);
			Node(_user, table, residential, "WATER", "AccountService.ServiceCode", RateTableRateType.FlatRate, 5m);
			Node(_user, table, null, "COMMERCIAL", "Account.AccountType", RateTableRateType.FlatRate, 50m);
			AccountService service = Service();
			((Account)service.Account)["AccountType"] = "RESIDENTIAL";

			// RESIDENTIAL 25 + WATER 5.
			Assert.Equal(30m, Charge(Process(_user, code, service, 0)));
		}

		[Fact]
		public void QuantitiesGarbageAndTradeWasteAreChargedPerEntry()
		{
			IRateCode code = FieldsTable();
			AccountService service = Service();
			// A quantity field counts once for its own quantity and once more for each of its
			// items, each at its own node's per-unit rate.
			AccountQuantityField rooms = new AccountQuantityField("Rooms", 3);
			rooms.AccountQuantityItems.Add(new AccountQuantityItem("Single", 2));
			rooms.AccountQuantityItems.Add(new AccountQuantityItem("Double", 1));
			service.AccountQuantityFields.Add(rooms);
			service.AccountQuantityFields.Add(new AccountQuantityField("Beds", 4));
			AccountGarbageField general = new AccountGarbageField("General", 2);
			general.AccountGarbageItems.Add(new AccountGarbageItem(240, 1));
			general.AccountGarbageItems.Add(new AccountGarbageItem(120, 2));
			service.AccountGarbageFields.Add(general);
			ProcessUtility process = Process(_user, code, service, 0);
			// Trade-waste quantities are given as text per waste code; they match the Grease and
			// Oil nodes through the long AccountService source path in FieldsTable.
			process.WasteTypes.Add("Grease", "1.5");
			process.WasteTypes.Add("Oil", "0.5");

			// Rooms 3 x 5 + Single 2 x 2 + Double 1 x 3 + Beds 4 x 1 + General 2 x 4 + 240 1 x 6 + 120 2 x 3.5
			// + Grease 1.5 x 10 + Oil 0.5 x 20 = 15 + 4 + 3 + 4 + 8 + 6 + 7 + 15 + 10.
			Assert.Equal(72m, Charge(process));
		}

		[Fact]
		public void GroupOfSpecialSiblingsKeepsItsSumWhenAnotherNodeFollowsIt()
		{
			IRateCode meterCode = TestData.AddRateCode(_user, RateCodeType.Water);
			RateTableSetup meterTable = TestData.AddTable(_user, meterCode, Effective);
			// Both size nodes match, because Process is given sizes 0.75 and 2. Their 52 must
			// survive the WATER node that follows them, for the asserted 57.
			Node(_user, meterTable, null, "0.75", "WaterMeter.Size", RateTableRateType.FlatRate, 12m);
			Node(_user, meterTable, null, "2", "WaterMeter.Size", RateTableRateType.FlatRate, 40m);
			Node(_user, meterTable, null, "WATER", "AccountService.ServiceCode", RateTableRateType.FlatRate, 5m);

			IRateCode fieldCode = TestData.AddRateCode(_user, RateCodeType.SERVICEBASED);
			RateTableSetup fieldTable = TestData.AddTable(_user, fieldCode, Effective);
			RateTableDetail units = Node(_user, fieldTable, null, "Units", "QuantityField.Title", RateTableRateType.PerUnit, 0m, 0, 10);
			Node(_user, fieldTable, units, "Studio", "QuantityItem.Capacity", RateTableRateType.PerUnit, 0m, 0, 2);
			Node(_user, fieldTable, units, "Family", "QuantityItem.Capacity", RateTableRateType.PerUnit, 0m, 0, 3);
			RateTableDetail recycling = Node(_user, fieldTable, null, "Recycling", "GarbageField.Title", RateTableRateType.PerUnit, 0m, 0, 4);
			Node(_user, fieldTable, recycling, "80", "GarbageItem.Capacity", RateTableRateType.PerUnit, 0m, 0, 1);
			Node(_user, fieldTable, recycling, "240", "GarbageItem.Capacity", RateTableRateType.PerUnit, 0m, 0, 5);
			// This service carries field data only; the meter check above uses a fresh Service()
			// and takes its sizes from the Process arguments.
			AccountService service = Service();
			AccountQuantityField unitField = new AccountQuantityField("Units", 3);
			unitField.AccountQuantityItems.Add(new AccountQuantityItem("Studio", 2));
			unitField.AccountQuantityItems.Add(new AccountQuantityItem("Family", 1));
			service.AccountQuantityFields.Add(unitField);
			AccountGarbageField bins = new AccountGarbageField("Recycling", 2);
			bins.AccountGarbageItems.Add(new AccountGarbageItem(80, 2));
			bins.AccountGarbageItems.Add(new AccountGarbageItem(240, 1));
			service.AccountGarbageFields.Add(bins);

			// Sizes 0.75 and 2: 12 + 40, then WATER 5.
			Assert.Equal(57m, Charge(Process(_user, meterCode, Service(), 0, 0.75, 2)));
			// Units 3 x 10 + Studio 2 x 2 + Family 1 x 3, then Recycling 2 x 4 + 80 2 x 1 + 240 1 x 5.
			Assert.Equal(52m, Charge(Process(_user, fieldCode, service, 0)));
		}

		[Fact]
		public void ZeroQuantityIsRefused()
		{
			IRateCode code = FieldsTable();
			AccountService zeroField = Service();
			// Each of the three services carries exactly one zero quantity, so each refusal
			// message names the check that caught it. In zeroItem the field quantity of 3 passes,
			// and only the item fails.
			zeroField.AccountQuantityFields.Add(new AccountQuantityField("Rooms", 0));
			AccountService zeroItem = Service();
			AccountQuantityField rooms = new AccountQuantityField("Rooms", 3);
			rooms.AccountQuantityItems.Add(new AccountQuantityItem("Single", 0));
			zeroItem.AccountQuantityFields.Add(rooms);
			AccountService zeroGarbage = Service();
			zeroGarbage.AccountGarbageFields.Add(new AccountGarbageField("General", 0));

			Assert.Contains("Quantity required to be greater than 0 in ProcessQuantityField().", Run(Process(_user, code, zeroField, 0)).Description);
			Assert.Contains("Quantity required to be greater than 0 in ProcessQuantityItem().", Run(Process(_user, code, zeroItem, 0)).Description);
			Assert.Contains("Quantity required to be greater than 0 in ProcessGarbageField().", Run(Process(_user, code, zeroGarbage, 0)).Description);
		}

		[Fact]
		public void ServiceStartedInThePeriodIsProratedOnTheNodeUsageDays()
		{
			IRateCode code = TestData.AddRateCode(_user, RateCodeType.SERVICEBASED);
			RateTableSetup table = TestData.AddTable(_user, code, Effective);
			// Seasonal (recurring) charge of 40 from 1 January to 20 March.
			RateTableDetail season = Build(_user, table, null, "WATER", "AccountService.ServiceCode", RateTableRateType.FlatRate, 40m);
			season.IsRecurring = true;
			season.EffectiveToDate = new DateTime(2024, 3, 20);
			Save(season);
			AccountService started = Service();
			started.StartDateTime = new DateTime(2024, 3, 11);
			ProcessUtility process = Process(_user, code, started, 0);
			// The 20 service days are the divisor of the proration, while the served days counted
			// from StartDateTime give the 10 on top.
			process.NumberServiceDays = 20;

			// Served 11 to 20 March, both counted: 10 of the 20 service days: 40 x 10 / 20.
			Assert.Equal(20m, Charge(process));
		}

		[Fact]
		public void FinalAccountIsProratedOnTheFinalCycleDays()
		{
			IRateCode code = TestData.AddRateCode(_user, RateCodeType.SERVICEBASED);
			RateTableSetup table = TestData.AddTable(_user, code, Effective);
			// A service charge of 90 prorated on 30 cycle days, or on 45 for a final bill.
			RateTableDetail charge = Build(_user, table, null, "OTHER", "AccountService.ServiceCode", RateTableRateType.FlatRate, 90m);
			// As a prorate base with UseForProrating set to CycleDays, the charge is divided by
			// CycleDays, or by FinalCycleDays when the account status is Final.
			charge.IsProrateBase = true;
			charge.UseForProrating = UseForProrating.CycleDays;
			charge.CycleDays = 30;
			charge.FinalCycleDays = 45;
			Save(charge);
			ProcessUtility active = Process(_user, code, Service(), 0);
			active.NumberServiceDays = 15;
			// The only difference from active is the Final status given to Service, so the gap
			// between 45 and 30 comes from FinalCycleDays alone.
			ProcessUtility final = Process(_user, code, Service(AccountStatus.Final), 0);
			final.NumberServiceDays = 15;

			// 15 service days: 90 x 15 / 30 on the cycle days, 90 x 15 / 45 on the final cycle days.
			Assert.Equal(45m, Charge(active));
			Assert.Equal(30m, Charge(final));
		}

		/// <summary>
		/// Builds the table shared by the quantity tests and returns only its rate code; each test
		/// adds its own fields. The last number of each Node call is the per-unit rate used in the
		/// worked totals: Rooms 5, Single 2, Double 3, Beds 1, General 4, capacity 240 6, capacity
		/// 120 3.5, Grease 10, Oil 20.
		/// </summary>
		private IRateCode FieldsTable()
		{
			IRateCode code = TestData.AddRateCode(_user, RateCodeType.SERVICEBASED);
			RateTableSetup table = TestData.AddTable(_user, code, Effective);
			RateTableDetail rooms = Node(_user, table, null, "Rooms", "QuantityField.Title", RateTableRateType.PerUnit, 0m, 0, 5);
			Node(_user, table, rooms, "Single", "QuantityItem.Capacity", RateTableRateType.PerUnit, 0m, 0, 2);
			Node(_user, table, rooms, "Double", "QuantityItem.Capacity", RateTableRateType.PerUnit, 0m, 0, 3);
			Node(_user, table, null, "Beds", "QuantityField.Title", RateTableRateType.PerUnit, 0m, 0, 1);
			RateTableDetail general = Node(_user, table, null, "General", "GarbageField.Title", RateTableRateType.PerUnit, 0m, 0, 4);
			Node(_user, table, general, "240", "GarbageItem.Capacity", RateTableRateType.PerUnit, 0m, 0, 6);
			Node(_user, table, general, "120", "GarbageItem.Capacity", RateTableRateType.PerUnit, 0m, 0, 3.5);
			const string waste = "AccountService.AccountTWFields.TradeWasteFieldKey.TradeWasteType.Code";
			Node(_user, table, null, "Grease", waste, RateTableRateType.PerUnit, 0m, 0, 10);
			Node(_user, table, null, "Oil", waste, RateTableRateType.PerUnit, 0m, 0, 20);
			return code;
		}
	}

	/// <summary>Several meter sizes under each MeterSizeProcessingMode of the settings.</summary>
	[Collection("RateTable settings")]
	public class UtilityMeterSizeTests
	{
		/// <summary>
		/// The class sits in the "RateTable settings" collection, so xUnit runs it one at a time
		/// with the other classes of that collection, since it changes the meter-size mode they
		/// share.
		/// </summary>
		private readonly IAccessUser _user = TestData.NewUser();

		[Fact]
		public void SeveralMeterSizesFollowTheProcessingMode()
		{
			RateTableDetail consumption;
			IRateCode code = MeterTable(_user, out consumption);
			AccountService service = Service();
			// Meter 7 has size 0.75 and meter 8 size 1. The move-in reading of 500 is left out and
			// the 50 percent halves 240. So the 220 passed to Process equals 40 + 60 + 120.
			Reading(service, 7, 0.75, 40);
			Reading(service, 7, 0.75, 60);
			Reading(service, 7, 0.75, 500, moveIn: true);
			Reading(service, 8, 1, 240, percentage: 50);
			AccountService subtractive = Service();
			Reading(subtractive, 7, 0.75, 40);
			// A meter marked subtractive with "Y" makes the service fail under SplitByService.
			Reading(subtractive, 8, 1, 30, subtractive: "Y");
			// The service's 220 units: meter 7 (0.75) 40 + 60 (its move-in reading left out), meter 8 (1) 50% of 240.
			// Size 0.75: 10 + 220 x 2 = 450; size 1: 15 + 220 x 4 = 895.
			var expected = new[]
			{
				Tuple.Create("SumAllMeterSizes", 1345m),
				Tuple.Create("AverageAllMeterSizes", 672.5m),
				Tuple.Create("UseLargestMeterSize", 895m),
				Tuple.Create("UseSmallestMeterSize", 450m),
				// Each meter's own units: 10 + 100 x 2 = 210, and 15 + 120 x 4 = 495.
				Tuple.Create("SplitByService", 705m),
			};
			// The finally block resets the mode with MeterSizeMode(null) even when an assert
			// fails, so later tests in the collection do not inherit a mode.
			try
			{
				foreach (var mode in expected)
				{
					MeterSizeMode(mode.Item1);
					// The same service and consumption are charged under each mode in turn, so
					// only the mode changes the result. For example, the average is (450 + 895) /
					// 2 = 672.5.
					Assert.Equal(mode.Item2, Charge(Process(_user, code, service, 220, 0.75, 1)));
				}
				// This runs after the loop, while the mode is still SplitByService, the one mode
				// that refuses a subtractive meter.
				Result refused = Run(Process(_user, code, subtractive, 10, 0.75, 1));
				Assert.True(refused.HasFailed);
				Assert.Contains("cannot split consumption per meter size for services containing a subtractive meter", refused.Description);
			}
			finally
			{
				MeterSizeMode(null);
			}
		}
	}
}
