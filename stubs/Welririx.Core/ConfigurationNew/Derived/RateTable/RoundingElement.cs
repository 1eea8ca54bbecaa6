// Stand-in for the Welririx.Core configuration framework: the <Rounding/> element of the "RateTable" settings.
using System.Xml.Linq;

namespace Welririx.Core.ConfigurationNew.Derived.RateTable
{
    public class RoundingElement
    {
        private readonly RateTableConfig.CurrencyRoundingType _steps;
        private readonly RateTableConfig.CurrencyRoundingType _detailNode;
        private readonly RateTableConfig.UsageRoundingType _convertedUOM;

        internal RoundingElement(XElement element)
        {
            _steps = RateTableConfig.ParseEnum<RateTableConfig.CurrencyRoundingType>(element, "Steps");
            _detailNode = RateTableConfig.ParseEnum<RateTableConfig.CurrencyRoundingType>(element, "DetailNode");
            _convertedUOM = RateTableConfig.ParseEnum<RateTableConfig.UsageRoundingType>(element, "ConvertedUOM");
        }

        public RateTableConfig.CurrencyRoundingType Steps { get { return _steps; } }
        public RateTableConfig.CurrencyRoundingType DetailNode { get { return _detailNode; } }
        public RateTableConfig.UsageRoundingType ConvertedUOM { get { return _convertedUOM; } }
    }
}
