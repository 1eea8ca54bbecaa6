// Stand-in for the CDR (permits) module's agency application: the components linked to an application, found by moniker.
using System.Collections.Generic;
using Welririx.Core;
using Welririx.Core.Business;

namespace Welririx.CDR
{
	public class AgencyApplication : IAgencyApplication
	{
		private readonly Dictionary<string, IEnhancedComponent> _linked = new Dictionary<string, IEnhancedComponent>();

		public void Link(IEnhancedComponent component)
		{
			_linked[component.MonikerName] = component;
		}

		public Result GetLinkedAgencyComponent(string moniker, IComponent callingComponent, out IEnhancedComponent linkedComponent)
		{
			if (_linked.TryGetValue(moniker ?? "", out linkedComponent))
				return Result.Success;
			return new Result(this, 2039L, ResultSeverity.Warning, "No " + moniker + " is linked to " + callingComponent.MonikerName + ".");
		}
	}
}
