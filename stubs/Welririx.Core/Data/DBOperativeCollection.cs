// Stand-in for the Welririx.Core component/ORM framework (Welririx.Core.Data.DBOperativeCollection): the columns, conditions or sorts of a query.
using System.Collections;
using System.Collections.Generic;

namespace Welririx.Core.Data
{
	public class DBOperativeCollection : IEnumerable
	{
		private readonly List<IDOperative> _operatives = new List<IDOperative>();

		public bool IsDistinctSelection { get; set; }

		public int Count
		{
			get { return _operatives.Count; }
		}

		public void Add(IDOperative operative)
		{
			_operatives.Add(operative);
		}

		public IDOperative this[int index]
		{
			get { return _operatives[index]; }
		}

		public IEnumerator GetEnumerator()
		{
			return _operatives.GetEnumerator();
		}
	}
}
