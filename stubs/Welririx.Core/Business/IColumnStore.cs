// Stand-in for the Welririx.Core component/ORM framework: what Component and ComponentCollection need of a generated data store.
using System.Reflection;

namespace Welririx.Core.Business
{
	internal interface IColumnStore
	{
		bool IsNull(string name);
		bool IsDirty(string name);
		void SetDirty(string name);
		void ClearDirty();
		FieldInfo GetField(string column);
		FieldInfo[] Fields { get; }
		object GetColumnValue(string column);
		void SetColumnValue(string column, object value);
		void CopyFrom(IComponentData source);
	}
}
