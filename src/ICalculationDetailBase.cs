/*
 * Declares one calculation record as a component. It holds the node it was computed for, the dates
 * and day counts it covers, usage and converted units, minimum and maximum charges, and the full
 * and prorated amounts. Step data sits in ten fixed, numbered slots for each of charge, usage and
 * prorated units. This matches the ten RateStep and RateForStep pairs of IRateTableDetailBase.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.Resources.RateTable
{
	public interface ICalculationDetailBase : IComponent
	{
		double ConvertedUnits { get; set; }
		int DaysBetweenReads { get; set; }
		DateTime EffectiveDate { get; set; }
		DateTime EffectiveToDate { get; set; }
		decimal FullAmount { get; set; }
		decimal MaximumCharge { get; set; }
		decimal MinimumCharge { get; set; }
		/// <summary>
		/// Shares its name with IRateTableDetailBase.NumberOfSteps; the example's plan review node
		/// sets that to 1 and fills only RateStep1 and RateForStep1.
		/// </summary>
		int NumberOfSteps { get; set; }
		int NumberServiceDays { get; set; }
		int NumberUsageDays { get; set; }
		decimal ProratedAmount { get; set; }
		int RatePerUnit { get; set; }
		/// <summary>
		/// Typed as the full IRateTableDetail, so a record can reach the node's own settings and
		/// per-run values.
		/// </summary>
		IRateTableDetail RateTableDetail { get; set; }
		string RateTableRateCode { get; set; }
		int StandardCycleDays { get; set; }
		double TotalBillableUsage { get; set; }
		string UnitOfMeasure { get; set; }
		/// <summary>
		/// The ten step charges are decimal, like the amounts above, while the step usage and
		/// prorated units below are double.
		/// </summary>
		decimal FirstStepCharge { get; set; }
		decimal SecondStepCharge { get; set; }
		decimal ThirdStepCharge { get; set; }
		decimal FourthStepCharge { get; set; }
		decimal FifthStepCharge { get; set; }
		decimal SixthStepCharge { get; set; }
		decimal SeventhStepCharge { get; set; }
		decimal EighthStepCharge { get; set; }
		decimal NinthStepCharge { get; set; }
		decimal TenthStepCharge { get; set; }
		double FirstStepUsage { get; set; }
		double SecondStepUsage { get; set; }
		double ThirdStepUsage { get; set; }
		double FourthStepUsage { get; set; }
		double FifthStepUsage { get; set; }
		double SixthStepUsage { get; set; }
		double SeventhStepUsage { get; set; }
		double EighthStepUsage { get; set; }
		double NinthStepUsage { get; set; }
		double TenthStepUsage { get; set; }
		double ProratedFirstStepUnits { get; set; }
		double ProratedSecondStepUnits { get; set; }
		double ProratedThirdStepUnits { get; set; }
		double ProratedFourthStepUnits { get; set; }
		double ProratedFifthStepUnits { get; set; }
		double ProratedSixthStepUnits { get; set; }
		double ProratedSeventhStepUnits { get; set; }
		double ProratedEighthStepUnits { get; set; }
		double ProratedNinthStepUnits { get; set; }
		double ProratedTenthStepUnits { get; set; }
	}
}
