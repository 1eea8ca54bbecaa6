// Stand-in for the Welririx.Core configuration framework: the <ProcessingRules/> element of the "RateTable" settings.
using System.Xml.Linq;

namespace Welririx.Core.ConfigurationNew.Derived.RateTable
{
    public class ProcessingRulesElement
    {
        private readonly RateTableConfig.MeterSizeProcessingMode _meterSizeProcessingMode;

        internal ProcessingRulesElement(XElement element)
        {
            _meterSizeProcessingMode = RateTableConfig.ParseEnum<RateTableConfig.MeterSizeProcessingMode>(element, "MeterSizeProcessingMode");
        }

        public RateTableConfig.MeterSizeProcessingMode MeterSizeProcessingMode
        {
            get { return _meterSizeProcessingMode; }
        }
    }
}
