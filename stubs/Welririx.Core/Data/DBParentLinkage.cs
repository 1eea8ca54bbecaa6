// Stand-in for the Welririx.Core component/ORM framework (Welririx.Core.Data.DBParentLinkage): the column linking a row to its parent table.
namespace Welririx.Core.Data
{
	public class DBParentLinkage
	{
		public DBParentLinkage(string column, string parentColumn, string parentTable)
		{
			Column = column;
			ParentColumn = parentColumn;
			ParentTable = parentTable;
		}

		public string Column { get; private set; }
		public string ParentColumn { get; private set; }
		public string ParentTable { get; private set; }
	}
}
