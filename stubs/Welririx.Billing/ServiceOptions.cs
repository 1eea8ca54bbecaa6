// Stand-in for the Billing module's service options of an account service (the type of IAccountService.ServiceOptions).
namespace Welririx.Billing
{
	public class ServiceOptions : IServiceOptions
	{
		public ServiceOptions(string code)
		{
			Code = code;
		}

		public string Code { get; private set; }
	}
}
