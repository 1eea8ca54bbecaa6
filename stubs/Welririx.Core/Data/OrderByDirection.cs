// Stand-in for the Welririx.Core component/ORM framework (Welririx.Core.Data.OrderByDirection): declared with only the members this library calls.
namespace Welririx.Core.Data
{
	public enum OrderByDirection
	{
		Ascending,
		Descending
	}
}
