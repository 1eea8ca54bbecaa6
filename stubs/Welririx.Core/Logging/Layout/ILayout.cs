// Stand-in for the Welririx.Core logging framework: formats a logging event for an appender.
using System.IO;

namespace Welririx.Core.Logging.Layout
{
    public interface ILayout
    {
        void Format(TextWriter writer, LoggingEvent loggingEvent);
    }
}
