// Stand-in for the Welririx.Core component/ORM framework (Welririx.Core.Data.DataSource): runs a query given by operatives
// (columns to fetch, conditions, sort) as one SQL statement on the schema it was initialised with (see CommonIDQuery).
using System;
using System.Data;
using Welririx.Core.Data.Paging;

namespace Welririx.Core.Data
{
	public class DataSource
	{
		private const long QueryFailedCode = 2074002L;

		private CDBSchema _schema;
		private IDataProvider _provider;

		public int MaxRecords { get; set; }

		/// <summary>A DataSource over one table, as if its schema had been generated from the table's CommonID.</summary>
		public static DataSource ForTable(SchemaTable table, IDataProvider provider)
		{
			DataSource source = new DataSource();
			source._schema = new CDBSchema();
			source._schema.Include(table);
			source._provider = provider;
			return source;
		}

		public Result Init(CDBSchema schema, IDataProvider provider)
		{
			if (schema == null || schema.Root == null || provider == null)
				return new Result(this, QueryFailedCode, ResultSeverity.Error, "DataSource needs a schema with a table and a provider.");
			_schema = schema;
			_provider = provider;
			return Result.Success;
		}

		public Result SelectCount(DBOperativeCollection select, DBOperativeCollection where, out int count)
		{
			count = 0;
			DataSet data;
			Result result = Run(q => "SELECT COUNT(*) FROM (" + q.Select(select, where, null, MaxRecords) + ") counted", out data);
			if (result.IsSuccess)
				count = Convert.ToInt32(data.Tables[0].Rows[0][0]);
			return result;
		}

		public Result SelectMax(DBOperativeCollection select, DBOperativeCollection where, out object max)
		{
			max = null;
			DataSet data;
			Result result = Run(q => q.SelectMax(select, where), out data);
			if (result.IsSuccess && data.Tables[0].Rows[0][0] != DBNull.Value)
				max = data.Tables[0].Rows[0][0];
			return result;
		}

		public Result Select(DBOperativeCollection select, DBOperativeCollection where, DBOperativeCollection sort, out DataSet data)
		{
			return Run(q => q.Select(select, where, sort, MaxRecords), out data);
		}

		public Result Select_AsSingleTable(DBOperativeCollection select, DBOperativeCollection where, DBOperativeCollection sort, out DataSet data)
		{
			return Run(q => q.Select(select, where, sort, MaxRecords), out data);
		}

		public Result Select_AsSingleTable(DBOperativeCollection select, DBOperativeCollection where, ref DataSetPager pager)
		{
			DataSet data;
			Result result = Run(q => q.Select(select, where, null, MaxRecords), out data);
			if (pager == null)
				pager = new DataSetPager();
			pager.DataSet = data;
			return result;
		}

		private Result Run(Func<CommonIDQuery, string> build, out DataSet data)
		{
			data = new DataSet();
			if (_schema == null || _provider == null)
				return new Result(this, QueryFailedCode, ResultSeverity.Error, "DataSource is not initialised.");
			CommonIDQuery query = new CommonIDQuery(_schema.Root);
			string sql;
			try
			{
				sql = build(query);
			}
			catch (Exception e)
			{
				return new Result(this, QueryFailedCode, ResultSeverity.Error, "Invalid query: " + e.Message, e);
			}
			if (_schema.MaxTablesToJoin > 0 && query.TableCount > _schema.MaxTablesToJoin)
				return new Result(this, QueryFailedCode, ResultSeverity.Error, "The query joins " + query.TableCount + " tables; the schema allows " + _schema.MaxTablesToJoin + ".");
			return DataServices.ExecSQL(_provider, sql, query.Parameters, ref data);
		}
	}
}
