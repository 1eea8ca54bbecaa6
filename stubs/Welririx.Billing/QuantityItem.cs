// Stand-in for the Billing module's quantity item setup (the type of IAccountQuantityItem.QuantityItem).
namespace Welririx.Billing
{
	public class QuantityItem : IQuantityItem
	{
		public QuantityItem(string title)
		{
			Title = title;
		}

		public string Title { get; private set; }
	}
}
