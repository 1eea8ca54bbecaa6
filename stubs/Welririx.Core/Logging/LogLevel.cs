// Stand-in for the Welririx.Core logging framework: logging levels, lowest first.
namespace Welririx.Core.Logging
{
    public enum LogLevel
    {
        Debug,
        Info,
        Warn,
        Error,
        Fatal,
        Off
    }
}
