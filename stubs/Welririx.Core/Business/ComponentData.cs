// Stand-in for the Welririx.Core component/ORM framework (Welririx.Core.Business.ComponentData<T>): the data store of a
// generated component, one public field per column, with NULL and dirty flags kept by column name.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Welririx.Core.Business
{
	public abstract class ComponentData<T> : IComponentData, IColumnStore where T : ComponentData<T>
	{
		private readonly HashSet<string> _nulls = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
		private readonly HashSet<string> _dirty = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

		protected ComponentData(int columnCount)
		{
			foreach (FieldInfo field in Fields)
				_nulls.Add(field.Name);
		}

		public virtual int GetColumnIndex(string name)
		{
			return -1;
		}

		protected virtual void Copy(T from, T to)
		{
		}

		public void SetDirty(string name)
		{
			_dirty.Add(name);
		}

		public void SetNull(string name)
		{
			_nulls.Add(name);
		}

		public void SetNotNull(string name)
		{
			_nulls.Remove(name);
		}

		public bool IsNull(string name)
		{
			return _nulls.Contains(name);
		}

		public bool IsDirty(string name)
		{
			return _dirty.Contains(name);
		}

		public void ClearDirty()
		{
			_dirty.Clear();
		}

		public FieldInfo[] Fields
		{
			get { return GetType().GetFields(BindingFlags.Public | BindingFlags.Instance); }
		}

		public FieldInfo GetField(string column)
		{
			return GetType().GetField(column.ToUpperInvariant(), BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
		}

		/// <summary>The column's value for the database: DBNull while the column is NULL.</summary>
		public object GetColumnValue(string column)
		{
			FieldInfo field = GetField(column);
			return field == null || IsNull(field.Name) ? DBNull.Value : field.GetValue(this);
		}

		/// <summary>Sets a column from a database value, keeping the NULL flag.</summary>
		public void SetColumnValue(string column, object value)
		{
			FieldInfo field = GetField(column);
			if (field == null)
				return;
			if (value == null || value == DBNull.Value)
			{
				SetNull(field.Name);
				field.SetValue(this, DefaultOf(field.FieldType));
				return;
			}
			Type target = field.FieldType;
			if (target == typeof(string) && value is string)
				field.SetValue(this, ((string)value).TrimEnd());
			else if (target == typeof(DateTime) && value is DateOnly)
				field.SetValue(this, ((DateOnly)value).ToDateTime(TimeOnly.MinValue));
			else
				field.SetValue(this, System.Convert.ChangeType(value, target, System.Globalization.CultureInfo.InvariantCulture));
			SetNotNull(field.Name);
		}

		public void CopyFrom(IComponentData source)
		{
			T from = (T)source;
			Copy(from, (T)this);
			_nulls.Clear();
			_nulls.UnionWith(from._nulls);
		}

		private static object DefaultOf(Type type)
		{
			if (type == typeof(string)) return NullDefault.StringDefault;
			if (type == typeof(DateTime)) return NullDefault.DateTimeDefault;
			return Activator.CreateInstance(type);
		}
	}
}
