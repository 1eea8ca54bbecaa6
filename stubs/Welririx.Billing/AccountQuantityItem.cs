// Stand-in for the Billing module's account quantity item: an item of an account quantity field, with its quantity at the address.
namespace Welririx.Billing
{
	public class AccountQuantityItem : IAccountQuantityItem
	{
		public AccountQuantityItem(string title, double quantityAtAddress)
		{
			QuantityItem = new QuantityItem(title);
			QuantityAtAddress = quantityAtAddress;
		}

		public IQuantityItem QuantityItem { get; private set; }
		public double QuantityAtAddress { get; private set; }
	}
}
