// Stand-in for Welririx.Core.ServerApplication (application services): settings, clock and the application log.
using System;
using Welririx.Core.ConfigurationNew.Derived.UnitsOfMeasure;

namespace Welririx.Core
{
    public static partial class ServerApplication
    {
        private static readonly ConfigContext _configContext = new ConfigContext();
        private static readonly SysConfig _sysConfig = new SysConfig();

        public static ConfigContext ConfigContext
        {
            get { return _configContext; }
        }

        public static SysConfig SysConfig
        {
            get { return _sysConfig; }
        }

        /// <summary>The "UnitsOfMeasure" settings section.</summary>
        public static UnitsOfMeasureConfig UnitsOfMeasureConfig
        {
            get { return (UnitsOfMeasureConfig)_configContext.GetConfig("UnitsOfMeasure"); }
        }

        public static DateTime GetDateNow()
        {
            return DateTime.Now;
        }

        public static DateTime GetDateToday()
        {
            return DateTime.Today;
        }

        /// <summary>Writes the result with its source to standard error.</summary>
        public static void LogEntry(string source, Result result)
        {
            if (result == null)
            {
                Console.Error.WriteLine("{0}: (no result)", source);
                return;
            }
            Console.Error.WriteLine("{0}: [{1}] {2}", source, result.Code, result.Description);
        }
    }
}
