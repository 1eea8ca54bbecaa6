// Stand-in for the Welririx.Core component/ORM framework: the schema repository behind SchemaLoader and DataSource. It knows
// every table that a loaded class declares through a static GetSchemaTable(out SchemaTable) method, by product family and
// CommonID, and follows a column's foreign key (FKeyAsCommonID) to the table it points at.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Welririx.Core.Data
{
	internal static class SchemaRegistry
	{
		private static readonly object Sync = new object();
		private static readonly Dictionary<string, SchemaTable> Tables = new Dictionary<string, SchemaTable>(StringComparer.OrdinalIgnoreCase);
		private static readonly HashSet<Assembly> Scanned = new HashSet<Assembly>();

		/// <summary>The table of a product family with the given CommonID (or, failing that, table name), or null.</summary>
		public static SchemaTable Find(string productFamily, string commonId)
		{
			lock (Sync)
			{
				SchemaTable table = Lookup(productFamily, commonId);
				if (table == null && ScanNewAssemblies())
					table = Lookup(productFamily, commonId);
				return table;
			}
		}

		/// <summary>The column of a table with the given CommonID (or, failing that, column name), or null.</summary>
		public static SchemaColumn FindColumn(SchemaTable table, string commonId)
		{
			IEnumerable<SchemaColumn> columns = table.Columns.Values.Cast<SchemaColumn>();
			return columns.FirstOrDefault(c => string.Equals(c.CommonID, commonId, StringComparison.OrdinalIgnoreCase))
				?? columns.FirstOrDefault(c => string.Equals(c.Name, commonId, StringComparison.OrdinalIgnoreCase));
		}

		/// <summary>The table a foreign-key column points at, or null when the column is not a foreign key.</summary>
		public static SchemaTable Target(SchemaColumn column)
		{
			string reference = !string.IsNullOrEmpty(column.FKeyAsCommonID) ? column.FKeyAsCommonID : column.FKey;
			if (string.IsNullOrEmpty(reference) || reference.LastIndexOf('.') < 1)
				return null;
			int dot = reference.LastIndexOf('.');
			return Find(reference.Substring(0, dot), reference.Substring(dot + 1));
		}

		private static SchemaTable Lookup(string productFamily, string commonId)
		{
			SchemaTable table;
			if (Tables.TryGetValue(productFamily + "." + commonId, out table))
				return table;
			return Tables.Values.FirstOrDefault(t => string.Equals(t.ProductFamily, productFamily, StringComparison.OrdinalIgnoreCase)
				&& string.Equals(t.Name, commonId, StringComparison.OrdinalIgnoreCase));
		}

		private static bool ScanNewAssemblies()
		{
			bool found = false;
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				if (assembly.IsDynamic || !Scanned.Add(assembly) || !DeclaresTables(assembly))
					continue;
				Type[] types;
				try
				{
					types = assembly.GetTypes();
				}
				catch (ReflectionTypeLoadException e)
				{
					types = e.Types.Where(t => t != null).ToArray();
				}
				foreach (Type type in types)
					found |= Register(type);
			}
			return found;
		}

		/// <summary>Only this assembly and the assemblies built on it can declare tables.</summary>
		private static bool DeclaresTables(Assembly assembly)
		{
			Assembly own = typeof(SchemaTable).Assembly;
			return assembly == own || assembly.GetReferencedAssemblies().Any(n => n.FullName == own.FullName);
		}

		private static bool Register(Type type)
		{
			if (type.ContainsGenericParameters)
				return false;
			MethodInfo method = type.GetMethod("GetSchemaTable", BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly, null,
				new Type[] { typeof(SchemaTable).MakeByRefType() }, null);
			if (method == null || method.ReturnType != typeof(Result))
				return false;
			object[] arguments = new object[1];
			try
			{
				method.Invoke(null, arguments);
			}
			catch (TargetInvocationException)
			{
				return false;
			}
			SchemaTable table = arguments[0] as SchemaTable;
			if (table == null || string.IsNullOrEmpty(table.CommonID))
				return false;
			string key = table.ProductFamily + "." + table.CommonID;
			if (!Tables.ContainsKey(key))
				Tables[key] = table;
			return true;
		}
	}
}
