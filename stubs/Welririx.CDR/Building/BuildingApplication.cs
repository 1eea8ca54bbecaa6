// Stand-in for the CDR module's building permit application (Welririx.CDR.Building): the component a building
// permit caller hands to ProcessCDR, with its agency application holding the linked components.
using Welririx.Core.Business;

namespace Welririx.CDR.Building
{
	public class BuildingApplication : AgencyComponent, IBuildingApplication
	{
		private readonly AgencyApplication _application = new AgencyApplication();

		public BuildingApplication(object key) : base("Welririx.CDR.Building.BuildingApplication", key)
		{
		}

		public IAgencyApplication Application
		{
			get { return _application; }
		}

		public void Link(IEnhancedComponent component)
		{
			_application.Link(component);
		}
	}
}
