// Stand-in for the Welririx.Core logging framework: the log that LogService hands out, writing through its DefaultLogger.
using System;
using System.Globalization;
using Welririx.Core.Logging.Logger;

namespace Welririx.Core.Logging
{
    public class DefaultLog : ILog
    {
        private readonly DefaultLogger _logger = new DefaultLogger();

        /// <summary>The DefaultLogger that holds this log's level and appenders.</summary>
        public object Logger
        {
            get { return _logger; }
        }

        public bool IsInfoEnabled
        {
            get { return _logger.IsEnabledFor(LogLevel.Info); }
        }

        public void InfoFormat(string format, params object[] args)
        {
            if (IsInfoEnabled)
            {
                _logger.Log(new LoggingEvent(DateTime.Now, string.Format(CultureInfo.CurrentCulture, format, args)));
            }
        }
    }
}
