/*
 * Rate code kinds numbered from 1, so BUILDINGPERMITS, which the example uses, is 5.
 */
namespace Welririx.Resources.RateTable
{
	public enum RateCodeType
	{
		Water = 1,
		Sewer,
		SERVICEBASED,
		ONEOFFCHARGE,
		BUILDINGPERMITS,
		CODEENFORCEMENT,
		LICENSE,
		PLANNING,
		PROJECT,
		TRADELICENSE,
		USEPERMITS
	}
}
