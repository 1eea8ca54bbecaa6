// Stand-in for the Billing module (Welririx.Billing.AccountStatus): declared with only the members this library calls.
namespace Welririx.Billing
{
	public enum AccountStatus
	{
		Final
	}
}
