// Stand-in for the Welririx.Core component/ORM framework (Welririx.Core.Attributes.ClientVisibility): marks who may see a member.
using System;

namespace Welririx.Core.Attributes
{
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public class ClientVisibility : Attribute
	{
		public enum VisibilityLevel
		{
			Application, BusinessLogic, ClientAssembly, ComponentCanRead, Developer, Diagnostics, Framework, Hidden, Internal, InternalVisibility, None, PrivateVisibility, ReadOnly, Subsystem
		}

		public ClientVisibility(VisibilityLevel level)
		{
			this.Level = level;
		}

		public VisibilityLevel Level { get; private set; }
	}
}
