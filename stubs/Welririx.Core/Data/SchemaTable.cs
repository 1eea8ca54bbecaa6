// Stand-in for the Welririx.Core component/ORM framework (Welririx.Core.Data.SchemaTable): a table as the generated GetSchemaTable methods declare it.
using System.Collections;
using System.Collections.Specialized;

namespace Welririx.Core.Data
{
	public class SchemaTable
	{
		private readonly Hashtable _columns = new Hashtable();
		private readonly StringCollection _uniqueConstraints = new StringCollection();
		private readonly StringCollection _primaryKeys = new StringCollection();

		public string Name { get; set; }
		public string Owner { get; set; }
		public string CommonID { get; set; }
		public string ProductFamily { get; set; }
		public bool HasNullRec { get; set; }
		public string Moniker { get; set; }
		public TableType TableType { get; set; }

		public Hashtable Columns
		{
			get { return _columns; }
		}

		public StringCollection UniqueConstraintColl
		{
			get { return _uniqueConstraints; }
		}

		public StringCollection PrimaryKeyColl
		{
			get { return _primaryKeys; }
		}

		public string QualifiedName
		{
			get { return string.IsNullOrEmpty(Owner) ? Name : Owner + "." + Name; }
		}
	}
}
