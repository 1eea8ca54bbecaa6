// Stand-in for the Welririx.Core configuration framework: the <Log/> element of the "RateTable" settings (calculation log).
using System;
using System.Xml.Linq;
using Welririx.Core.ConfigurationNew.Derived.Welririx8;

namespace Welririx.Core.ConfigurationNew.Derived.RateTable
{
    public class LogElement
    {
        private readonly Welririx8Config.LogDestinationType _destination;
        private readonly string _logFile;
        private readonly string _minimumSeverity;

        internal LogElement(XElement element)
        {
            _destination = RateTableConfig.ParseEnum<Welririx8Config.LogDestinationType>(element, "Destination");
            _logFile = (string)element.Attribute("LogFile") ?? string.Empty;
            _minimumSeverity = (string)element.Attribute("MinimumSeverity");
        }

        public Welririx8Config.LogDestinationType Destination
        {
            get { return _destination; }
        }

        public string LogFile
        {
            get { return _logFile; }
        }

        /// <summary>Read when asked for, so that a severity name is only checked against ResultSeverity when the log is used.</summary>
        public ResultSeverity MinimumSeverity
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_minimumSeverity))
                {
                    return default(ResultSeverity);
                }
                return (ResultSeverity)Enum.Parse(typeof(ResultSeverity), _minimumSeverity.Trim(), true);
            }
        }
    }
}
