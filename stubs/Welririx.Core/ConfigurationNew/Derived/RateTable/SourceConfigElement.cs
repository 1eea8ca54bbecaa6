// Stand-in for the Welririx.Core configuration framework: one node source entry (<Source .../>) of the "RateTable" settings.
using System.Xml.Linq;

namespace Welririx.Core.ConfigurationNew.Derived.RateTable
{
    public class SourceConfigElement
    {
        private readonly string _name;
        private readonly string _nodeSource;
        private readonly string _description;
        private readonly string _moniker;

        internal SourceConfigElement(XElement source)
        {
            _name = (string)source.Attribute("Name") ?? string.Empty;
            _nodeSource = (string)source.Attribute("NodeSource") ?? string.Empty;
            _description = (string)source.Attribute("Description") ?? string.Empty;
            _moniker = (string)source.Attribute("Moniker") ?? string.Empty;
        }

        public string Name { get { return _name; } }
        public string NodeSource { get { return _nodeSource; } }
        public string Description { get { return _description; } }
        public string Moniker { get { return _moniker; } }
    }
}
