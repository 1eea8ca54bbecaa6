using System;
using System.Linq;
using Welririx.Core;
using Welririx.Core.AccessControl;
using Welririx.Core.Business;
using Xunit;

namespace Welririx.Resources.RateTable.Tests
{
	/// <summary>The query tests share rows of the same tables (maximum sort orders, counts by type): they run one at a time.</summary>
	[CollectionDefinition("Queries")]
	public class QueryCollection
	{
	}

	/// <summary>Rows added through the library for the query tests, each with a unique name.</summary>
	public static class QueryTestData
	{
		/// <summary>
		/// Every table Setup adds takes this date; the node date checks in the query tests compare
		/// against it.
		/// </summary>
		public static readonly DateTime Jan = new DateTime(2024, 1, 1);

		public static AccessUser User()
		{
			return new AccessUser("tester");
		}

		public static string Unique(string prefix)
		{
			// Ten hex characters of a new GUID go after the prefix. Rows from separate tests and
			// runs stay apart, and a LIKE on the prefix finds only this test's rows.
			return prefix + Guid.NewGuid().ToString("N").Substring(0, 10);
		}

		public static void Ok(Result result)
		{
			Assert.True(result.IsSuccess, result.ToString());
		}

		public static RateCodeCategory Category(AccessUser user, string name, RateCodeType type, int parentKey)
		{
			RateCodeCategory category = (RateCodeCategory)ServerApplication.NewComponent<IRateCodeCategory>(user);
			category.CategoryName = name;
			category.RateCodeType = type;
			// Child takes the parent's key here, so the new category files under parentKey.
			category.Child.RateCodeCategoryKey = parentKey;
			Ok(category.AddRateCodeCategoryNode());
			return category;
		}

		public static RateCode Code(AccessUser user, string code, RateCodeType type, int categoryKey, string description = null)
		{
			RateCode rateCode = (RateCode)ServerApplication.NewComponent<IRateCode>(user);
			rateCode.RateCode = code;
			rateCode.CodeType = type;
			// Without a description, the code is used as its description.
			rateCode.Description = description ?? code;
			rateCode.RateCodeCategory.RateCodeCategoryKey = categoryKey;
			Ok(rateCode.Add());
			return rateCode;
		}

		/// <summary>A rate code with one rate table from January 2024.</summary>
		public static RateTableSetup Setup(AccessUser user)
		{
			// The rate code is filed under category key 1.
			return TestData.AddTable(user, Code(user, Unique("RT"), RateCodeType.Water, 1), Jan);
		}

		/// <summary>Name:sort order of each node, in the collection's order.</summary>
		public static string[] Tree(IComponentCollection nodes)
		{
			// The entries keep the collection's order, so the assertions check the order the
			// library loads in as well as the values.
			return nodes.Cast<RateTableDetail>().Select(n => n.NodeName + ":" + n.SortOrder).ToArray();
		}

		public static int[] NodeKeys(IComponentCollection nodes)
		{
			return nodes.Cast<RateTableDetail>().Select(n => n.RateTableDetailKey).ToArray();
		}

		/// <summary>A node of the table under the given branch (1: the top), with the table's effective date.</summary>
		public static RateTableDetail Node(AccessUser user, RateTableSetup setup, int branchKey, string name, int sortOrder = 0)
		{
			// The sort order is set after NewNode so that callers can leave it at 0.
			RateTableDetail node = NewNode(user, setup, branchKey, name);
			node.SortOrder = sortOrder;
			Ok(node.Add());
			return node;
		}

		/// <summary>A node not saved yet.</summary>
		public static RateTableDetail NewNode(AccessUser user, RateTableSetup setup, int branchKey, string name)
		{
			RateTableDetail node = (RateTableDetail)ServerApplication.NewComponent<IRateTableDetail>(user);
			node.RateTableSetup = setup;
			node.Branch.RateTableDetailKey = branchKey;
			node.NodeName = name;
			node.NodeSource = "RateTableDetail";
			return node;
		}
	}
}
