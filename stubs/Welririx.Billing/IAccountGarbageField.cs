// Stand-in for the Billing module (Welririx.Billing.IAccountGarbageField): declared with only the members this library calls.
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
	public interface IAccountGarbageField
	{
		ICollection AccountGarbageItems { get; }
		double QuantityAtAddress { get; }
		IGarbageField GarbageField { get; }
	}
}
