// Stand-in for the Billing module's account (Welririx.Billing.Account), handed to ProcessUtility as its Account:
// node sources "Account.<Property>" read the properties the caller sets on it.
namespace Welririx.Billing
{
	public class Account : BillingComponent, IAccount
	{
		public Account(object key, string number, AccountStatus status) : base("Welririx.Billing.Account", key)
		{
			this["Number"] = number;
			this["Status"] = status;
		}

		public string Number
		{
			get { return (string)GetProperty("Number"); }
		}

		public AccountStatus Status
		{
			get { return (AccountStatus)GetProperty("Status"); }
		}
	}
}
