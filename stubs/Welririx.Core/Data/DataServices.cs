// Stand-in for the Welririx.Core component/ORM framework (Welririx.Core.Data.DataServices): runs SQL on a provider.
// Rows are read in full before they are handed on, so that the caller may send other statements while it reads them.
using System;
using System.Data;

namespace Welririx.Core.Data
{
	public static class DataServices
	{
		public static Result ExecSQL(IDataProvider provider, string sql, DBParameterCollection parameters, out IDataReader reader)
		{
			DataSet dataSet = new DataSet();
			Result result = ExecSQL(provider, sql, parameters, ref dataSet);
			reader = result.IsSuccess ? dataSet.Tables[0].CreateDataReader() : null;
			return result;
		}

		public static Result ExecSQL(IDataProvider provider, string sql, DBParameterCollection parameters, ref DataSet dataSet)
		{
			try
			{
				using (var command = ((DataProvider)provider).CreateCommand(sql, parameters))
				using (var reader = command.ExecuteReader())
				{
					if (dataSet == null)
						dataSet = new DataSet();
					DataTable table = new DataTable("Table" + (dataSet.Tables.Count == 0 ? "" : dataSet.Tables.Count.ToString()));
					for (int i = 0; i < reader.FieldCount; i++)
					{
						string name = reader.GetName(i);
						table.Columns.Add(table.Columns.Contains(name) ? name + i : name, reader.GetFieldType(i));
					}
					object[] values = new object[reader.FieldCount];
					while (reader.Read())
					{
						reader.GetValues(values);
						table.Rows.Add(values);
					}
					dataSet.Tables.Add(table);
				}
				return Result.Success;
			}
			catch (Exception e)
			{
				return new Result(2073997L, ResultSeverity.Error, "SQL failed: " + e.Message, e);
			}
		}

		public static Result ExecNonQuery(IDataProvider provider, string sql, DBParameterCollection parameters, out int rows)
		{
			rows = 0;
			try
			{
				using (var command = ((DataProvider)provider).CreateCommand(sql, parameters))
					rows = command.ExecuteNonQuery();
				return Result.Success;
			}
			catch (Exception e)
			{
				return new Result(2073997L, ResultSeverity.Error, "SQL failed: " + e.Message, e);
			}
		}
	}
}
