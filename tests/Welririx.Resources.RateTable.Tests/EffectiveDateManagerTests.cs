/*
 * Checks the EffectiveDateManager helpers. GetMinEffectiveDate and GetMaxEffectiveDate keep the
 * outer of a current bound and a candidate, report through changed whether the bound moved, and
 * drop milliseconds. The offset helpers combine two dates with a TimeSpan.
 */
using System;
using Welririx.Resources.RateTable;
using Xunit;

namespace Welririx.Resources.RateTable.Tests
{
	public class EffectiveDateManagerTests
	{
		[Fact]
		public void MinAndMaxDatesWidenOnlyOutwardAndDropMilliseconds()
		{
			bool changed;
			DateTime may = new DateTime(2024, 5, 1), june = new DateTime(2024, 6, 1, 8, 0, 0, 250);

			Assert.Equal(may, EffectiveDateManager.GetMinEffectiveDate(june, may, out changed));
			Assert.True(changed);
			Assert.Equal(new DateTime(2024, 6, 1, 8, 0, 0), EffectiveDateManager.GetMinEffectiveDate(null, june, out changed));
			Assert.Equal(new DateTime(2024, 6, 1, 8, 0, 0), EffectiveDateManager.GetMaxEffectiveDate(june, may, out changed));
			Assert.False(changed);
			// A null candidate makes the max null, while a null current bound for the min gave
			// back the candidate.
			Assert.Null(EffectiveDateManager.GetMaxEffectiveDate(june, null, out changed));

			TimeSpan week = TimeSpan.FromDays(7);
			// In these three calls the offset is added only when the second date is the one
			// chosen: may first returns may as is, may second returns may minus a week.
			Assert.Equal(may, EffectiveDateManager.GetMinDateWithOffset(may, june, week));
			Assert.Equal(may.AddDays(-7), EffectiveDateManager.GetMinDateWithOffset(june, may, -week));
			Assert.Equal(june.AddDays(7), EffectiveDateManager.GetMaxDateWithOffset(may, june, week));
		}
	}
}
