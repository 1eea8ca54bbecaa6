// Stand-in for the Welririx.Core component/ORM framework (Welririx.Core.Data.DBParameter): a named SQL parameter (@name).
using System.Data;

namespace Welririx.Core.Data
{
	public class DBParameter
	{
		public DBParameter(string name, object value)
		{
			ParameterName = name;
			Value = value;
		}

		public DBParameter(string name, object value, DbType dbType) : this(name, value)
		{
			DbType = dbType;
		}

		public string ParameterName { get; set; }
		public object Value { get; set; }
		public DbType? DbType { get; set; }
	}
}
