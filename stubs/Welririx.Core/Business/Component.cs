// Stand-in for the Welririx.Core component/ORM framework (Welririx.Core.Business.Component): the base of every generated
// component. It keeps the row in the generated data store and reads and writes it in PostgreSQL, with the table, columns
// and keys that the generated GetTheSchemaTable method declares.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using Welririx.Core.AccessControl;
using Welririx.Core.Data;

namespace Welririx.Core.Business
{
	public abstract class Component : IComponent
	{
		protected string m_sTableName;
		private readonly ArrayList _keyColumns = new ArrayList();
		private readonly ArrayList _idColumns = new ArrayList();
		private readonly ArrayList _parentLinkages = new ArrayList();
		private readonly Dictionary<string, IComponent> _children = new Dictionary<string, IComponent>();
		private Component _parent;
		private string _parentProperty;
		private bool _isLoaded;
		private bool _loadTried;
		private bool _loading;

		public event PropertyChangedEventHandler PropertyChanged;

		protected Component()
		{
		}

		protected Component(SerializationInfo info, StreamingContext context)
		{
		}

		protected ArrayList KeyColumns { get { return _keyColumns; } }
		protected ArrayList IDColumns { get { return _idColumns; } }
		protected ArrayList ParentLinkages { get { return _parentLinkages; } }
		protected IAccessUser UserInfo { get; private set; }

		internal void SetUser(IAccessUser user)
		{
			UserInfo = user;
		}

		protected DataSource DataSrc
		{
			get { return DataSource.ForTable(Schema, GetProvider()); }
		}

		public string MonikerName
		{
			get { return GetType().FullName; }
		}

		internal string KeyColumn
		{
			get { return ((DBRef)_keyColumns[0]).Column; }
		}

		public object PrimaryKey
		{
			get { return Data.GetColumnValue(KeyColumn); }
		}

		public string PrettyName
		{
			get { return GetType().Name; }
		}

		public virtual bool IsEffective
		{
			get { return true; }
		}

		public bool IsNullRec
		{
			get { return Schema.HasNullRec && Converter.CastToInt(PrimaryKey) == 1; }
		}

		public bool IsLoaded
		{
			get { return _isLoaded; }
			set
			{
				_isLoaded = value;
				if (!value)
					_loadTried = false;
			}
		}

		protected bool IsValid { get; set; }

		protected DateTime AddedDateTime
		{
			get { return (DateTime)(GetDataValue("ADDDTTM") ?? NullDefault.DateTimeDefault); }
			set { Data.SetColumnValue("ADDDTTM", value == NullDefault.DateTimeDefault ? null : (object)value); }
		}

		public virtual IComponentData UnderlyingDataStore
		{
			get { return null; }
		}

		public virtual string SystemLicense
		{
			get { return string.Empty; }
		}

		internal IColumnStore Data
		{
			get { return (IColumnStore)UnderlyingDataStore; }
		}

		internal SchemaTable Schema
		{
			get
			{
				SchemaTable table;
				GetTheSchemaTable(out table).Assert();
				return table;
			}
		}

		public IDataProvider GetProvider()
		{
			return UserInfo.GetProvider();
		}

		private bool HasKey
		{
			get { return !IsEmptyValue(PrimaryKey); }
		}

		private DBParameterCollection KeyParameter()
		{
			return new DBParameterCollection { new DBParameter("@key", PrimaryKey) };
		}

