// Stand-in for the Welririx.Core component/ORM framework (Welririx.Core.Business.ComponentCollection): a list of components
// of one table (ChildMoniker), loaded from PostgreSQL by the parent links set on the collection or by query conditions,
// and saved member by member.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;
using Welririx.Core.AccessControl;
using Welririx.Core.Data;

namespace Welririx.Core.Business
{
	public abstract class ComponentCollection : IComponentCollection, IComponent
	{
		protected string m_sTableName;
		private readonly ArrayList _keyColumns = new ArrayList();
		private readonly ArrayList _idColumns = new ArrayList();
		private readonly ArrayList _parentLinkages = new ArrayList();
		private readonly List<IComponent> _items = new List<IComponent>();
		private bool _isLoaded;
		private bool _loadTried;

		protected ComponentCollection()
		{
		}

		protected ComponentCollection(SerializationInfo info, StreamingContext context)
		{
		}

		protected ArrayList KeyColumns { get { return _keyColumns; } }
		protected ArrayList IDColumns { get { return _idColumns; } }
		protected ArrayList ParentLinkages { get { return _parentLinkages; } }
		protected IAccessUser UserInfo { get; private set; }
		protected int MaxRecords { get; set; }

		internal void SetUser(IAccessUser user)
		{
			UserInfo = user;
		}

		private IColumnStore Data
		{
			get { return (IColumnStore)UnderlyingDataStore; }
		}

		public int Count
		{
			get { AutoLoad(); return _items.Count; }
		}

		public IComponent this[int index]
		{
			get { AutoLoad(); return _items[index]; }
		}

