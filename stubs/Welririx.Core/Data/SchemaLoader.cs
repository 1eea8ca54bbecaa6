// Stand-in for the Welririx.Core component/ORM framework (Welririx.Core.Data.SchemaLoader).
using System;

namespace Welririx.Core.Data
{
	public class SchemaLoader
	{
		public SchemaLoader(IDataProvider provider)
		{
		}

		public Result GenerateSchemaByCommonID(string productFamily, string commonId, ref CDBSchema schema)
		{
			throw new NotSupportedException("Queries by CommonID: operatives, SchemaLoader and DataSource");
		}

		public Result GenerateSchemaByCommonID(string productFamily, string commonId, ref CDBSchema schema, int minTablesToJoin, int maxTablesToJoin)
		{
			throw new NotSupportedException("Queries by CommonID: operatives, SchemaLoader and DataSource");
		}

		public Result AddToSchemaByCommonID(string productFamily, string commonId, ref CDBSchema schema)
		{
			throw new NotSupportedException("Queries by CommonID: operatives, SchemaLoader and DataSource");
		}
	}
}
