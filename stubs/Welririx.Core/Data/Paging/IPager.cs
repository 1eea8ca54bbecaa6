// Stand-in for the Welririx.Core component/ORM framework (Welririx.Core.Data.Paging.IPager): declared with only the members this library calls.
using System;
using System.Collections;
using System.Data;

using Welririx.Core;
using Welririx.Core.AccessControl;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.Resources.RateTable;

namespace Welririx.Core.Data.Paging
{
	public interface IPager
	{
	}
}
