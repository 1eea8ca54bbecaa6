// Stand-in for the Billing module's garbage item setup (a bin of a capacity; the type of IAccountGarbageItem.GarbageItem).
namespace Welririx.Billing
{
	public class GarbageItem : IGarbageItem
	{
		public GarbageItem(double capacity)
		{
			Capacity = capacity;
		}

		public double Capacity { get; private set; }
	}
}
