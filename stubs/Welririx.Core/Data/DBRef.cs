// Stand-in for the Welririx.Core component/ORM framework (Welririx.Core.Data.DBRef): a table column reference.
namespace Welririx.Core.Data
{
	public class DBRef
	{
		public DBRef(string table, string column)
		{
			Table = table;
			Column = column;
		}

		public string Table { get; private set; }
		public string Column { get; private set; }
	}
}
