// Stand-in for the Welririx.Core logging framework: a named log.
namespace Welririx.Core.Logging
{
    public interface ILog
    {
        bool IsInfoEnabled { get; }

        void InfoFormat(string format, params object[] args);
    }
}
