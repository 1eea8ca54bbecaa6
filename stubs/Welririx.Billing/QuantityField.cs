// Stand-in for the Billing module's quantity field setup (the type of IAccountQuantityField.QuantityField).
namespace Welririx.Billing
{
	public class QuantityField : IQuantityField
	{
		public QuantityField(string title)
		{
			Title = title;
		}

		public string Title { get; private set; }
	}
}
