// Stand-in for the Welririx.Core component/ORM framework (Welririx.Core.Data.SchemaLoader): builds the CDBSchema of a query
// from a CommonID path ("RateTableDetail", "RateTableDetail.RateTableSetup"): the path's first table and every table its
// foreign-key links reach.
using System;
using System.Collections.Generic;

namespace Welririx.Core.Data
{
	public class SchemaLoader
	{
		private const long SchemaFailedCode = 2074001L;

		public SchemaLoader(IDataProvider provider)
		{
		}

		public Result GenerateSchemaByCommonID(string productFamily, string commonId, ref CDBSchema schema)
		{
			schema = new CDBSchema();
			return AddToSchemaByCommonID(productFamily, commonId, ref schema);
		}

		public Result GenerateSchemaByCommonID(string productFamily, string commonId, ref CDBSchema schema, int minTablesToJoin, int maxTablesToJoin)
		{
			if (minTablesToJoin < 0 || (maxTablesToJoin > 0 && minTablesToJoin > maxTablesToJoin))
				return new Result(this, SchemaFailedCode, ResultSeverity.Error, "Invalid join counts " + minTablesToJoin + ".." + maxTablesToJoin + ".");
			Result result = GenerateSchemaByCommonID(productFamily, commonId, ref schema);
			schema.MaxTablesToJoin = maxTablesToJoin;
			return result;
		}

		public Result AddToSchemaByCommonID(string productFamily, string commonId, ref CDBSchema schema)
		{
			if (schema == null)
				schema = new CDBSchema();
			List<SchemaTable> tables = new List<SchemaTable>();
			string error = Walk(productFamily, commonId, tables);
			if (error != null)
				return new Result(this, SchemaFailedCode, ResultSeverity.Error, error);
			foreach (SchemaTable table in tables)
				schema.Include(table);
			return Result.Success;
		}

		/// <summary>Collects the tables a CommonID path passes through; returns why it cannot be followed, or null.</summary>
		internal static string Walk(string productFamily, string commonId, List<SchemaTable> tables)
		{
			string[] steps = (commonId ?? "").Split('.');
			SchemaTable table = SchemaRegistry.Find(productFamily ?? "", steps[0]);
			if (table == null)
				return "No table " + productFamily + "." + steps[0] + " is known.";
			tables.Add(table);
			for (int i = 1; i < steps.Length; i++)
			{
				SchemaColumn column = SchemaRegistry.FindColumn(table, steps[i]);
				if (column == null)
					return "Table " + table.CommonID + " has no column " + steps[i] + " (in " + commonId + ").";
				SchemaTable target = SchemaRegistry.Target(column);
				if (target == null)
				{
					if (i < steps.Length - 1)
						return steps[i] + " of " + table.CommonID + " is not a link to another table (in " + commonId + ").";
					break;
				}
				table = target;
				tables.Add(table);
			}
			return null;
		}
	}
}
