// Stand-in for the Welririx.Core component/ORM framework (Welririx.Core.Data.IDOperative): one element of a query.
namespace Welririx.Core.Data
{
	public abstract class IDOperative
	{
		public bool IsCaseInsensitive { get; set; }
	}
}
