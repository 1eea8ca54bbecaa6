// Stand-in for the Billing module (Welririx.Billing.LineItemSetupSrvBasedOption): declared with only the members this library calls.
namespace Welririx.Billing
{
	public enum LineItemSetupSrvBasedOption
	{

	}
}
