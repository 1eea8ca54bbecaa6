// Stand-in for the Welririx.Core component/ORM framework (Welririx.Core.Data.CRelation): a foreign-key relation between two tables.
namespace Welririx.Core.Data
{
	public class CRelation
	{
		public string Name { get; set; }
		public string FromProdFamAndTable { get; set; }
		public string FromKey { get; set; }
		public string ToProdFamAndTable { get; set; }
		public string ToKey { get; set; }
		public string CommonID { get; set; }
	}
}
