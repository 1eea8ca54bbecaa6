// Stand-in for the Welririx.Core logging framework: a logger with a level and a list of file appenders.
using System.Collections.Generic;
using Welririx.Core.Logging.Appender;

namespace Welririx.Core.Logging.Logger
{
    public class DefaultLogger
    {
        private readonly List<RollingFileAppender> _appenders = new List<RollingFileAppender>();
        private LogLevel _logLevel = LogLevel.Info;

        /// <summary>Events below this level are dropped; Off drops all.</summary>
        public LogLevel LogLevel
        {
            get { return _logLevel; }
            set { _logLevel = value; }
        }

        public void AddAppender(RollingFileAppender appender)
        {
            lock (_appenders)
            {
                _appenders.Add(appender);
            }
        }

        internal bool IsEnabledFor(LogLevel level)
        {
            return level != LogLevel.Off && level >= _logLevel;
        }

        /// <summary>Hands the event to every appender.</summary>
        internal void Log(LoggingEvent loggingEvent)
        {
            RollingFileAppender[] appenders;
            lock (_appenders)
            {
                appenders = _appenders.ToArray();
            }
            foreach (RollingFileAppender appender in appenders)
            {
                appender.Append(loggingEvent);
            }
        }
    }
}
