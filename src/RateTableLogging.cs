/*
 * Writes info-level diagnostic entries for rate table calculations to a dedicated file log. The
 * two internal entry points choose a table, an optional detail and a component, and the private
 * overload builds a prefix describing them, joins it to the caller's format and passes both to the
 * logger. The logger is set up lazily, once, under a lock, from the "RateTable" configuration, and
 * only when its log destination is FILE. Otherwise `_Log` stays null, each call re-reads the
 * configuration under the lock, and the entry is dropped.
 */
using System;
using Welririx.Billing;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.ConfigurationNew.Derived.RateTable;
using Welririx.Core.Logging;
using Welririx.Core.Logging.Appender;
using Welririx.Core.Logging.Layout;
using Welririx.Core.Logging.Logger;

namespace Welririx.Resources.RateTable
{
    /// <summary>
    /// Rate table logging.
    /// </summary>
    internal static class RateTableLogging
    {
        /// <summary>
        /// Rate table logging entry.
        /// </summary>
        /// <param name="detail">Rate table detail.</param>
        /// <param name="format">Format.</param>
        /// <param name="parameters">Parameters.</param>
        internal static void RateTableLogEntry(IRateTableDetail detail, string format, params object[] parameters)
        {
            // The detail supplies its own table and logging component, so `detail` must not be
            // null.
            RateTableLogEntry(detail.RateTableSetup, detail, detail.LoggingComponent, format, parameters);
        }

        /// <summary>
        /// Rate table logging entry.
        /// </summary>
        /// <param name="table">Rate table setup.</param>
        /// <param name="format">Format.</param>
        /// <param name="parameters">Parameters.</param>
        internal static void RateTableLogEntry(IRateTableSetup table, string format, params object[] parameters)
        {
            // No detail part is written, and the table's value formula component is described
            // instead.
            RateTableLogEntry(table, null, table.ValueFormulaComponent, format, parameters);
        }

        /// <summary>
        /// Rate table logging entry.
        /// </summary>
        /// <param name="table">Rate table setup.</param>
        /// <param name="detail">Rate table detail setup.</param>
        /// <param name="valueComponent">Assoicated component.</param>
        /// <param name="format">Format.</param>
        /// <param name="parameters">Parameters.</param>
        private static void RateTableLogEntry(IRateTableSetup table, IRateTableDetail detail, IComponent valueComponent, string format, params object[] parameters)
        {
            // Returning here avoids building any strings when no file log is configured or info
            // output is off. Reading `Log` may trigger the one-time logger setup.
            if (Log == null || Log.IsInfoEnabled == false)
            {
                return;
            }

            // Each part stays empty when its source is null, so the prefix holds only what is
            // present, e.g. "(Account n)(Table c d)" for an account with a table and no detail.
            string tableDescription = string.Empty;
            if (table != null)
            {
                tableDescription = string.Format
                (
                    "(Table {0} {1})",
                    table.RateCode.RateCode,
                    ServerApplication.SysConfig.FormatToShortDateString(table.EffectiveDate)
                );
            }

            string detailDescription = string.Empty;
            if (detail != null)
            {
                detailDescription = string.Format
                (
                    "(Detail {0} {1})",
                    detail.NodeName,
                    ServerApplication.SysConfig.FormatToShortDateString(detail.EffectiveDate)
                );
            }

            string componentDescription = string.Empty;
            // The service check comes first, so a component implementing both interfaces is
            // described as a service.
            if (valueComponent is IAccountService)
            {
                var service = valueComponent as IAccountService;
                // The placeholders are reversed on purpose, so the service code prints before the
                // account number.
                componentDescription = string.Format
                (
                    "(Service {1} {0})",
                    service.Account.Number,
                    service.ServiceOptions.Code
                );
            }
            else if (valueComponent is IAccount)
            {
                var account = valueComponent as IAccount;
                componentDescription = string.Format
                (
                    "(Account {0})",
                    account.Number
                );
            }
            else
            {
                // Any other component is described by its pretty name and primary key. A null
                // component leaves this part empty.
                if (valueComponent != null)
                {
                    componentDescription = string.Format("({0} {1})", valueComponent.PrettyName, valueComponent.PrimaryKey);
                }
            }

            string logEntry = string.Format("{0}{1}{2}", componentDescription, tableDescription, detailDescription);
            // The prefix becomes part of a format string, so its braces are doubled to print
            // literally. A node name "A{1}" becomes "A{{1}}" and prints as "A{1}", while only the
            // caller's placeholders are filled from `parameters`.
            RateTableLogEntry(string.Format("{0} : {1}", logEntry.Replace("{", "{{").Replace("}", "}}"), format), parameters);
        }

