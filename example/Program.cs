// Plays the CDR building permit module that calls the rate table library: it adds a rate code, a rate table and its
// nodes through the library, then asks ProcessCDR for the fee of two applications and for a period before the table.
using System;
using System.Collections;
using Welririx.CDR.Building;
using Welririx.Core;
using Welririx.Core.AccessControl;
using Welririx.Core.Data;
using Welririx.Resources.RateTable;

public static class Program
{
	private const string Moniker = "Welririx.CDR.Building.BuildingApplication";

	public static void Main()
	{
		IAccessUser user = new AccessUser("example");
		IRateCode code = ServerApplication.NewComponent<IRateCode>(user);
		// The tick suffix gives each run its own rate code, so repeated runs never add the same
		// code twice.
		code.RateCode = "BLDG-" + DateTime.Now.Ticks;
		code.CodeType = RateCodeType.BUILDINGPERMITS;
		code.Add().Assert();

		IRateTableSetup table = ServerApplication.NewComponent<IRateTableSetup>(user);
		table.RateCode = code;
		table.EffectiveDate = new DateTime(2025, 1, 1);
		table.MinimumCharge = 75m;
		table.Add().Assert();

		// Permit fee by occupancy type: 60 for a dwelling (raised to the table minimum of 75), 300 for the other types,
		// which also pay plan review by valuation range: nothing under 10,000, from 10,000 on 2 % of the valuation.
		AddNode(user, table, null, "R-3", "OccupancyType", RateTableRateType.FlatRate, 1, n => n.Value = 60m);
		IRateTableDetail other = AddNode(user, table, null, "OTHER", "OccupancyType", RateTableRateType.FlatRate, 2, n => n.Value = 300m);
		AddNode(user, table, other, "OTHER", "Valuation", RateTableRateType.FlatRate, 3, n => n.RangeValue = true);
		// By the rule above, the office at 250,000 owes 300 plus 5,000, 5,300 in all.
		AddNode(user, table, other, "OTHER", "Valuation", RateTableRateType.PerUnit, 4, n => { n.RangeValue = true; n.NumberOfSteps = 1; n.RateStep1 = 10000; n.RateForStep1 = 0.02; });

		Calculate(user, code, "Dwelling", 8000, "R-3", 2025);
		Calculate(user, code, "Office", 250000, "B", 2025);
		// This June 2024 period comes before the table, so a refusal is expected here.
		Calculate(user, code, "Office", 250000, "B", 2024);
	}

	private static IRateTableDetail AddNode(IAccessUser user, IRateTableSetup table, IRateTableDetail branch, string name, string property, RateTableRateType type, int sortOrder, Action<IRateTableDetail> set)
	{
		IRateTableDetail node = ServerApplication.NewComponent<IRateTableDetail>(user);
		node.RateTableSetup = table;
		if (branch != null)
			node.Branch = branch;
		node.NodeName = name;
		node.NodeSource = "BuildingApplication." + property;
		node.Moniker = Moniker;
		node.RateType = type;
		node.SortOrder = sortOrder;
		// Nodes share the table's effective date, so nothing is in effect before 2025.
		node.EffectiveDate = table.EffectiveDate;
		set(node);
		node.Add().Assert();
		return node;
	}

	private static void Calculate(IAccessUser user, IRateCode code, string name, double valuation, string occupancy, int year)
	{
		BuildingApplication application = new BuildingApplication(name);
		application["Valuation"] = valuation;
		application["OccupancyType"] = occupancy;
		DateTime begin = new DateTime(year, 6, 1), end = new DateTime(year, 6, 30);
		ProcessCDR process = new ProcessCDR(user) { RateCode = code, FormulaComponent = application, EffectivePeriodBegin = begin, EffectivePeriodEnd = end, NumberEffectiveDays = 30, NumberChargeDays = 30 };
		ArrayList charged = new ArrayList();
		Console.WriteLine("{0}: valuation {1:N0}, occupancy {2}, {3:d} to {4:d}", name, valuation, occupancy, begin, end);
		// A refusal can come either as a failed Result or as a ResultException. Both print the
		// description and skip the fee.
		try
		{
			Result result = process.ProcessRateTableForBatchProcess(application, charged);
			if (!result.IsSuccess)
			{
				Console.WriteLine("  refused: " + result.Description);
				return;
			}
		}
		catch (ResultException e)
		{
			Console.WriteLine("  refused: " + e.Result.Description);
			return;
		}
		// Each charged entry is one parameter collection. Its detail key names the node, and its
		// amount is read from the same collection.
		foreach (DBParameterCollection parameters in charged)
			foreach (DBParameter field in parameters)
				if (field.ParameterName == "@RATETABLEDETAILKEY")
					Console.WriteLine("  node {0}: {1:N2}", field.Value, FullAmount(parameters));
		Console.WriteLine("  fee {0:N2}", process.TotalChargeAmount);
	}

	private static decimal FullAmount(DBParameterCollection parameters)
	{
		foreach (DBParameter field in parameters)
			if (field.ParameterName == "@FULLAMT")
				return Convert.ToDecimal(field.Value);
		// Returns zero when the collection has no @FULLAMT parameter.
		return 0m;
	}
}
