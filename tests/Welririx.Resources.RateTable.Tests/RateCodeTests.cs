/*
 * Adds three Sewer rate codes in one category in the order b, A, c, with mixed-case codes and
 * descriptions. It then checks a single load, searches by code and description, and collection
 * loads against them. Searches use exact values, upper-cased values and % patterns; the unique
 * prefix keeps rows from other runs out of the results.
 */
using System.Data;
using System.Linq;
using Welririx.Core;
using Xunit;
using static Welririx.Resources.RateTable.Tests.QueryTestData;

namespace Welririx.Resources.RateTable.Tests
{
	[Collection("Queries")]
	public class RateCodeTests
	{
		[Fact]
		public void RateCodesAreFoundByCodeDescriptionTypeAndCategory()
		{
			var user = User();
			RateCodeCategory category = Category(user, Unique("cat"), RateCodeType.Sewer, 1);
			string p = Unique("rc");
			RateCode b = Code(user, p + "b", RateCodeType.Sewer, category.RateCodeCategoryKey, "Bee " + p);
			RateCode a = Code(user, p + "A", RateCodeType.Sewer, category.RateCodeCategoryKey, "Ay " + p);
			RateCode c = Code(user, p + "c", RateCodeType.Sewer, category.RateCodeCategoryKey, "Cee " + p);

			RateCode found = (RateCode)ServerApplication.NewComponent<IRateCode>(user);
			Ok(found.LoadRateCode(p + "A"));
			Assert.Equal(a.RateCodeKey, found.RateCodeKey);
			Assert.Equal("Ay " + p, found.Description);
			bool hasCodes;
			Ok(found.CheckForChildren(RateCodeType.Sewer, out hasCodes));
			Assert.True(hasCodes);

			DataSet rows;
			// The whole term is upper-cased, yet it still finds the code saved as p + "A", so this
			// search does not depend on case.
			Ok(found.SearchByRateCode((p + "a").ToUpperInvariant(), out rows));
			Assert.Equal(new[] { a.RateCodeKey }, Keys(rows));
			Ok(found.SearchByRateCode(p + "%", out rows));
			Assert.Equal(new[] { b.RateCodeKey, a.RateCodeKey, c.RateCodeKey }.OrderBy(k => k), Keys(rows).OrderBy(k => k));
			Assert.All(rows.Tables[0].Rows.Cast<DataRow>(), r => Assert.Equal(category.RateCodeCategoryKey, (int)r["RATECODECATEGORYKEY"]));
			// The description is stored as "Cee " + p but searched in upper case, and it is still
			// found.
			Ok(found.SearchByDescription("CEE " + p.ToUpperInvariant(), out rows));
			Assert.Equal(new[] { c.RateCodeKey }, Keys(rows));
			// "%ee " matches "Bee" and "Cee" but not "Ay".
			Ok(found.SearchByDescription("%ee " + p, out rows));
			Assert.Equal(new[] { b.RateCodeKey, c.RateCodeKey }, Keys(rows).OrderBy(k => k));

			RateCodeCollection codes = (RateCodeCollection)ServerApplication.NewComponent<IRateCodeCollection>(user);
			// Every code matches the pattern, but the code whose key is passed (a) is left out.
			Ok(codes.LoadRateCodes(a.RateCodeKey, p + "%"));
			Assert.Equal(new[] { p + "b", p + "c" }, codes.Cast<RateCode>().Select(r => r.RateCode).OrderBy(r => r));
			Ok(codes.LoadRateCodes(RateCodeType.Sewer, category.RateCodeCategoryKey));
			// No sort is applied here: the collection itself returns A, b, c, not the order b, A,
			// c in which the codes were added.
			Assert.Equal(new[] { p + "A", p + "b", p + "c" }, codes.Cast<RateCode>().Select(r => r.RateCode));
		}

		private static int[] Keys(DataSet rows)
		{
			// Reads the RATECODEKEY column of the first table, keeping row order.
			return rows.Tables[0].Rows.Cast<DataRow>().Select(r => (int)r["RATECODEKEY"]).ToArray();
		}
	}
}
