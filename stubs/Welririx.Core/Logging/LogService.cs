// Stand-in for the Welririx.Core logging framework: the registry of named logs.
using System.Collections.Concurrent;

namespace Welririx.Core.Logging
{
    public static class LogService
    {
        private static readonly ConcurrentDictionary<string, DefaultLog> _logs = new ConcurrentDictionary<string, DefaultLog>();

        /// <summary>Returns the log of this name (a DefaultLog), the same instance for each call with the name.</summary>
        public static ILog GetLogger(string name)
        {
            return _logs.GetOrAdd(name, n => new DefaultLog());
        }
    }
}
