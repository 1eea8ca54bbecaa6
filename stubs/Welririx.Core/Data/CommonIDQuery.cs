// Stand-in for the Welririx.Core component/ORM framework: the SQL builder behind DataSource. It turns query operatives into
// one PostgreSQL statement on the schema's first table (aliased by its own name, as free-form conditions expect). Every
// step of a CommonID path past the first table follows a foreign-key column into the table it points at, joined (LEFT JOIN)
// once per distinct path under its own alias, so that a link back to the same table (Branch, Child) is a second copy of it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace Welririx.Core.Data
{
	internal class CommonIDQuery
	{
		private readonly SchemaTable _root;
		private readonly string _rootAlias;
		private readonly StringBuilder _joins = new StringBuilder();
		private readonly Dictionary<string, string> _aliases = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
		private readonly DBParameterCollection _parameters = new DBParameterCollection();

		public CommonIDQuery(SchemaTable root)
		{
			_root = root;
			_rootAlias = root.Name;
		}

		public DBParameterCollection Parameters
		{
			get { return _parameters; }
		}

		public int TableCount
		{
			get { return 1 + _aliases.Count; }
		}

		/// <summary>SELECT [DISTINCT] columns FROM ... WHERE ... ORDER BY ... [LIMIT]; no columns named: all of the first table.</summary>
		public string Select(DBOperativeCollection select, DBOperativeCollection where, DBOperativeCollection sort, int maxRecords)
		{
			List<string> columns = new List<string>();
			if (select != null)
			{
				foreach (IDOperative operative in select)
				{
					string name;
					SchemaColumn column;
					string expression = Column(operative, out name, out column);
					columns.Add(expression == null ? _rootAlias + ".*" : expression + " AS \"" + name + "\"");
				}
			}
			if (columns.Count == 0)
				columns.Add(_rootAlias + ".*");
			string conditions = Where(where);
			string order = OrderBy(sort);
			// Whole rows with no sort named come in key order, as a table clustered on its key gives them.
			if (order.Length == 0 && columns.Count == 1 && columns[0] == _rootAlias + ".*" && _root.PrimaryKeyColl.Count > 0)
				order = " ORDER BY " + _rootAlias + "." + _root.PrimaryKeyColl[0];
			return "SELECT " + (select != null && select.IsDistinctSelection ? "DISTINCT " : "") + string.Join(", ", columns)
				+ From() + conditions + order + (maxRecords > 0 ? " LIMIT " + maxRecords : "");
		}

		/// <summary>SELECT MAX(first column) FROM ... WHERE ...</summary>
		public string SelectMax(DBOperativeCollection select, DBOperativeCollection where)
		{
			string name;
			SchemaColumn column;
			string expression = select == null || select.Count == 0 ? null : Column(select[0], out name, out column);
			if (expression == null)
				throw new InvalidOperationException("SelectMax needs a column.");
			string conditions = Where(where);
			return "SELECT MAX(" + expression + ")" + From() + conditions;
		}

		private string From()
		{
			return " FROM " + _root.QualifiedName + " " + _rootAlias + _joins;
		}

		private string Where(DBOperativeCollection where)
		{
			string conditions = where == null ? "" : Conditions(where, Concatinator.And);
			return conditions.Length == 0 ? "" : " WHERE " + conditions;
		}

		private string OrderBy(DBOperativeCollection sort)
		{
			List<string> keys = new List<string>();
			if (sort != null)
			{
				foreach (IDOperative operative in sort)
				{
					string name;
					SchemaColumn column;
					string expression = Column(operative, out name, out column);
					if (expression == null)
						throw new InvalidOperationException("Cannot sort by a whole table.");
					if (operative.IsCaseInsensitive && column.DataType == "V")
						expression = "LOWER(" + expression + ")";
					keys.Add(expression + (((IDOperativeByCommonID)operative).Direction == OrderByDirection.Descending ? " DESC" : ""));
				}
			}
			return keys.Count == 0 ? "" : " ORDER BY " + string.Join(", ", keys);
		}

		/// <summary>The conditions joined by the given connector; a nested group is bracketed and joined by its own connectors.</summary>
		private string Conditions(DBOperativeCollection operatives, Concatinator joiner)
		{
			StringBuilder text = new StringBuilder();
			foreach (IDOperative operative in operatives)
			{
				IDOpFreeForm freeForm = operative as IDOpFreeForm;
				IDOpNestCollection nest = operative as IDOpNestCollection;
				if (freeForm != null)
				{
					string sql = freeForm.Sql.Trim();
					string connector = LeadingConnector(sql);
					if (text.Length == 0 && connector != null)
						sql = sql.Substring(connector.Length).Trim();
					else if (text.Length > 0)
						text.Append(connector == null ? Connector(joiner) : " ");
					text.Append(sql);
				}
				else if (nest != null)
				{
					string inner = Conditions(nest.Nested, nest.Inner == Concatinator.None ? Concatinator.And : nest.Inner);
					if (inner.Length == 0)
						continue;
					if (text.Length > 0)
						text.Append(Connector(nest.Outer == Concatinator.None ? joiner : nest.Outer));
					text.Append("(" + inner + ")");
				}
				else
				{
					if (text.Length > 0)
						text.Append(Connector(joiner));
					text.Append(Condition((IDOperativeByCommonID)operative));
				}
			}
			return text.ToString();
		}

		private static string Connector(Concatinator concatinator)
		{
			return concatinator == Concatinator.Or ? " OR " : " AND ";
		}

		private static string LeadingConnector(string sql)
		{
			foreach (string word in new[] { "AND", "OR" })
				if (sql.Length > word.Length && sql.StartsWith(word, StringComparison.OrdinalIgnoreCase) && !char.IsLetterOrDigit(sql[word.Length]) && sql[word.Length] != '_')
					return sql.Substring(0, word.Length);
			return null;
		}

		private string Condition(IDOperativeByCommonID operative)
		{
			string name;
			SchemaColumn column;
			string expression = Column(operative, out name, out column);
			if (!operative.IsCondition || expression == null)
				throw new InvalidOperationException(operative.CommonID + " is not a condition on a column.");
			object value = Value(operative.Value);
			switch (operative.Operator)
			{
				case ComparisonOperator.Equal:
				case ComparisonOperator.EqualTo:
				case ComparisonOperator.Equals:
					return expression + " = " + Parameter(value);
				case ComparisonOperator.EqualsOrIs:
				case ComparisonOperator.Is:
					return value == null ? expression + " IS NULL" : expression + " = " + Parameter(value);
				case ComparisonOperator.NotEqual:
				case ComparisonOperator.NotEqualTo:
				case ComparisonOperator.NotEquals:
					return expression + " <> " + Parameter(value);
				case ComparisonOperator.EqualsCaseInsensitive:
					return "LOWER(" + expression + ") = LOWER(" + Parameter(value) + ")";
				case ComparisonOperator.Like:
					return expression + " LIKE " + Parameter(value);
				case ComparisonOperator.BeginsWith:
					return expression + " LIKE " + Parameter(Convert.ToString(value).Replace("\\", "\\\\").Replace("%", "\\%").Replace("_", "\\_") + "%");
				case ComparisonOperator.GreaterThan:
					return expression + " > " + Parameter(value);
				case ComparisonOperator.LessThanOrEqual:
					return expression + " <= " + Parameter(value);
				case ComparisonOperator.IsNull:
					return expression + " IS NULL";
				case ComparisonOperator.IsNotNull:
					return expression + " IS NOT NULL";
				case ComparisonOperator.InCollection:
				case ComparisonOperator.NotInCollection:
					bool not = operative.Operator == ComparisonOperator.NotInCollection;
					List<string> members = new List<string>();
					foreach (object member in (IEnumerable)operative.Value)
						members.Add(Parameter(Value(member)));
					return members.Count == 0 ? (not ? "1 = 1" : "1 = 0") : expression + (not ? " NOT IN (" : " IN (") + string.Join(", ", members) + ")";
				default:
					throw new InvalidOperationException("Operator " + operative.Operator + " is not supported.");
			}
		}

		/// <summary>A value as the database compares it: NULL for null, an enum as its number.</summary>
		private static object Value(object value)
		{
			if (value == null || value == DBNull.Value)
				return null;
			if (value is Enum)
				return Convert.ChangeType(value, Enum.GetUnderlyingType(value.GetType()));
			return value;
		}

		private string Parameter(object value)
		{
			string name = "@q" + _parameters.Count;
			_parameters.Add(new DBParameter(name, value ?? DBNull.Value));
			return name;
		}

		/// <summary>The SQL of the column a CommonID path names, joining the tables it passes through; null for the whole first table.
		/// The output name is the column's name on the first table, else the path past the first table.</summary>
		private string Column(IDOperative operative, out string name, out SchemaColumn column)
		{
			IDOperativeByCommonID byCommonId = operative as IDOperativeByCommonID;
			if (byCommonId == null)
				throw new InvalidOperationException(operative.GetType().Name + " cannot name a column.");
			string[] steps = byCommonId.CommonID.Split('.');
			if (!string.Equals(steps[0], _root.CommonID, StringComparison.OrdinalIgnoreCase)
				|| !string.Equals(byCommonId.ProductFamily, _root.ProductFamily, StringComparison.OrdinalIgnoreCase))
				throw new InvalidOperationException(byCommonId.ProductFamily + ": " + byCommonId.CommonID + " does not start at " + _root.ProductFamily + ": " + _root.CommonID + ".");
			name = null;
			column = null;
			if (steps.Length == 1)
				return null;
			SchemaTable table = _root;
			string alias = _rootAlias;
			for (int i = 1; i < steps.Length; i++)
			{
				column = SchemaRegistry.FindColumn(table, steps[i]);
				if (column == null)
					throw new InvalidOperationException("Table " + table.CommonID + " has no column " + steps[i] + " (in " + byCommonId.CommonID + ").");
				if (i == steps.Length - 1)
					break;
				SchemaTable target = SchemaRegistry.Target(column);
				if (target == null)
					throw new InvalidOperationException(steps[i] + " of " + table.CommonID + " is not a link to another table (in " + byCommonId.CommonID + ").");
				string path = string.Join(".", steps, 1, i);
				string next;
				if (!_aliases.TryGetValue(path, out next))
				{
					next = "J" + (_aliases.Count + 1);
					_aliases.Add(path, next);
					string key = !string.IsNullOrEmpty(column.FKeyColName) ? column.FKeyColName : target.PrimaryKeyColl[0];
					_joins.Append(" LEFT JOIN " + target.QualifiedName + " " + next + " ON " + next + "." + key + " = " + alias + "." + column.Name);
				}
				table = target;
				alias = next;
			}
			name = alias == _rootAlias ? column.Name : string.Join(".", steps, 1, steps.Length - 1);
			return alias + "." + column.Name;
		}
	}
}
