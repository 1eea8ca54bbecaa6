using System;
using System.Collections;
using System.IO;
using System.Text.RegularExpressions;
using Welririx.Billing;
using Welririx.Core;
using Welririx.Core.AccessControl;
using Welririx.Resources.RateTable;
using Xunit;

namespace Welririx.Resources.RateTable.Tests
{
	/// <summary>Rate tables of the utility tests, and the Billing objects a caller hands to ProcessUtility.</summary>
	public static class UtilityTestData
	{
		public static readonly DateTime Effective = new DateTime(2024, 1, 1);
		public static readonly DateTime From = new DateTime(2024, 3, 1);
		public static readonly DateTime To = new DateTime(2024, 3, 30);
		/// <summary>
		/// This counter is separate from TestData's, and it too only rises.
		/// </summary>
		private static int _sortOrder;

		/// <summary>Adds a node through the library; steps are pairs (usage from, rate), a flat rate is the value.</summary>
		public static RateTableDetail Node(IAccessUser user, IRateTableSetup table, IRateTableDetail branch, string name, string source, RateTableRateType type, decimal value, params double[] steps)
		{
			return Save(Build(user, table, branch, name, source, type, value, steps));
		}

		/// <summary>A node as Node adds it, not yet saved.</summary>
		public static RateTableDetail Build(IAccessUser user, IRateTableSetup table, IRateTableDetail branch, string name, string source, RateTableRateType type, decimal value, params double[] steps)
		{
			RateTableDetail node = (RateTableDetail)ServerApplication.NewComponent<IRateTableDetail>(user);
			node.RateTableSetup = table;
			if (branch != null)
				node.Branch = branch;
			node.NodeName = name;
			node.NodeSource = source;
			// "AccountService." does not start with "Account.", so only Account.* sources read the
			// Account. All others, such as WaterMeter.Size or QuantityField.Title, read the
			// service.
			node.Moniker = source.StartsWith("Account.") ? "Welririx.Billing.Account" : "Welririx.Billing.AccountService";
			node.RateType = type;
			node.Value = value;
			// A node always has at least one step, even with no step pairs. An odd last value is
			// ignored.
			node.NumberOfSteps = Math.Max(1, steps.Length / 2);
			node.SortOrder = ++_sortOrder;
			for (int i = 0; i < steps.Length / 2; i++)
			{
				// The steps map to RateStepN and RateForStepN. A step number with no such property
				// makes GetProperty return null, and then SetValue throws.
				typeof(RateTableDetail).GetProperty("RateStep" + (i + 1)).SetValue(node, steps[2 * i]);
				typeof(RateTableDetail).GetProperty("RateForStep" + (i + 1)).SetValue(node, steps[2 * i + 1]);
			}
			node.EffectiveDate = Effective;
			node.NewEffectiveDate = Effective;
			return node;
		}

		public static RateTableDetail Save(RateTableDetail node)
		{
			Result result = node.Add();
			Assert.True(result.IsSuccess, result.Description);
			return node;
		}

		/// <summary>A water table: meter size 0.75 (10 + consumption at 1.5, from 100 units at 2 each) and size 1 (15 + 3, from 100 units 4 each).</summary>
		public static IRateCode MeterTable(IAccessUser user, out RateTableDetail smallConsumption)
		{
			IRateCode code = TestData.AddRateCode(user, RateCodeType.Water);
			RateTableSetup table = TestData.AddTable(user, code, Effective);
			RateTableDetail small = Node(user, table, null, "0.75", "WaterMeter.Size", RateTableRateType.FlatRate, 10m);
			// Steps (0, 1.5) and (100, 2): usage from 0 at 1.5, and from 100 at 2.
			smallConsumption = Node(user, table, small, "OTHER", "AccountService.ServiceCode", RateTableRateType.PerUnit, 0m, 0, 1.5, 100, 2);
			RateTableDetail large = Node(user, table, null, "1", "WaterMeter.Size", RateTableRateType.FlatRate, 15m);
			Node(user, table, large, "OTHER", "AccountService.ServiceCode", RateTableRateType.PerUnit, 0m, 0, 3, 100, 4);
			return code;
		}

		public static AccountService Service(AccountStatus status = AccountStatus.Active)
		{
			// Every call makes a new account with a unique number, on service code WATER.
			return new AccountService(new Account(1, TestData.Unique("AC"), status), "WATER", 2);
		}

		/// <summary>A meter reading of the service: meter (component) key, meter size, billed usage, its share in percent, subtractive, move-in reading.</summary>
		public static void Reading(AccountService service, int meter, double size, double usage, double percentage = 0, string subtractive = "N", bool moveIn = false)
		{
			// Keys start at 10 and rise with the row count. A move-in reading repeats its own key
			// in the fourth column; other readings put 1 there.
			int key = service.ConsumptionData.Rows.Count + 10;
			service.ConsumptionData.Rows.Add(meter, size, key, moveIn ? key : 1, usage, percentage, subtractive);
		}

		/// <summary>The process as Billing sets it up for one service over the period From..To (30 days).</summary>
		public static ProcessUtility Process(IAccessUser user, IRateCode code, AccountService service, double units, params double[] meterSizes)
		{
			ProcessUtility process = new ProcessUtility(user);
			process.RateCode = code;
			process.Account = service.Account;
			process.AccountService = service;
			process.FormulaComponent = service;
			process.BillingPeriodFrom = From;
			process.BillingPeriodTo = To;
			// From 1 to 30 March is 30 days with both ends counted.
			process.BillingPeriodDays = 30;
			process.NumberServiceDays = 30;
			process.DaysBetweenReads = 30;
			process.RangeBasedUnits = units;
			// The meter sizes keep the order given.
			process.MeterSizes = new ArrayList(meterSizes);
			return process;
		}

		/// <summary>Runs the batch calculation; returns its result, the total in the process.</summary>
		public static Result Run(ProcessUtility process)
		{
			// The batch call is given an empty list.
			return process.ProcessRateTableForBatchProcess(process.AccountService, new ArrayList());
		}

		public static decimal Charge(ProcessUtility process)
		{
			Result result = Run(process);
			Assert.True(result.IsSuccess, result.Description);
			return process.TotalChargeAmount;
		}

		/// <summary>Points WELRIRIX_CONFIG at a copy of the settings with another MeterSizeProcessingMode (null: back to the defaults).</summary>
		public static void MeterSizeMode(string mode)
		{
			if (mode == null)
			{
				Environment.SetEnvironmentVariable("WELRIRIX_CONFIG", null);
				return;
			}
			// Each mode has its own folder under the temp path. It is reused and overwritten on
			// every call.
			string folder = Path.Combine(Path.GetTempPath(), "ratetable-" + mode);
			Directory.CreateDirectory(folder);
			foreach (string file in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "config")))
			{
				// Any value of the attribute is replaced. A file without the attribute is copied
				// unchanged.
				string text = Regex.Replace(File.ReadAllText(file), "MeterSizeProcessingMode=\"\\w*\"", "MeterSizeProcessingMode=\"" + mode + "\"");
				File.WriteAllText(Path.Combine(folder, Path.GetFileName(file)), text);
			}
			// The variable is set for the whole process. Every test reads the copied settings
			// until it is reset with null.
			Environment.SetEnvironmentVariable("WELRIRIX_CONFIG", folder);
		}
	}

	/// <summary>
	/// No other test runs while WELRIRIX_CONFIG points at a copy with another mode.
	/// </summary>
	[CollectionDefinition("RateTable settings", DisableParallelization = true)]
	public class SettingsCollection
	{
	}
}