		public Result CheckInDatabase()
		{
			if (!HasKey)
				return new Result(this, 2029L, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidRecord", PrettyName));
			DataSet found = null;
			Result result = DataServices.ExecSQL(GetProvider(), "SELECT 1 FROM " + Schema.QualifiedName + " WHERE " + KeyColumn + " = @key", KeyParameter(), ref found);
			if (result.IsSuccess && found.Tables[0].Rows.Count == 0)
				result += new Result(this, 2029L, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidRecord", PrettyName));
			return result;
		}

		public Result CheckRequiredIDs()
		{
			Result result = CanAutoLoad(null) ? LoadByKey() : Result.Success;
			foreach (DBRef id in _idColumns)
				if (IsNull(id.Column))
					result += new Result(this, 9000001L, ResultSeverity.Error, LoadLocalString("Component_ErrorRequired", id.Column, PrettyName));
			return result;
		}

		public virtual Result Add()
		{
			return InTransaction("A_Component", AddInternal);
		}

		public virtual Result Update()
		{
			return InTransaction("U_Component", UpdateInternal);
		}

		public virtual Result Delete()
		{
			return InTransaction("D_Component", DeleteInternal);
		}

		private Result InTransaction(string savePoint, Func<Result> action)
		{
			Result result = BeginTransaction(savePoint);
			if (!result.IsSuccess)
				return result;
			try
			{
				result = action();
			}
			catch (Exception e)
			{
				result += new Result(this, 2031L, ResultSeverity.Error, e.Message, e);
			}
			return result + (result.IsSuccess ? CommitTransaction(savePoint) : RollBackTransaction(savePoint));
		}

		public virtual Result Clear()
		{
			SetDefaultValues();
			_children.Clear();
			IsLoaded = false;
			return Result.Success;
		}

		public Result LoadByKey()
		{
			if (!HasKey)
				return new Result(this, 2030L, ResultSeverity.Error, PrettyName + " has no key to load by.");
			DataSet rows = null;
			Result result = DataServices.ExecSQL(GetProvider(), "SELECT * FROM " + Schema.QualifiedName + " WHERE " + KeyColumn + " = @key", KeyParameter(), ref rows);
			if (result.IsSuccess)
				result += LoadFromRows(rows.Tables[0]);
			return result;
		}

		protected Result Load(DBOperativeCollection key)
		{
			DataSet rows;
			Result result = DataSrc.Select(null, key, null, out rows);
			if (result.IsSuccess)
				result += LoadFromRows(rows.Tables[0]);
			return result;
		}

		private Result LoadFromRows(DataTable table)
		{
			_loadTried = true;
			if (table.Rows.Count == 0)
				return Result.NoDataFound(PrettyName + " not found.");
			LoadFromRow(table.Rows[0]);
			return Result.Success;
		}

		internal void LoadFromRow(DataRow row)
		{
			_loading = true;
			try
			{
				foreach (DataColumn column in row.Table.Columns)
					Data.SetColumnValue(column.ColumnName, row[column]);
				Data.ClearDirty();
				_children.Clear();
				_isLoaded = true;
				_loadTried = true;
				IsValid = true;
			}
			finally
			{
				_loading = false;
			}
		}

		public Result CopyFrom(IComponent source)
		{
			return CopyFrom(source, false);
		}

		public Result CopyFrom(IComponent source, bool flag)
		{
			Component from = source as Component;
			if (from == null || from.UnderlyingDataStore == null || from.UnderlyingDataStore.GetType() != UnderlyingDataStore.GetType())
				return new Result(this, 2034L, ResultSeverity.Error, "Cannot copy " + (source == null ? "null" : source.MonikerName) + " to " + MonikerName + ".");
			object key = PrimaryKey;
			Data.CopyFrom(from.UnderlyingDataStore);
			if (!flag)
				Data.SetColumnValue(KeyColumn, key);
			foreach (SchemaColumn column in Schema.Columns.Values)
				if (flag || column.Name != KeyColumn)
					Data.SetDirty(column.Name);
			return Result.Success;
		}

		public object GetProperty(string propertyName)
		{
			PropertyInfo property = GetType().GetProperty(propertyName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
			return property != null ? property.GetValue(this) : GetDataValue(propertyName);
		}

		protected Result SetProperty(string name, object value)
		{
			PropertyInfo property = GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
			if (property == null || !property.CanWrite)
				return new Result(this, 28011L, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", name, "property", Convert.ToString(value)));
			property.SetValue(this, value);
			return Result.Success;
		}

		protected Result AddInternal()
		{
			Result result = CheckAllRequired();
			if (result.IsSuccess)
				result += CheckChildrenInDatabase();
			if (!result.IsSuccess)
				return result;
			SchemaTable schema = Schema;
			StampUser("ADDBY", "ADDDTTM");
			List<string> columns = new List<string>();
			DBParameterCollection parameters = new DBParameterCollection();
			foreach (SchemaColumn column in schema.Columns.Values)
			{
				if (column.Name == KeyColumn && (!HasKey || !string.IsNullOrEmpty(column.RefTable)))
					continue;
				object value = ColumnValueToWrite(column.Name);
				if (value == DBNull.Value && !string.IsNullOrEmpty(column.DefaultValue))
					continue;
				columns.Add(column.Name);
				parameters.Add(new DBParameter("@p" + columns.Count, value));
			}
			string sql = "INSERT INTO " + schema.QualifiedName + " (" + string.Join(", ", columns) + ") VALUES ("
				+ string.Join(", ", Enumerable.Range(1, columns.Count).Select(i => "@p" + i)) + ") RETURNING *";
			DataSet rows = null;
			result += DataServices.ExecSQL(GetProvider(), sql, parameters, ref rows);
			if (!result.IsSuccess)
				return result;
			Dictionary<string, IComponent> children = new Dictionary<string, IComponent>(_children);
			LoadFromRow(rows.Tables[0].Rows[0]);
			foreach (KeyValuePair<string, IComponent> child in children)
				_children[child.Key] = child.Value;
			return result + SaveChildCollections();
		}

		protected Result UpdateInternal()
		{
			Result result = CheckAllRequired();
			if (result.IsSuccess)
				result += CheckChildrenInDatabase();
			if (!result.IsSuccess)
				return result;
			SchemaTable schema = Schema;
			StampUser("MODBY", "MODDTTM");
			List<string> assignments = new List<string>();
			DBParameterCollection parameters = KeyParameter();
			foreach (SchemaColumn column in schema.Columns.Values)
			{
				if (column.Name == KeyColumn)
					continue;
				parameters.Add(new DBParameter("@p" + assignments.Count, ColumnValueToWrite(column.Name)));
				assignments.Add(column.Name + " = @p" + assignments.Count);
			}
			int count;
			result += DataServices.ExecNonQuery(GetProvider(), "UPDATE " + schema.QualifiedName + " SET " + string.Join(", ", assignments) + " WHERE " + KeyColumn + " = @key", parameters, out count);
			if (result.IsSuccess && count == 0)
				return result + new Result(this, 2032L, ResultSeverity.Error, PrettyName + " " + PrimaryKey + " is not in the database.");
			Data.ClearDirty();
			return result + SaveChildCollections();
		}

		protected Result DeleteInternal()
		{
			int count;
			Result result = DataServices.ExecNonQuery(GetProvider(), "DELETE FROM " + Schema.QualifiedName + " WHERE " + KeyColumn + " = @key", KeyParameter(), out count);
			if (result.IsSuccess && count == 0)
				result += new Result(this, 2033L, ResultSeverity.Error, PrettyName + " " + PrimaryKey + " is not in the database.");
			if (result.IsSuccess)
				IsLoaded = false;
			return result;
		}

		private void StampUser(string byColumn, string timeColumn)
		{
			if (Data.GetField(byColumn) != null)
				Data.SetColumnValue(byColumn, UserInfo.UserName);
			if (Data.GetField(timeColumn) != null && (timeColumn != "ADDDTTM" || IsEmptyValue(Data.GetColumnValue(timeColumn))))
				Data.SetColumnValue(timeColumn, ServerApplication.GetDateNow());
		}

		/// <summary>A NULL column keeps a value that SetDefaultValues gave it; otherwise NULL is written.</summary>
		private object ColumnValueToWrite(string column)
		{
			object value = Data.GetColumnValue(column);
			if (value == DBNull.Value)
			{
				object fieldValue = Data.GetField(column).GetValue(UnderlyingDataStore);
				if (!IsEmptyValue(fieldValue))
					value = fieldValue;
			}
			return value;
		}

		/// <summary>Child collections reached through GetChild are saved with their parent: each member is linked to it by key.</summary>
		private Result SaveChildCollections()
		{
			Result result = Result.Success;
			foreach (ComponentCollection collection in _children.Values.OfType<ComponentCollection>())
				result += collection.SaveLinkedTo(m_sTableName, PrimaryKey);
			return result;
		}

		protected Result BeginTransaction(string savePoint)
		{
			return ComponentCollection.Transaction(GetProvider(), p => p.BeginTransaction(savePoint));
		}

		protected Result CommitTransaction(string savePoint)
		{
			return ComponentCollection.Transaction(GetProvider(), p => p.CommitTransaction(savePoint));
		}

		protected Result RollBackTransaction(string savePoint)
		{
			return ComponentCollection.Transaction(GetProvider(), p => p.RollBackTransaction(savePoint));
		}

		protected virtual Result CheckAllRequired()
		{
			return Result.Success;
		}

		protected virtual Result CheckChildrenInDatabase()
		{
			return Result.Success;
		}

		protected virtual Result GetTheSchemaTable(out SchemaTable oTable)
		{
			oTable = null;
			return new Result(this, 2035L, ResultSeverity.Error, MonikerName + " has no schema.");
		}

		protected Result AppendParentClassColumnsToSchema(ref SchemaTable table)
		{
			return Result.Success;
		}

		public virtual Result SetDataValue(string name, object value)
		{
			return new Result(this, 28011L, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", name, "column", Convert.ToString(value)));
		}

		public virtual object GetDataValue(string name)
		{
			return null;
		}

		public virtual void SetDefaultValues()
		{
		}

		public static bool IsEmptyValue(object value)
		{
			if (value == null || value == DBNull.Value)
				return true;
			if (value is string)
				return ((string)value).Length == 0;
			if (value is DateTime)
				return (DateTime)value == NullDefault.DateTimeDefault;
			if (value is int || value is long || value is short || value is decimal || value is double)
				return Convert.ToDecimal(value) == 0m;
			return false;
		}

		/// <summary>For hand-written components: loads the row before a property is read or set.</summary>
		protected void AutoLoad()
		{
			if (CanAutoLoad(null))
				LoadByKey();
		}

		/// <summary>For hand-written components: sets a column, NULL when the value is empty.</summary>
		protected void SetColumn(string column, object value)
		{
			AutoLoad();
			Data.SetColumnValue(column, IsEmptyValue(value) ? null : value);
			Data.SetDirty(column);
		}

		protected bool CanAutoLoad(string name)
		{
			return !_isLoaded && !_loadTried && !_loading && UserInfo != null && UnderlyingDataStore != null && HasKey;
		}

		protected void InternalOnPropertyChanged(string name, object value)
		{
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(name));
		}

		/// <summary>Tells the component that holds this one as a child that the key changed, so that it takes the new key.</summary>
		protected void NotifyParent()
		{
			if (_parent != null && !_loading)
				_parent.GetProperty(_parentProperty);
		}

		protected Result GetChild(string moniker, string propertyName, ref IComponent child, bool autoCreate)
		{
			if (_children.TryGetValue(propertyName, out child))
				return Result.Success;
			if (!autoCreate)
				return Result.NoDataFound(propertyName + " is not set.");
			child = ServerApplication.NewComponent(moniker, UserInfo);
			SetChild(moniker, propertyName, child);
			return new Result(this, Result.ChildCreatedCode, ResultSeverity.Information, propertyName + " created.");
		}

		protected Result GetChild(string moniker, string propertyName, out IComponent child)
		{
			child = null;
			return GetChild(moniker, propertyName, ref child, true);
		}

		protected void RemoveChild(string moniker, string propertyName)
		{
			_children.Remove(propertyName);
		}

		protected void SetChild(string moniker, string propertyName, IComponent child)
		{
			_children[propertyName] = child;
			Component component = child as Component;
			if (component != null && component._parent == null)
			{
				component._parent = this;
				component._parentProperty = propertyName;
			}
		}

		protected string LoadLocalString(string key, params string[] args)
		{
			return ServerApplication.LocalString(key, args);
		}

		protected bool IsNull(string name)
		{
			return Data.IsNull(name);
		}

		protected bool IsDirty(string name)
		{
			return Data.IsDirty(name);
		}
	}
}
