/*
 * Checks that a calculation detail is found through the node it belongs to. A saved detail reports
 * that its node has calculation details and loads under that node's key. A node whose only detail
 * is unsaved reports none, and loading it gives an empty collection with a no-data result.
 */
using System.Linq;
using Welririx.Core;
using Xunit;
using static Welririx.Resources.RateTable.Tests.QueryTestData;

namespace Welririx.Resources.RateTable.Tests
{
	[Collection("Queries")]
	public class CalculationRecordTests
	{
		[Fact]
		public void CalculationDetailsAreFoundByTheirNode()
		{
			var user = User();
			RateTableSetup setup = Setup(user);
			RateTableDetail charged = Node(user, setup, 1, "Charged"), idle = Node(user, setup, 1, "Idle");
			CalculationDetail detail = (CalculationDetail)ServerApplication.NewComponent<ICalculationDetail>(user);
			detail.RateTableDetail = charged;
			Ok(detail.Add());
			CalculationDetail unsaved = (CalculationDetail)ServerApplication.NewComponent<ICalculationDetail>(user);
			unsaved.RateTableDetail = idle;

			bool has;
			Ok(detail.CheckForCalculationDetailChildren(out has));
			Assert.True(has);
			Ok(unsaved.CheckForCalculationDetailChildren(out has));
			Assert.False(has);

			CalculationDetailCollection details = (CalculationDetailCollection)ServerApplication.NewComponent<ICalculationDetailCollection>(user);
			Ok(details.LoadRateTableDetailCalculationDetails(charged.RateTableDetailKey));
			Assert.Equal(detail.CalculationDetailKey, details.Cast<CalculationDetail>().Single().CalculationDetailKey);
			// No data comes back as a result value rather than an exception, and the reused
			// collection is left empty.
			Assert.True(details.LoadRateTableDetailCalculationDetails(idle.RateTableDetailKey).IsNoDataFound);
			Assert.Equal(0, details.Count);
		}
	}
}
