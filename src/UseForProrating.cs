/*
 * Prorating choices numbered from 1, so NONE is 1 and no member has the value 0.
 */
namespace Welririx.Resources.RateTable
{
	public enum UseForProrating
	{
		NONE = 1,
		UsageDays,
		CycleDays
	}
}
