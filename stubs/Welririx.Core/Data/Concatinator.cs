// Stand-in for the Welririx.Core component/ORM framework (Welririx.Core.Data.Concatinator): declared with only the members this library calls.
namespace Welririx.Core.Data
{
	public enum Concatinator
	{
		None,
		And,
		Or
	}
}
