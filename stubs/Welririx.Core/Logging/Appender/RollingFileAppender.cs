// Stand-in for the Welririx.Core logging framework: an appender that adds each event to a file through its layout.
using System;
using System.IO;
using Welririx.Core.Logging.Layout;

namespace Welririx.Core.Logging.Appender
{
    public class RollingFileAppender
    {
        /// <summary>SINGLE: one file that keeps growing (never rolled over).</summary>
        public enum RollingMode
        {
            SINGLE
        }

        private readonly object _lock = new object();

        public string FileName { get; set; }

        public RollingMode RollingStyle { get; set; }

        /// <summary>Writes each event, line end included; without a layout the message is written as a line.</summary>
        public ILayout Layout { get; set; }

        /// <summary>Appends the event to the end of FileName (folders made as needed).</summary>
        internal void Append(LoggingEvent loggingEvent)
        {
            if (string.IsNullOrWhiteSpace(FileName))
            {
                throw new InvalidOperationException("RollingFileAppender has no FileName.");
            }
            lock (_lock)
            {
                string path = Path.GetFullPath(FileName);
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                using (StreamWriter writer = File.AppendText(path))
                {
                    if (Layout != null)
                    {
                        Layout.Format(writer, loggingEvent);
                    }
                    else
                    {
                        writer.WriteLine(loggingEvent.Message);
                    }
                }
            }
        }
    }
}
