// Stand-in for the Welririx.Core component/ORM framework (Welririx.Core.Data.TableType): declared with only the members this library calls.
namespace Welririx.Core.Data
{
	public enum TableType
	{
		Base,
		BASETABLE,
		StandardTable,
		T,
		TABLE,
		Table
	}
}
