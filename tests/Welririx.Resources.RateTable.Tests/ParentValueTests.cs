/*
 * Checks that one RateTableSetup keeps a running total across CalculateTotalAmount calls, and that
 * each call folds the node amount into that total by the given parent value.
 */
using Welririx.Resources.RateTable;
using Xunit;

namespace Welririx.Resources.RateTable.Tests
{
	public class ParentValueTests
	{
		[Fact]
		public void EachParentValueCombinesTheNodeAmountWithTheRunningTotal()
		{
			RateTableSetup table = new RateTableSetup();
			Assert.Equal(100d, table.CalculateTotalAmount(100, RateDetailParentValue.Replace));
			Assert.Equal(80d, table.CalculateTotalAmount(20, RateDetailParentValue.Subtraction));
			Assert.Equal(240d, table.CalculateTotalAmount(3, RateDetailParentValue.Multiplication));
			Assert.Equal(60d, table.CalculateTotalAmount(4, RateDetailParentValue.Division));
			// Dividing by zero gives a total of zero rather than failing. The next Replace starts
			// over from 10, so PrecentOfTotal 25 gives 2.5 and Addition 5 gives 7.5.
			Assert.Equal(0d, table.CalculateTotalAmount(0, RateDetailParentValue.Division));
			Assert.Equal(10d, table.CalculateTotalAmount(10, RateDetailParentValue.Replace));
			Assert.Equal(2.5d, table.CalculateTotalAmount(25, RateDetailParentValue.PrecentOfTotal));
			Assert.Equal(7.5d, table.CalculateTotalAmount(5, RateDetailParentValue.Addition));
		}
	}
}
