// Stand-in for a CDR (permits) module component that a caller hands to ProcessCDR: its properties are set by the
// caller and read by the rate table's node sources through GetProperty; it has no row of its own here.
using Welririx.Core.Business;

namespace Welririx.CDR
{
	public class AgencyComponent : HandedInComponent
	{
		public AgencyComponent(string moniker, object key) : base(moniker, key)
		{
		}
	}
}
