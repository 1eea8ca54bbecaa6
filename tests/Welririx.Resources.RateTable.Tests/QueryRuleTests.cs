/*
 * Checks query rules of the data layer through the library's own searches. EqualsOrIs is compared
 * with Equal on a null column. A category search links the category table to itself as its parent.
 * A parent is checked for child categories and rate codes. Category names are sorted without
 * regard to case. Each test builds categories under the top key 1 with unique name prefixes, so
 * rows from other runs do not match its searches.
 */
using System.Data;
using System.Linq;
using Welririx.Core;
using Welririx.Core.Data;
using Xunit;
using static Welririx.Resources.RateTable.Tests.QueryTestData;

namespace Welririx.Resources.RateTable.Tests
{
	[Collection("Queries")]
	public class QueryRuleTests
	{
		[Fact]
		public void EqualsOrIsMatchesNullWherePlainEqualityDoesNot()
		{
			var user = User();
			CDBSchema schema = null;
			DataSource source = new DataSource();
			// The schema must be generated and the data source initialised with it before
			// SelectCount can run.
			Ok(new SchemaLoader(user.GetProvider()).GenerateSchemaByCommonID("Resources.RateTable", "RateTableDetail", ref schema));
			Ok(source.Init(schema, user.GetProvider()));
			int count;
			foreach (ComparisonOperator op in new[] { ComparisonOperator.EqualsOrIs, ComparisonOperator.Equal })
			{
				DBOperativeCollection select = new DBOperativeCollection(), where = new DBOperativeCollection();
				select.Add(new IDOperativeByCommonID("Resources.RateTable", "RateTableDetail.RateTableDetailKey"));
				where.Add(new IDOperativeByCommonID("Resources.RateTable", "RateTableDetail.RateTableDetailKey", ComparisonOperator.Equal, 1));
				where.Add(new IDOperativeByCommonID("Resources.RateTable", "RateTableDetail.NodeName", op, null));
				Ok(source.SelectCount(select, where, out count));
				Assert.Equal(op == ComparisonOperator.EqualsOrIs ? 1 : 0, count);
			}
		}

		[Fact]
		public void LinkToTheSameTableIsASecondCopyOfIt()
		{
			var user = User();
			string p = Unique("sj");
			// Key 1 is used as the parent of top-level categories, so top, middle and leaf form a
			// three-level chain.
			RateCodeCategory top = Category(user, p + "T", RateCodeType.PROJECT, 1);
			RateCodeCategory middle = Category(user, p + "M", RateCodeType.PROJECT, top.RateCodeCategoryKey);
			RateCodeCategory leaf = Category(user, p + "L", RateCodeType.PROJECT, middle.RateCodeCategoryKey);

			DataSet rows;
			Ok(leaf.SearchByCategory(p + "L", out rows));
			DataRow row = rows.Tables[0].Rows.Cast<DataRow>().Single();
			// The search row holds the leaf's own key and, under the Child prefix, its parent's
			// key (middle). This shows the second copy of the table supplies the parent row.
			Assert.Equal(new[] { leaf.RateCodeCategoryKey, middle.RateCodeCategoryKey }, new[] { (int)row["RATECODECATEGORYKEY"], (int)row["Child.RateCodeCategoryKey"] });
			RateCodeCategoryCollection found = (RateCodeCategoryCollection)ServerApplication.NewComponent<IRateCodeCategoryCollection>(user);
			Ok(found.LoadRateCodeCategories(RateCodeType.PROJECT, top.RateCodeCategoryKey));
			// Only middle is returned under top; leaf, two levels down, is not.
			Assert.Equal(middle.RateCodeCategoryKey, found.Cast<RateCodeCategory>().Single().RateCodeCategoryKey);
		}

		[Fact]
		public void NestedOrGroupCountsRateCodesOfChildCategories()
		{
			var user = User();
			string p = Unique("or");
			RateCodeCategory parent = Category(user, p + "P", RateCodeType.PROJECT, 1);
			RateCodeCategory child = Category(user, p + "C", RateCodeType.PROJECT, parent.RateCodeCategoryKey);
			RateCodeCategory sibling = Category(user, p + "S", RateCodeType.PROJECT, 1);
			// The only rate code sits in child, which is itself a child category of parent.
			// sibling has neither a child category nor a rate code, so it reports false.
			Code(user, Unique("RC"), RateCodeType.PROJECT, child.RateCodeCategoryKey);

			bool has;
			Ok(parent.CheckForChildren(out has));
			Assert.True(has);
			Ok(sibling.CheckForChildren(out has));
			Assert.False(has);
		}

		[Fact]
		public void CaseInsensitiveSortIgnoresCase()
		{
			var user = User();
			string p = Unique("ci");
			RateCodeCategory parent = Category(user, p, RateCodeType.PROJECT, 1);
			// Names are added out of order and in mixed case. Ordinal order would put "C" (67)
			// before "a" (97), so the expected a, b, C shows that case is ignored.
			foreach (string name in new[] { "b", "C", "a" })
				Category(user, p + name, RateCodeType.PROJECT, parent.RateCodeCategoryKey);

			RateCodeCategoryCollection found = (RateCodeCategoryCollection)ServerApplication.NewComponent<IRateCodeCategoryCollection>(user);
			Ok(found.LoadRateCodeCategories(RateCodeType.PROJECT, parent.RateCodeCategoryKey));
			Assert.Equal(new[] { p + "a", p + "b", p + "C" }, found.Cast<RateCodeCategory>().Select(c => c.CategoryName));
		}
	}
}
