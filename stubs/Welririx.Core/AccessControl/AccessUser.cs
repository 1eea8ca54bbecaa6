// Stand-in for the Welririx.Core component/ORM framework (the signed-in user behind Welririx.Core.AccessControl.IAccessUser):
// a user name, the batch flags and one database provider, whose connection comes from the WELRIRIX_DB setting.
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.Core.AccessControl
{
	public class AccessUser : IAccessUser, IReadOnlyComponent
	{
		private readonly DataProvider _provider;

		public AccessUser(string userName)
		{
			UserName = userName;
			_provider = new DataProvider(DataProvider.ConnectionSetting) { User = this };
		}

		public ComponentBatchFlags BatchFlags { get; set; }

		public string UserName { get; private set; }

		public bool IsLoaded
		{
			get { return true; }
		}

		public IDataProvider GetProvider()
		{
			return _provider;
		}
	}
}
