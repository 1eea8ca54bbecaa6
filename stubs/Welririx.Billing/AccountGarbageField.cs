// Stand-in for the Billing module's account garbage field: a garbage field recorded against an account service, with
// the quantity at the address and the field's own items (bins).
using System.Collections;
using System.Collections.Generic;

namespace Welririx.Billing
{
	public class AccountGarbageField : IAccountGarbageField
	{
		private readonly List<IAccountGarbageItem> _items = new List<IAccountGarbageItem>();

		public AccountGarbageField(string title, double quantityAtAddress)
		{
			GarbageField = new GarbageField(title);
			QuantityAtAddress = quantityAtAddress;
		}

		public IGarbageField GarbageField { get; private set; }
		public double QuantityAtAddress { get; private set; }

		public List<IAccountGarbageItem> AccountGarbageItems
		{
			get { return _items; }
		}

		ICollection IAccountGarbageField.AccountGarbageItems
		{
			get { return _items; }
		}
	}
}
