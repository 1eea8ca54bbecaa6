/*
 * Values for a node's ParentValue, numbered 1 to 6 in declared order.
 */
namespace Welririx.Resources.RateTable
{
	public enum RateDetailParentValue
	{
		Addition = 1,
		Subtraction,
		Multiplication,
		Division,
		PrecentOfTotal,
		Replace
	}
}
