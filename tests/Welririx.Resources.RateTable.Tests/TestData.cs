/*
 * Adds users, rate codes, rate tables and nodes through the library and asserts that each save
 * succeeds. Names get a unique suffix so that repeated runs do not collide. Node sort orders come
 * from one static counter shared by every caller.
 */
using System;
using Welririx.Core;
using Welririx.Core.AccessControl;
using Welririx.Resources.RateTable;
using Xunit;

namespace Welririx.Resources.RateTable.Tests
{
	/// <summary>Rows added through the library for the tests; names carry a unique suffix, nodes their sort order in the order added.</summary>
	public static class TestData
	{
		/// <summary>
		/// The counter is never reset, so sort orders keep rising across all tests in the process.
		/// Each node added with AddNode gets the next value.
		/// </summary>
		private static int _sortOrder;

		public static IAccessUser NewUser()
		{
			return new AccessUser("tester");
		}

		public static string Unique(string name)
		{
			// Uses the first 8 hex digits of a new Guid as the suffix.
			return name + Guid.NewGuid().ToString("N").Substring(0, 8);
		}

		public static IRateCode AddRateCode(IAccessUser user, RateCodeType type)
		{
			IRateCode code = ServerApplication.NewComponent<IRateCode>(user);
			code.RateCode = Unique("RC");
			code.CodeType = type;
			// The assertion gives no description, so a failure shows only that Add was not
			// successful.
			Assert.True(code.Add().IsSuccess);
			return code;
		}

		/// <summary>
		/// Minimum and maximum charge default to zero.
		/// </summary>
		public static RateTableSetup AddTable(IAccessUser user, IRateCode code, DateTime effective, decimal minimum = 0m, decimal maximum = 0m)
		{
			RateTableSetup table = (RateTableSetup)ServerApplication.NewComponent<IRateTableSetup>(user);
			table.RateCode = code;
			table.EffectiveDate = effective;
			table.MinimumCharge = minimum;
			table.MaximumCharge = maximum;
			Result result = table.Add();
			Assert.True(result.IsSuccess, result.Description);
			return table;
		}

		public static RateTableDetail AddNode(IAccessUser user, IRateTableSetup table, IRateTableDetail branch, string name, string source, RateTableRateType type, double rate, DateTime effective)
		{
			RateTableDetail node = (RateTableDetail)ServerApplication.NewComponent<IRateTableDetail>(user);
			node.RateTableSetup = table;
			// When branch is null, the node keeps whatever branch the new component starts with.
			if (branch != null)
				node.Branch = branch;
			node.NodeName = name;
			node.NodeSource = source;
			node.SortOrder = ++_sortOrder;
			node.RateType = type;
			// A flat rate is stored as the node's decimal Value; every other rate type puts the
			// rate in RateForStep1.
			if (type == RateTableRateType.FlatRate)
				node.Value = (decimal)rate;
			else
				node.RateForStep1 = rate;
			node.EffectiveDate = effective;
			// The current and new effective dates are set to the same value before Add.
			node.NewEffectiveDate = effective;
			Result result = node.Add();
			Assert.True(result.IsSuccess, result.Description);
			return node;
		}
	}
}
