// Stand-in for the Billing module (Welririx.Billing.IAccountService): declared with only the members this library calls.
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
	public interface IAccountService : IComponent
	{
		IAccount Account { get; }
		IServiceOptions ServiceOptions { get; }
		ICalculationContext CalculationContext { get; }
		DataTable ConsumptionData { get; }
		DateTime StartDateTime { get; }
		DateTime StopDateTime { get; }
		ICollection AccountQuantityFields { get; }
		ICollection AccountGarbageFields { get; }
	}
}
