// Stand-in for the CDR (permits) module (Welririx.CDR.CodeEnforcement.ICase): declared with only the members this library calls.
using System;
using System.Collections;
using System.Data;

using Welririx.Core;
using Welririx.Core.AccessControl;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.Resources.RateTable;

namespace Welririx.CDR.CodeEnforcement
{
	public interface ICase
	{
		Welririx.CDR.IAgencyApplication Application { get; }
	}
}
