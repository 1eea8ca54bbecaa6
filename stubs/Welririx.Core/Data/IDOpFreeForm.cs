// Stand-in for the Welririx.Core component/ORM framework (Welririx.Core.Data.IDOpFreeForm): SQL text added to the conditions as given.
namespace Welririx.Core.Data
{
	public class IDOpFreeForm : IDOperative
	{
		public IDOpFreeForm(string sql)
		{
			Sql = sql;
		}

		public string Sql { get; private set; }
	}
}
