// Stand-in for the Welririx.Core component/ORM framework (Welririx.Core.Data.Paging.DataSetPager): the page of rows a select returns.
using System.Data;

namespace Welririx.Core.Data.Paging
{
	public class DataSetPager
	{
		public DataSet DataSet { get; set; }
	}
}
