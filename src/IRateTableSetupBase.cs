/*
 * A rate table under one IRateCode, effective from EffectiveDate, with minimum and maximum
 * charges, a number of decimals and a percent increase. The example sets MinimumCharge to 75.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.Resources.RateTable
{
	public interface IRateTableSetupBase : IComponent
	{
		DateTime EffectiveDate { get; set; }
		decimal MaximumCharge { get; set; }
		decimal MinimumCharge { get; set; }
		DateTime NewEffectiveDate { get; set; }
		int NumberOfDecimals { get; set; }
		double PercentIncrease { get; set; }
		IRateCode RateCode { get; set; }
		int RateTableSetupKey { get; set; }
	}
}
