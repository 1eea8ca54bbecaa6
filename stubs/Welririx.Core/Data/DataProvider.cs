// Stand-in for the Welririx.Core component/ORM framework (the database provider behind Welririx.Core.Data.IDataProvider):
// one PostgreSQL connection through Npgsql, with transactions that nest by savepoints.
using System;
using Npgsql;
using Welririx.Core.AccessControl;

namespace Welririx.Core.Data
{
	public class DataProvider : IDataProvider
	{
		public const string DefaultConnection = "Host=localhost;Username=ratetable;Password=ratetable;Database=ratetable";

		private readonly string _connectionString;
		private NpgsqlConnection _connection;
		private NpgsqlTransaction _transaction;
		private int _depth;
		private DataProvider _outer;

		[ThreadStatic]
		private static DataProvider _working;

		public DataProvider(string connectionString)
		{
			_connectionString = connectionString;
		}

		/// <summary>The user this provider works for.</summary>
		public IAccessUser User { get; set; }

		/// <summary>The user whose transaction is open on this thread, or null.</summary>
		public static IAccessUser WorkingUser { get { return _working == null ? null : _working.User; } }

		public static string ConnectionSetting
		{
			get { return Environment.GetEnvironmentVariable("WELRIRIX_DB") ?? DefaultConnection; }
		}

		public PlatformVendor PlatformVendor
		{
			get { return PlatformVendor.SQL; }
		}

		public NpgsqlCommand CreateCommand(string sql, DBParameterCollection parameters)
		{
			if (_connection == null)
			{
				_connection = new NpgsqlConnection(_connectionString);
				_connection.Open();
			}
			NpgsqlCommand command = new NpgsqlCommand(sql, _connection, _transaction);
			if (parameters != null)
			{
				foreach (DBParameter parameter in parameters)
				{
					NpgsqlParameter p = new NpgsqlParameter(parameter.ParameterName.TrimStart('@', ':'), parameter.Value ?? DBNull.Value);
					if (parameter.DbType.HasValue)
						p.DbType = parameter.DbType.Value;
					command.Parameters.Add(p);
				}
			}
			return command;
		}

		public void BeginTransaction(string savePoint)
		{
			if (_depth == 0)
			{
				_transaction = CreateCommand("SELECT 1", null).Connection.BeginTransaction();
				_outer = _working;
				_working = this;
			}
			else
				_transaction.Save(SavePointName(savePoint));
			_depth++;
		}

		public void CommitTransaction(string savePoint)
		{
			_depth--;
			if (_depth == 0)
			{
				_working = _outer;
				_transaction.Commit();
				_transaction = null;
			}
			else
				_transaction.Release(SavePointName(savePoint));
		}

		public void RollBackTransaction(string savePoint)
		{
			_depth--;
			if (_depth == 0)
			{
				_working = _outer;
				_transaction.Rollback();
				_transaction = null;
			}
			else
				_transaction.Rollback(SavePointName(savePoint));
		}

		private string SavePointName(string savePoint)
		{
			return "sp_" + _depth + "_" + savePoint;
		}
	}
}
