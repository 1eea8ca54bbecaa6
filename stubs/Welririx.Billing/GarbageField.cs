// Stand-in for the Billing module's garbage field setup (the type of IAccountGarbageField.GarbageField).
namespace Welririx.Billing
{
	public class GarbageField : IGarbageField
	{
		public GarbageField(string title)
		{
			Title = title;
		}

		public string Title { get; private set; }
	}
}
