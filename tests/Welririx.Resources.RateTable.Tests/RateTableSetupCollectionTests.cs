/*
 * Adds two rate tables for one rate code, dated January 2024 and 15 March 2031, then checks how
 * the collection's effective-date checks answer depending on which table's key is passed.
 */
using System;
using Welririx.Core;
using Xunit;
using static Welririx.Resources.RateTable.Tests.QueryTestData;

namespace Welririx.Resources.RateTable.Tests
{
	[Collection("Queries")]
	public class RateTableSetupCollectionTests
	{
		[Fact]
		public void OtherTablesOfTheRateCodeDecideTheEffectiveDateChecks()
		{
			var user = User();
			RateCode code = Code(user, Unique("RT"), RateCodeType.Water, 1);
			RateTableSetup january = TestData.AddTable(user, code, Jan);
			RateTableSetup march = TestData.AddTable(user, code, new DateTime(2031, 3, 15));
			RateTableSetupCollection tables = (RateTableSetupCollection)ServerApplication.NewComponent<IRateTableSetupCollection>(user);

			bool exists;
			// For the 2035 date, passing January's key gives true and passing March's key gives
			// false.
			Ok(tables.CheckRateCodeAndEffectiveDate(january.RateTableSetupKey, code.RateCode, new DateTime(2035, 3, 15), out exists));
			Assert.True(exists);
			Ok(tables.CheckRateCodeAndEffectiveDate(march.RateTableSetupKey, code.RateCode, new DateTime(2035, 3, 15), out exists));
			Assert.False(exists);
			// This date equals March's own date. Passing January's key gives true and March's key
			// gives false, so the table with the given key is not counted against itself.
			Ok(tables.ValidateRateTableSetupEffectiveDate(january.RateTableSetupKey, code.RateCodeKey, new DateTime(2031, 3, 15), out exists));
			Assert.True(exists);
			Ok(tables.ValidateRateTableSetupEffectiveDate(march.RateTableSetupKey, code.RateCodeKey, new DateTime(2031, 3, 15), out exists));
			Assert.False(exists);
			// One day before January 2024 gives true; January 2024 itself gives false.
			Assert.True(tables.StartsAfterFirstEffective(Jan.AddDays(-1)));
			Assert.False(tables.StartsAfterFirstEffective(Jan));
		}
	}
}
