// Stand-in for the Welririx.Core configuration framework: the "RateTable" settings section (config/RateTable.xml).
using System;
using System.Xml.Linq;

namespace Welririx.Core.ConfigurationNew.Derived.RateTable
{
    /// <summary>The RateTable settings, as returned by ServerApplication.ConfigContext.GetConfig("RateTable").</summary>
    public class RateTableConfig
    {
        public enum MeterSizeProcessingMode
        {
            Unset,
            SplitByService,
            UseLargestMeterSize,
            UseSmallestMeterSize,
            SumAllMeterSizes,
            AverageAllMeterSizes
        }

        public enum CurrencyRoundingType
        {
            None,
            DecimalTwo,
            IntegerNearest,
            DecimalTwoDown,
            IntegerDown
        }

        public enum UsageRoundingType
        {
            None,
            Integer,
            IntegerDown
        }

        private readonly RateTableConfigElement _config;

        internal RateTableConfig(XElement root)
        {
            _config = new RateTableConfigElement(root);
        }

        public RateTableConfigElement Config
        {
            get { return _config; }
        }

        /// <summary>Reads an enum attribute by member name (case ignored); a missing or empty attribute gives the enum's first member.</summary>
        internal static T ParseEnum<T>(XElement element, string attributeName) where T : struct
        {
            string text = (string)element.Attribute(attributeName);
            if (string.IsNullOrWhiteSpace(text))
            {
                return default(T);
            }
            return (T)Enum.Parse(typeof(T), text.Trim(), true);
        }
    }
}
