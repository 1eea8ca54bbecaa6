// Stand-in for the Billing module's account garbage item: bins of one capacity recorded against an account garbage
// field, with their number at the address.
namespace Welririx.Billing
{
	public class AccountGarbageItem : IAccountGarbageItem
	{
		public AccountGarbageItem(double capacity, double quantityAtAddress)
		{
			GarbageItem = new GarbageItem(capacity);
			QuantityAtAddress = quantityAtAddress;
		}

		public IGarbageItem GarbageItem { get; private set; }
		public double QuantityAtAddress { get; private set; }
	}
}
