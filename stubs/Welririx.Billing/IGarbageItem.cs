// Stand-in for the Billing module (Welririx.Billing.IGarbageItem): declared with only the members this library calls.
using System;
using System.Collections;
using System.Data;

using Welririx.Core;
using Welririx.Core.AccessControl;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.Resources.RateTable;

namespace Welririx.Billing
{
	public interface IGarbageItem
	{
		double Capacity { get; }
	}
}
