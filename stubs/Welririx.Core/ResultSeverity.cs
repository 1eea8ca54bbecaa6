// Stand-in for the Welririx.Core component/ORM framework (Welririx.Core.ResultSeverity): ordered from success to fatal.
namespace Welririx.Core
{
	public enum ResultSeverity
	{
		Success = 0,
		Information,
		Warning,
		ErrorDisplay,
		Error,
		Major,
		Severe,
		Critical,
		Fatal
	}
}
