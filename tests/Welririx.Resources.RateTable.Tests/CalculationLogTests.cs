using Xunit;

namespace Welririx.Resources.RateTable.Tests
{
	/// <summary>Tests that read the settings, one of which points WELRIRIX_CONFIG elsewhere: they run alone, one at a time.</summary>
	[CollectionDefinition("Settings", DisableParallelization = true)]
	public class SettingsCollection
	{
	}
}
