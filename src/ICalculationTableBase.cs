/*
 * Declares a calculation summary component tied to one IRateTableSetup. It holds a long key, cycle
 * and usage days, and a formula's name, input and output with flags for its use. Minimum and
 * maximum charges each come paired with a used flag, alongside prorating and overage settings.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.Resources.RateTable
{
	public interface ICalculationTableBase : IComponent
	{
		long CalculationTableKey { get; set; }
		int CycleDays { get; set; }
		decimal FormulaInput { get; set; }
		bool FormulaLast { get; set; }
		string FormulaName { get; set; }
		decimal FormulaOutput { get; set; }
		bool FormulaUsed { get; set; }
		decimal MaximumCharge { get; set; }
		bool MaximumUsed { get; set; }
		decimal MinimumCharge { get; set; }
		bool MinimumUsed { get; set; }
		bool Prorated { get; set; }
		IRateTableSetup RateTable { get; set; }
		int UsageDays { get; set; }
		UseForProrating UseForProrating { get; set; }
		bool UseOverage { get; set; }
	}
}
