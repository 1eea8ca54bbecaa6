// Stand-in for the Welririx.Core component/ORM framework: the by-ref forms of DataSource's selects, which some callers use
// where others use the out forms (an overload cannot differ by ref and out alone).
using System.Data;

namespace Welririx.Core.Data
{
	public static class DataSourceRefForms
	{
		public static Result SelectCount(this DataSource source, DBOperativeCollection select, DBOperativeCollection where, ref int count)
		{
			return source.SelectCount(select, where, out count);
		}

		public static Result SelectMax(this DataSource source, DBOperativeCollection select, DBOperativeCollection where, ref object max)
		{
			return source.SelectMax(select, where, out max);
		}

		public static Result Select(this DataSource source, DBOperativeCollection select, DBOperativeCollection where, DBOperativeCollection sort, ref DataSet data)
		{
			return source.Select(select, where, sort, out data);
		}
	}
}
