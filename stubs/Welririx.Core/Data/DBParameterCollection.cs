// Stand-in for the Welririx.Core component/ORM framework (Welririx.Core.Data.DBParameterCollection): the parameters of one SQL statement.
using System.Collections;
using System.Collections.Generic;

namespace Welririx.Core.Data
{
	public class DBParameterCollection : IEnumerable
	{
		private readonly List<DBParameter> _parameters = new List<DBParameter>();

		public int Count
		{
			get { return _parameters.Count; }
		}

		public void Add(DBParameter parameter)
		{
			_parameters.Add(parameter);
		}

		public IEnumerator GetEnumerator()
		{
			return _parameters.GetEnumerator();
		}
	}
}
