// Stand-in for the Welririx.Core component/ORM framework (Welririx.Core.Data.CDBSchema): the tables a query may join, the
// first one being the table that the query's CommonID paths start from, and the most tables one query may join.
using System.Collections.Generic;

namespace Welririx.Core.Data
{
	public class CDBSchema
	{
		private readonly List<SchemaTable> _tables = new List<SchemaTable>();

		internal List<SchemaTable> Tables
		{
			get { return _tables; }
		}

		internal SchemaTable Root
		{
			get { return _tables.Count > 0 ? _tables[0] : null; }
		}

		/// <summary>0: no limit.</summary>
		internal int MaxTablesToJoin { get; set; }

		internal void Include(SchemaTable table)
		{
			if (!_tables.Contains(table))
				_tables.Add(table);
		}
	}
}