		public IEnumerator GetEnumerator()
		{
			AutoLoad();
			return _items.ToList().GetEnumerator();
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

		public Result Add(IComponent component)
		{
			_items.Add(component);
			return Result.Success;
		}

		/// <summary>Adds every member that is not in the database yet.</summary>
		public Result Add()
		{
			return Save(false);
		}

		/// <summary>Updates every member that is in the database and adds the others.</summary>
		public Result Update()
		{
			return Save(true);
		}

		private Result Save(bool update)
		{
			Result result = BeginTransaction("S_Collection");
			foreach (Component member in _items.OfType<Component>())
			{
				bool stored = !IsEmptyValue(member.PrimaryKey);
				if (!stored)
					result += member.Add();
				else if (update)
					result += member.Update();
				if (!result.IsSuccess)
					break;
			}
			return result + (result.IsSuccess ? CommitTransaction("S_Collection") : RollBackTransaction("S_Collection"));
		}

		/// <summary>Links every member to a parent row just saved, then saves the members.</summary>
		internal Result SaveLinkedTo(string parentTable, object parentKey)
		{
			foreach (DBParentLinkage link in _parentLinkages)
			{
				if (!string.Equals(link.ParentTable, parentTable, StringComparison.OrdinalIgnoreCase))
					continue;
				Data.SetColumnValue(link.Column, parentKey);
				foreach (Component member in _items.OfType<Component>())
					member.Data.SetColumnValue(link.Column, parentKey);
			}
			return _items.Count == 0 ? Result.Success : Update();
		}

		/// <summary>Deletes every member.</summary>
		public Result Delete()
		{
			Result result = BeginTransaction("D_Collection");
			foreach (IComponent member in _items.ToList())
			{
				result += member.Delete();
				if (!result.IsSuccess)
					break;
			}
			return result + (result.IsSuccess ? CommitTransaction("D_Collection") : RollBackTransaction("D_Collection"));
		}

		public string MonikerName
		{
			get { return GetType().FullName; }
		}

		public object PrimaryKey
		{
			get { return null; }
		}

		public string PrettyName
		{
			get { return GetType().Name; }
		}

		public bool IsEffective
		{
			get { return true; }
		}

		public bool IsNullRec
		{
			get { return false; }
		}

		public IDataProvider GetProvider()
		{
			return UserInfo.GetProvider();
		}

		public object GetProperty(string propertyName)
		{
			return GetDataValue(propertyName);
		}

		Result IComponent.CheckInDatabase()
		{
			return new Result(this, 2038L, ResultSeverity.Error, "A collection has no row of its own.");
		}

		Result IComponent.CheckRequiredIDs()
		{
			return new Result(this, 2038L, ResultSeverity.Error, "A collection has no row of its own.");
		}

		Result IComponent.CopyFrom(IComponent source)
		{
			return new Result(this, 2038L, ResultSeverity.Error, "A collection has no row of its own.");
		}

		Result IComponent.CopyFrom(IComponent source, bool flag)
		{
			return new Result(this, 2038L, ResultSeverity.Error, "A collection has no row of its own.");
		}

		protected void Clear()
		{
			_items.Clear();
			IsLoaded = false;
		}

		private void AutoLoad()
		{
			if (!_isLoaded && !_loadTried && _items.Count == 0 && UserInfo != null && LinkConditions().Count > 0)
				LoadByKey();
		}

		private List<KeyValuePair<string, object>> LinkConditions()
		{
			List<KeyValuePair<string, object>> conditions = new List<KeyValuePair<string, object>>();
			if (Data == null)
				return conditions;
			foreach (System.Reflection.FieldInfo field in Data.Fields)
				if (!Data.IsNull(field.Name) && !IsEmptyValue(field.GetValue(Data)))
					conditions.Add(new KeyValuePair<string, object>(field.Name, field.GetValue(Data)));
			return conditions;
		}

		/// <summary>Loads the rows whose columns equal the values set on the collection (its parent links).</summary>
		public Result LoadByKey()
		{
			SchemaTable schema = Schema;
			DBParameterCollection parameters = new DBParameterCollection();
			List<string> where = new List<string>();
			foreach (KeyValuePair<string, object> condition in LinkConditions())
			{
				parameters.Add(new DBParameter("@p" + where.Count, condition.Value));
				where.Add(condition.Key + " = @p" + where.Count);
			}
			string sql = "SELECT * FROM " + schema.QualifiedName + (where.Count > 0 ? " WHERE " + string.Join(" AND ", where) : "")
				+ " ORDER BY " + ((DBRef)_keyColumns[0]).Column;
			DataSet rows = null;
			Result result = DataServices.ExecSQL(UserInfo.GetProvider(), sql, parameters, ref rows);
			return result.IsSuccess ? result + FillFrom(rows.Tables[0]) : result;
		}

		public Result Load()
		{
			return LoadByKey();
		}

		protected Result Load(DBOperativeCollection where)
		{
			return Load(null, where, null);
		}

		public Result Load(DBOperativeCollection select, DBOperativeCollection where)
		{
			return Load(select, where, null);
		}

		protected Result Load(DBOperativeCollection select, DBOperativeCollection where, DBOperativeCollection sort)
		{
			DataSet rows;
			DataSource source = DataSource.ForTable(Schema, UserInfo.GetProvider());
			source.MaxRecords = MaxRecords;
			Result result = source.Select_AsSingleTable(select, where, sort, out rows);
			return result.IsSuccess ? result + FillFrom(rows.Tables[0]) : result;
		}

		protected Result Load(DBOperativeCollection select, DBOperativeCollection where, bool flag)
		{
			return Load(select, where, null);
		}

		/// <summary>Fills the collection with one ChildMoniker component a row.</summary>
		private Result FillFrom(DataTable table)
		{
			_items.Clear();
			foreach (DataRow row in table.Rows)
			{
				Component member = (Component)ServerApplication.NewComponent(ChildMoniker, UserInfo);
				member.LoadFromRow(row);
				_items.Add(member);
			}
			_isLoaded = true;
			_loadTried = true;
			return table.Rows.Count == 0 ? Result.NoDataFound("No " + ChildMoniker + " found.") : Result.Success;
		}

		private SchemaTable Schema
		{
			get
			{
				SchemaTable table;
				GetTheSchemaTable(out table).Assert();
				return table;
			}
		}

		protected Result BeginTransaction(string savePoint)
		{
			return Transaction(UserInfo.GetProvider(), p => p.BeginTransaction(savePoint));
		}

		protected Result CommitTransaction(string savePoint)
		{
			return Transaction(UserInfo.GetProvider(), p => p.CommitTransaction(savePoint));
		}

		protected Result RollBackTransaction(string savePoint)
		{
			return Transaction(UserInfo.GetProvider(), p => p.RollBackTransaction(savePoint));
		}

		internal static Result Transaction(IDataProvider provider, Action<DataProvider> action)
		{
			try
			{
				action((DataProvider)provider);
				return Result.Success;
			}
			catch (Exception e)
			{
				return new Result(2036L, ResultSeverity.Error, "Transaction failed: " + e.Message, e);
			}
		}

		protected virtual Result GetTheSchemaTable(out SchemaTable oTable)
		{
			oTable = null;
			return new Result(this, 2035L, ResultSeverity.Error, GetType().FullName + " has no schema.");
		}

		protected virtual string ChildMoniker
		{
			get { return null; }
		}

		public virtual IComponentData UnderlyingDataStore
		{
			get { return null; }
		}

		public virtual Result SetDataValue(string name, object value)
		{
			return new Result(this, 28011L, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", name, "column", Convert.ToString(value)));
		}

		public virtual object GetDataValue(string name)
		{
			return null;
		}

		public virtual string SystemLicense
		{
			get { return string.Empty; }
		}

		public virtual void SetDefaultValues()
		{
		}

		public static bool IsEmptyValue(object value)
		{
			return Component.IsEmptyValue(value);
		}

		protected bool CanAutoLoad(string name)
		{
			return false;
		}

		protected void InternalOnPropertyChanged(string name, object value)
		{
			IsLoaded = false;
		}

		/// <summary>A link value of the collection changed: its rows are loaded again when next read.</summary>
		protected void NotifyParent()
		{
			IsLoaded = false;
		}

		protected string LoadLocalString(string key, params string[] args)
		{
			return ServerApplication.LocalString(key, args);
		}
	}
}
