// Stand-in for the Welririx.Core component/ORM framework (Welririx.Core.Data.IDOpNestCollection): a bracketed group of conditions.
namespace Welririx.Core.Data
{
	public class IDOpNestCollection : IDOperative
	{
		public IDOpNestCollection(DBOperativeCollection nested, Concatinator inner, Concatinator outer)
		{
			Nested = nested;
			Inner = inner;
			Outer = outer;
		}

		public DBOperativeCollection Nested { get; private set; }
		public Concatinator Inner { get; private set; }
		public Concatinator Outer { get; private set; }
	}
}