        /// <summary>
        /// Rate table logging entry.
        /// </summary>
        /// <param name="format">Format.</param>
        /// <param name="parameters">Parameters.</param>
        private static void RateTableLogEntry(string format, params object[] parameters)
        {
            // An exception from formatting, such as a placeholder with no matching parameter, or
            // from writing is caught. It is reported as a critical result through the application
            // log, so a logging failure does not reach the caller.
            try
            {
                var log = Log;
                if (log != null)
                {
                    log.InfoFormat(format, parameters);
                }
            }
            catch (Exception e)
            {
                var result = new Result(1, ResultSeverity.Critical, "An error occurred in Rate Table Calculation Logging", e);
                ServerApplication.LogEntry("RateTableLogging", result);
            }
        }

        /// <summary>
        /// Log.
        /// </summary>
        /// <value>Log.</value>
        private static ILog Log
        {
            get
            {
                // The outer check skips the lock once setup is done. The inner check makes sure
                // only one waiting thread performs the setup.
                if (_IsLoggerInitialized == false)
                {
                    lock (_LockMonitor)
                    {
                        if (_IsLoggerInitialized == false)
                        {
                            var rateTableConfig = (RateTableConfig)ServerApplication.ConfigContext.GetConfig("RateTable");
                            // Only a FILE destination configures the logger. Any other value
                            // leaves the flag false, so this check runs again on later calls.
                            if (rateTableConfig.Config.Log != null && rateTableConfig.Config.Log.Destination == Welririx.Core.ConfigurationNew.Derived.Welririx8.Welririx8Config.LogDestinationType.FILE)
                            {
                                string name = "RateTableCalculation";
                                string path = rateTableConfig.Config.Log.LogFile;
                                ResultSeverity severity = rateTableConfig.Config.Log.MinimumSeverity;

                                // The named logger gets a rolling file appender at the configured
                                // path in single mode, with the tab layout below and a level taken
                                // from the configured minimum severity.
                                var defaultLog = LogService.GetLogger(name) as DefaultLog;
                                var logger = defaultLog.Logger as DefaultLogger;

                                var fileAppender = new RollingFileAppender();
                                fileAppender.FileName = path;
                                fileAppender.RollingStyle = RollingFileAppender.RollingMode.SINGLE;
                                logger.AddAppender(fileAppender);

                                ILayout rateTableCalculationLayout = new RateTableCalculationLayout();
                                fileAppender.Layout = rateTableCalculationLayout;
                                logger.LogLevel = Welririx.Core.Result.GetLevel(severity);

                                // The flag is set after `_Log` is assigned, so the fast path never
                                // sees it true while `_Log` is still unset.
                                _Log = defaultLog;
                                _IsLoggerInitialized = true;
                            }
                        }
                    }
                }

                return _Log;
            }
        }

        #region RateTableCalculationLayout

        /// <summary>
        /// Each event is written as one line: timestamp, a tab, then the message.
        /// </summary>
        private class RateTableCalculationLayout : ILayout
        {
            public void Format(System.IO.TextWriter writer, LoggingEvent loggingEvent)
            {
                writer.WriteLine("{0}\t{1}", loggingEvent.TimeStamp, loggingEvent.Message);
            }
        }

        #endregion

        #region Private

        /// <summary>
        /// This state is shared by all callers and is guarded by `_LockMonitor` while the logger is
        /// set up.
        /// </summary>
        private static bool _IsLoggerInitialized = false;
        private static object _LockMonitor = new object();        
        private static ILog _Log;

        #endregion
    }
}
