// Stand-in for the Welririx.Core logging framework: one message handed to the appenders.
using System;

namespace Welririx.Core.Logging
{
    public class LoggingEvent
    {
        private readonly DateTime _timeStamp;
        private readonly object _message;

        public LoggingEvent(DateTime timeStamp, object message)
        {
            _timeStamp = timeStamp;
            _message = message;
        }

        public DateTime TimeStamp { get { return _timeStamp; } }

        public object Message { get { return _message; } }
    }
}
