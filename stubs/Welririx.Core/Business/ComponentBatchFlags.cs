// Stand-in for the Welririx.Core component/ORM framework (Welririx.Core.Business.ComponentBatchFlags): declared with only the members this library calls.
namespace Welririx.Core.Business
{
	public enum ComponentBatchFlags
	{
		LogicalClone,
		SkipEvents
	}
}
