// Stand-in for the Welririx.Core configuration framework: the root element of the "RateTable" settings section.
using System.Xml.Linq;

namespace Welririx.Core.ConfigurationNew.Derived.RateTable
{
    public class RateTableConfigElement
    {
        private readonly SourcesElement _serviceBased;
        private readonly SourcesElement _oneoffCharge;
        private readonly SourcesElement _buildingPermits;
        private readonly SourcesElement _codeEnforcement;
        private readonly SourcesElement _license;
        private readonly SourcesElement _planning;
        private readonly SourcesElement _project;
        private readonly SourcesElement _tradeLicense;
        private readonly SourcesElement _usePermits;
        private readonly ProcessingRulesElement _processingRules;
        private readonly LogElement _log;
        private readonly RoundingElement _rounding;

        internal RateTableConfigElement(XElement root)
        {
            _serviceBased = new SourcesElement(root.Element("ServiceBased"));
            _oneoffCharge = new SourcesElement(root.Element("OneoffCharge"));
            _buildingPermits = new SourcesElement(root.Element("BuildingPermits"));
            _codeEnforcement = new SourcesElement(root.Element("CodeEnforcement"));
            _license = new SourcesElement(root.Element("License"));
            _planning = new SourcesElement(root.Element("Planning"));
            _project = new SourcesElement(root.Element("Project"));
            _tradeLicense = new SourcesElement(root.Element("TradeLicense"));
            _usePermits = new SourcesElement(root.Element("UsePermits"));

            // Absent optional sections stay null, as the callers test for.
            XElement element = root.Element("ProcessingRules");
            _processingRules = (element == null) ? null : new ProcessingRulesElement(element);
            element = root.Element("Log");
            _log = (element == null) ? null : new LogElement(element);
            element = root.Element("Rounding");
            _rounding = (element == null) ? null : new RoundingElement(element);
        }

        public SourcesElement ServiceBased { get { return _serviceBased; } }
        public SourcesElement OneoffCharge { get { return _oneoffCharge; } }
        public SourcesElement BuildingPermits { get { return _buildingPermits; } }
        public SourcesElement CodeEnforcement { get { return _codeEnforcement; } }
        public SourcesElement License { get { return _license; } }
        public SourcesElement Planning { get { return _planning; } }
        public SourcesElement Project { get { return _project; } }
        public SourcesElement TradeLicense { get { return _tradeLicense; } }
        public SourcesElement UsePermits { get { return _usePermits; } }
        public ProcessingRulesElement ProcessingRules { get { return _processingRules; } }
        public LogElement Log { get { return _log; } }
        public RoundingElement Rounding { get { return _rounding; } }
    }
}
