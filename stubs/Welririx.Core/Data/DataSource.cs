// Stand-in for the Welririx.Core component/ORM framework (Welririx.Core.Data.DataSource).
using System;
using System.Data;
using Welririx.Core.Data.Paging;

namespace Welririx.Core.Data
{
	public class DataSource
	{
		public int MaxRecords { get; set; }

		public static DataSource ForTable(SchemaTable table, IDataProvider provider)
		{
			throw new NotSupportedException("Queries by CommonID: operatives, SchemaLoader and DataSource");
		}

		public Result Init(CDBSchema schema, IDataProvider provider)
		{
			throw new NotSupportedException("Queries by CommonID: operatives, SchemaLoader and DataSource");
		}

		public Result SelectCount(DBOperativeCollection select, DBOperativeCollection where, out int count)
		{
			throw new NotSupportedException("Queries by CommonID: operatives, SchemaLoader and DataSource");
		}

		public Result SelectMax(DBOperativeCollection select, DBOperativeCollection where, out object max)
		{
			throw new NotSupportedException("Queries by CommonID: operatives, SchemaLoader and DataSource");
		}

		public Result Select(DBOperativeCollection select, DBOperativeCollection where, DBOperativeCollection sort, out DataSet data)
		{
			throw new NotSupportedException("Queries by CommonID: operatives, SchemaLoader and DataSource");
		}

		public Result Select_AsSingleTable(DBOperativeCollection select, DBOperativeCollection where, DBOperativeCollection sort, out DataSet data)
		{
			throw new NotSupportedException("Queries by CommonID: operatives, SchemaLoader and DataSource");
		}

		public Result Select_AsSingleTable(DBOperativeCollection select, DBOperativeCollection where, ref DataSetPager pager)
		{
			throw new NotSupportedException("Queries by CommonID: operatives, SchemaLoader and DataSource");
		}
	}
}
