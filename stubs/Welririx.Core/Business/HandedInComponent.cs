// Stand-in for the Welririx.Core component framework: a component of another module (CDR, Billing) that a caller hands
// to the rate table engine; its properties are set by the caller and read by the node sources through GetProperty;
// it has no row of its own here.
using System;
using System.Collections.Generic;
using Welririx.Core;
using Welririx.Core.Data;

namespace Welririx.Core.Business
{
	public class HandedInComponent : IEnhancedComponent
	{
		private readonly Dictionary<string, object> _properties = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

		public HandedInComponent(string moniker, object key)
		{
			MonikerName = moniker;
			PrimaryKey = key;
		}

		public object this[string propertyName]
		{
			get { return GetProperty(propertyName); }
			set { _properties[propertyName] = value; }
		}

		public string MonikerName { get; private set; }
		public object PrimaryKey { get; private set; }

		public string PrettyName
		{
			get { return MonikerName.Substring(MonikerName.LastIndexOf('.') + 1); }
		}

		public bool IsEffective { get { return true; } }
		public bool IsNullRec { get { return false; } }
		public bool IsLoaded { get { return true; } }

		public object GetProperty(string propertyName)
		{
			object value;
			if (!_properties.TryGetValue(propertyName, out value))
				throw new ArgumentException(PrettyName + " has no property " + propertyName);
			return value;
		}

		private Result NotStored()
		{
			return new Result(this, 2038L, ResultSeverity.Error, PrettyName + " belongs to another module and is not stored by the rate table library.");
		}

		public Result CheckInDatabase() { return NotStored(); }
		public Result CheckRequiredIDs() { return NotStored(); }
		public Result Add() { return NotStored(); }
		public Result Update() { return NotStored(); }
		public Result Delete() { return NotStored(); }
		public Result LoadByKey() { return NotStored(); }
		public Result CopyFrom(IComponent source) { return NotStored(); }
		public Result CopyFrom(IComponent source, bool flag) { return NotStored(); }
		public IDataProvider GetProvider() { return null; }
	}
}
