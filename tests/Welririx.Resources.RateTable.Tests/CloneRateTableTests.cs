using System;
using System.Collections.Generic;
using System.Linq;
using Welririx.Core;
using Welririx.Core.AccessControl;
using Welririx.Resources.RateTable;
using Xunit;

namespace Welririx.Resources.RateTable.Tests
{
	public class CloneRateTableTests
	{
		[Fact]
		public void CloneRaisesChargesAndRatesUnderTheNewEffectiveDate()
		{
			IAccessUser user = TestData.NewUser();
			IRateCode code = TestData.AddRateCode(user, RateCodeType.BUILDINGPERMITS);
			RateTableSetup table = TestData.AddTable(user, code, new DateTime(2024, 1, 1), 100m, 500m);
			RateTableDetail other = TestData.AddNode(user, table, null, "OTHER", "BuildingApplication.Valuation", RateTableRateType.FlatRate, 40, table.EffectiveDate);
			RateTableDetail tiers = TestData.AddNode(user, table, other, "OTHER", "BuildingApplication.SquareFootage", RateTableRateType.NonMeteredGroup, 0.333, table.EffectiveDate);

			table.NewEffectiveDate = new DateTime(2025, 1, 1);
			table.PercentIncrease = 10;
			table.NumberOfDecimals = 2;
			Result result = table.CloneRateTable("OTHER");
			Assert.True(result.IsSuccess, result.Description);

			IRateTableSetup clone = new RateCache().GetRateTable(code).GetEffectiveObjects(user, new DateTime(2025, 2, 1), new DateTime(2025, 2, 28)).Single();
			Assert.NotEqual(table.RateTableSetupKey, clone.RateTableSetupKey);
			Assert.Equal(new DateTime(2025, 1, 1), clone.EffectiveDate);
			Assert.Equal(110m, clone.MinimumCharge);
			Assert.Equal(550m, clone.MaximumCharge);

			IRateTableDetailCollection nodes = ServerApplication.NewComponent<IRateTableDetailCollection>(user);
			nodes.RateTableSetup = clone.RateTableSetupKey;
			List<IRateTableDetail> copied = nodes.Cast<IRateTableDetail>().OrderBy(n => n.SortOrder).ToList();
			Assert.Equal(2, copied.Count);
			Assert.Equal(44m, copied[0].Value);
			Assert.Equal(0.37, copied[1].RateForStep1);
			Assert.Equal(copied[0].RateTableDetailKey, copied[1].Branch.RateTableDetailKey);
			Assert.Equal(new[] { 1, 2 }, copied.Select(n => n.SortOrder));
		}
	}
}
