// Stand-in for the Welririx.Core component/ORM framework (Welririx.Core.Business.IComponent): declared with only the members this library calls.
using System;
using System.Collections;
using System.Data;

using Welririx.Core;
using Welririx.Core.AccessControl;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.Resources.RateTable;

namespace Welririx.Core.Business
{
	public interface IComponent : IReadOnlyComponent
	{
		string MonikerName { get; }
		object PrimaryKey { get; }
		string PrettyName { get; }
		bool IsEffective { get; }
		bool IsNullRec { get; }
		Result CheckInDatabase();
		Result CheckRequiredIDs();
		Result Add();
		Result Update();
		Result Delete();
		Result LoadByKey();
		Result CopyFrom(IComponent source);
		Result CopyFrom(IComponent source, bool flag);
		object GetProperty(string propertyName);
	}
}
