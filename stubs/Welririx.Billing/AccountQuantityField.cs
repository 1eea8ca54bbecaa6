// Stand-in for the Billing module's account quantity field: a quantity field recorded against an account service, with
// the quantity at the address and the field's own items.
using System.Collections;
using System.Collections.Generic;

namespace Welririx.Billing
{
	public class AccountQuantityField : IAccountQuantityField
	{
		private readonly List<IAccountQuantityItem> _items = new List<IAccountQuantityItem>();

		public AccountQuantityField(string title, double quantityAtAddress)
		{
			QuantityField = new QuantityField(title);
			QuantityAtAddress = quantityAtAddress;
		}

		public IQuantityField QuantityField { get; private set; }
		public double QuantityAtAddress { get; private set; }

		public List<IAccountQuantityItem> AccountQuantityItems
		{
			get { return _items; }
		}

		ICollection IAccountQuantityField.AccountQuantityItems
		{
			get { return _items; }
		}
	}
}
