// Stand-in for the Welririx.Core component/ORM framework (Welririx.Core.Data.CDBSchema): the tables a query may join.
namespace Welririx.Core.Data
{
	public class CDBSchema
	{
	}
}
