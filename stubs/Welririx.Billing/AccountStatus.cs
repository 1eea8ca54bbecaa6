// Stand-in for the Billing module (Welririx.Billing.AccountStatus): the library tests only for Final; Active is the
// status of an account that is not being closed (without it every account would default to Final).
namespace Welririx.Billing
{
	public enum AccountStatus
	{
		Active,
		Final
	}
}
