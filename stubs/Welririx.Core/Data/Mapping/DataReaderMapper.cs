// Stand-in for the Welririx.Core component/ORM framework (Welririx.Core.Data.Mapping.DataReaderMapper): fills a component from the reader's current row.
using System;
using System.Data;
using Welririx.Core.Business;

namespace Welririx.Core.Data.Mapping
{
	public static class DataReaderMapper
	{
		public static Result MapCurrentReaderPositionToComponent(IDataReader reader, IComponent component, MappingScope scope)
		{
			DataTable table = new DataTable();
			for (int i = 0; i < reader.FieldCount; i++)
				table.Columns.Add(reader.GetName(i), reader.GetFieldType(i));
			object[] values = new object[reader.FieldCount];
			reader.GetValues(values);
			table.Rows.Add(values);
			((Component)component).LoadFromRow(table.Rows[0]);
			return Result.Success;
		}
	}
}
