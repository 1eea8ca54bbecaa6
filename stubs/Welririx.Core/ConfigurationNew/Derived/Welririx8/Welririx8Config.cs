// Stand-in for the Welririx.Core configuration framework: the Welririx8 settings section; only its log destination enum is used.
namespace Welririx.Core.ConfigurationNew.Derived.Welririx8
{
    public static class Welririx8Config
    {
        public enum LogDestinationType
        {
            NONE,
            FILE,
            EVENTLOG
        }
    }
}
