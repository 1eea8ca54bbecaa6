// Stand-in for the Welririx.Core component/ORM framework (Welririx.Core.Data.PlatformVendor): declared with only the members this library calls.
namespace Welririx.Core.Data
{
	public enum PlatformVendor
	{
		SQL,
		ORACLE
	}
}
