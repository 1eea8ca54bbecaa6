/*
 * Values for a node's RateType, from 1; the example uses FlatRate (1) and PerUnit (2).
 */
namespace Welririx.Resources.RateTable
{
	public enum RateTableRateType
	{
		FlatRate = 1,
		PerUnit,
		Percentage,
		NonMeteredGroup,
		RangeFlatRate,
		RangeQuantity
	}
}
