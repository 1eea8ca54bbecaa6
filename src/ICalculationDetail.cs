/*
 * Adds nothing to ICalculationDetailBase; it is the type
 * IRateTableDetail.CalculateNodeChargeAmount hands back through its out parameter.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.Resources.RateTable
{
	public interface ICalculationDetail : ICalculationDetailBase
	{
	}
}
