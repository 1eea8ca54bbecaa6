/*
 * Builds a parent category with two children of one type, then checks the numbering, child checks,
 * name searches and collection loads against those three rows. Keys are compared as sorted sets,
 * so the order the library returns does not matter.
 */
using System.Data;
using System.Linq;
using Welririx.Core;
using Xunit;
using static Welririx.Resources.RateTable.Tests.QueryTestData;

namespace Welririx.Resources.RateTable.Tests
{
	[Collection("Queries")]
	public class RateCodeCategoryTests
	{
		[Fact]
		public void CategoriesAreNumberedWithinTheirTypeAndFoundByNameTypeAndParent()
		{
			var user = User();
			RateCodeType type = RateCodeType.PLANNING;
			string p = Unique("cg");
			RateCodeCategory parent = Category(user, p + "P", type, 1);
			RateCodeCategory one = Category(user, p + "1", type, parent.RateCodeCategoryKey);
			RateCodeCategory two = Category(user, p + "2", type, parent.RateCodeCategoryKey);
			// Children are numbered on from the parent's sort order: a parent at 7 gives its
			// children 8 and 9, in the order they were added.
			Assert.Equal(new[] { parent.SortOrder + 1, parent.SortOrder + 2 }, new[] { one.SortOrder, two.SortOrder });

			bool has;
			// Before any rate code exists, the overload taking a type reports true while the plain
			// overload reports false. Adding a rate code to the category turns the plain one true.
			Ok(one.CheckForChildren(type, out has));
			Assert.True(has);
			Ok(one.CheckForChildren(out has));
			Assert.False(has);
			Code(user, Unique("RC"), type, one.RateCodeCategoryKey);
			Ok(one.CheckForChildren(out has));
			Assert.True(has);

			DataSet rows;
			Ok(one.SearchByCategory(p, out rows));
			Assert.Equal(Keys(parent, one, two), rows.Tables[0].Rows.Cast<DataRow>().Select(r => (int)r["RATECODECATEGORYKEY"]).OrderBy(k => k));
			// Drops the "cg" prefix and puts a leading % wildcard in its place, so the pattern
			// matches the middle of the name and ends in "2". Only two matches.
			Ok(one.SearchByCategory("%" + p.Substring(2) + "2", out rows));
			Assert.Equal(two.RateCodeCategoryKey, (int)rows.Tables[0].Rows.Cast<DataRow>().Single()["RATECODECATEGORYKEY"]);

			RateCodeCategoryCollection found = (RateCodeCategoryCollection)ServerApplication.NewComponent<IRateCodeCategoryCollection>(user);
			Ok(found.LoadByName(p + "2"));
			Assert.Equal(Keys(two), Keys(found));
			Ok(found.LoadRateCodeCategories(type, parent.RateCodeCategoryKey));
			Assert.Equal(Keys(one, two), Keys(found));
			Ok(found.LoadRateCodeCategories(type));
			Assert.Subset(Keys(found).ToHashSet(), Keys(parent, one, two).ToHashSet());
			Assert.All(found.Cast<RateCodeCategory>(), c => Assert.Equal(type, c.RateCodeType));
			// The pattern matches all three categories, but the category whose key is passed (one)
			// is left out, leaving parent and two.
			Ok(found.LoadCategories(one.RateCodeCategoryKey, p + "%"));
			Assert.Equal(Keys(parent, two), Keys(found));
		}

		private static int[] Keys(params RateCodeCategory[] categories)
		{
			// Sorting the keys makes each comparison independent of the order the rows come back
			// in.
			return categories.Select(c => c.RateCodeCategoryKey).OrderBy(k => k).ToArray();
		}

		private static int[] Keys(RateCodeCategoryCollection categories)
		{
			return Keys(categories.Cast<RateCodeCategory>().ToArray());
		}
	}
}
