// Stand-in for the product's common library (Welririx.Common.LicenseConstants): system licence prefixes of the modules.
namespace Welririx.Common
{
	public static class LicenseConstants
	{
		public const string RESOURCES_RATE_TABLE = "RT";
	}
}
