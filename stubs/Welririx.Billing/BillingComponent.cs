// Stand-in for a Billing module component that a caller hands to ProcessUtility (an account, an account service): its
// properties are set by the caller and read by the rate table's node sources through GetProperty; it has no row of its own here.
using Welririx.Core.Business;

namespace Welririx.Billing
{
	public abstract class BillingComponent : HandedInComponent
	{
		protected BillingComponent(string moniker, object key) : base(moniker, key)
		{
		}
	}
}
