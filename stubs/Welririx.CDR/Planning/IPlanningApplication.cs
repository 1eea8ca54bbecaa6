// Stand-in for the CDR (permits) module (Welririx.CDR.Planning.IPlanningApplication): declared with only the members this library calls.
using System;
using System.Collections;
using System.Data;

using Welririx.Core;
using Welririx.Core.AccessControl;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.Resources.RateTable;

namespace Welririx.CDR.Planning
{
	public interface IPlanningApplication
	{
		Welririx.CDR.IAgencyApplication Application { get; }
	}
}
