// Stand-in for the Billing module (Welririx.Billing.LineItemSetupTypeIndicator): declared with only the members this library calls.
namespace Welririx.Billing
{
	public enum LineItemSetupTypeIndicator
	{

	}
}
