using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Linq;

using Welririx.Billing;
using Welririx.Core;
using Welririx.Core.AccessControl;
using Welririx.Core.Business;
using Welririx.Core.ConfigurationNew.Derived.RateTable;

namespace Welririx.Resources.RateTable
{
    public class ProcessUtility : ProcessBase, IProcessUtility, IProcessBase
    {
        private IAccount _account;

        private IAccountService _accountService;

        private IAccountGarbageField _accountGarbageField;

        private IAccountQuantityField _accountQuantityField;

        private readonly ListDictionary _compCollection = new ListDictionary();

        private ArrayList _meterSizes = new ArrayList();

        /// <summary>
        /// A percentage out of 100. The default leaves usage unscaled.
        /// </summary>
        private double _serviceConsumptionPercentage = 100d;

        private StringDictionary _ldWasteTypes = new StringDictionary();

        private bool _negConsumption = NullDefault.BoolDefault;

        /// <summary>
        /// Initializes a new instance of the <see cref="ProcessUtility"/> class.
        /// </summary>
        /// <param name="currentUser">The current user.</param>
        public ProcessUtility(IAccessUser currentUser)
        {
            _currentUser = currentUser;
            // The position of each entry is significant: IsSpecialNode and ValidateExclusionList
            // switch on the index returned by IndexOf, so inserting or reordering entries here
            // shifts which handler each node source reaches.
            _exclusionList.Add("WaterMeter.Size");
            _exclusionList.Add("QuantityField.Title");
            _exclusionList.Add("QuantityItem.Capacity");
            _exclusionList.Add("GarbageField.Title");
            _exclusionList.Add("GarbageItem.Capacity");
            _exclusionList.Add("AccountService.AccountTWFields.TradeWasteFieldKey.TradeWasteType.Code");
        }

        public IAccount Account
        {
            get { return _account; }
            set { _account = value; }
        }

        public IAccountService AccountService
        {
            get { return _accountService; }
            set { _accountService = value; }
        }

        public ArrayList MeterSizes
        {
            get { return _meterSizes; }
            set { _meterSizes = value; }
        }

        public StringDictionary WasteTypes
        {
            get { return _ldWasteTypes; }
            set { _ldWasteTypes = value; }
        }

        public IComponent FormulaComponent
        {
            get { return _formulaComponent; }
            set { _formulaComponent = value; }
        }

        public DateTime BillingPeriodFrom
        {
            get { return EffectivePeriodBegin; }
            set { EffectivePeriodBegin = value; }
        }

        public DateTime BillingPeriodTo
        {
            get { return EffectivePeriodEnd; }
            set { EffectivePeriodEnd = value; }
        }

        public int BillingPeriodDays
        {
            get { return NumberEffectiveDays; }
            set { NumberEffectiveDays = value; }
        }

        public double ServiceConsumptionPercentage
        {
            get { return _serviceConsumptionPercentage; }
            set { _serviceConsumptionPercentage = value; }
        }

        public int NumberServiceDays
        {
            get { return NumberChargeDays; }
            set { NumberChargeDays = value; }
        }

        /// <summary>
        /// These aliases map onto base-class day counts. Left at the null default,
        /// ProcessRateTableWithCollection fills them from BillingPeriodDays.
        /// </summary>
        public int DaysBetweenReads
        {
            get { return NumberStepRateDays; }
            set { NumberStepRateDays = value; }
        }

        public IServiceDatesForBillType BillTypeServiceDates { get; set; }

        public override bool IsFinalCalculation
        {
            get
            {
                bool isFinal = false;

                // A null account is treated as not final.
                if (_account != null && _account.Status == AccountStatus.Final)
                {
                    isFinal = true;
                }

                return isFinal;
            }
        }

        public bool NegConsumption
        {
            get { return _negConsumption; }
            set { _negConsumption = value; }
        }

        public override Result ProcessRateTableForBatchProcess(IComponent callingProcess, ArrayList calcDetailParams)
        {
            var ret = Result.Success;
            _callingProcess = callingProcess;
            // Unlike the collection path, this path does not default the step-rate or charge days
            // from BillingPeriodDays.
            TotalChargeAmount = NullDefault.DecimalDefault;

            ret += ProcessRateTable(ref calcDetailParams);

            if (ret.IsSuccess)
            {
                // The moniker cache is kept when processing fails, so components resolved in a
                // failed run are reused by the next call on this instance.
                _compCollection.Clear();
            }

            return ret;
        }

        public override Result ProcessRateTableWithCollection(IComponent callingProcess, ref ICalculationDetailCollection calcDetails)
        {
            var ret = Result.Success;
            _callingProcess = callingProcess;

            // Unset step-rate and charge day counts fall back to the whole billing period.
            if (NumberStepRateDays == NullDefault.IntDefault)
            {
                NumberStepRateDays = BillingPeriodDays;
            }

            if (NumberChargeDays == NullDefault.IntDefault)
            {
                NumberChargeDays = BillingPeriodDays;
            }

            TotalChargeAmount = NullDefault.DecimalDefault;

            ret += ProcessRateTable(ref calcDetails);

            if (ret.IsSuccess)
            {
                _compCollection.Clear();
            }

            return ret;
        }

        public override Result RequestLoadedComponent(string moniker, out IComponent component)
        {
            var ret = Result.Success;
            component = null;

            // The null-default moniker returns success with a null component.
            if (moniker != NullDefault.StringDefault)
            {
                if (!_compCollection.Contains(moniker))
                {
                    // Only monikers that resolve are cached. Unknown monikers return success with
                    // a null component and are searched again on every request.
                    ret += IdentifyComponent(moniker, out component);
                }
                else
                {
                    component = (IComponent)_compCollection[moniker];
                }
            }

            return ret;
        }

        public bool IsSpecialNode(string nodeSource)
        {
            bool isSpecial = false;

            // A node counts as special only when it has more than one value. A source not in the
            // list (index -1) is never special.
            switch (_exclusionList.IndexOf(nodeSource))
            {
                case 0:
                    isSpecial = MeterSizes != null && MeterSizes.Count > 1;
                    break;

                case 1:
                    isSpecial = AccountService.AccountQuantityFields != null && AccountService.AccountQuantityFields.Count > 1;
                    break;

                case 2:
                    // Reads the field that the most recent ProcessQuantityField run selected.
                    isSpecial = _accountQuantityField.AccountQuantityItems != null && _accountQuantityField.AccountQuantityItems.Count > 1;
                    break;

                case 3:
                    isSpecial = AccountService.AccountGarbageFields != null && AccountService.AccountGarbageFields.Count > 1;
                    break;

                case 4:
                    isSpecial = _accountGarbageField.AccountGarbageItems != null && _accountGarbageField.AccountGarbageItems.Count > 1;
                    break;

                case 5:
                    isSpecial = WasteTypes != null && WasteTypes.Count > 1;
                    break;
            }

            return isSpecial;
        }

        public override Result ValidateExclusionList(IRateTableSetup rateTableSetup, string nodeSource, IRateTableDetail child, IEnumerable<IRateTableDetail> rateDetails, ref double chargeAmount)
        {
            var ret = Result.Success;

            // A source not in the list matches no case and returns success with chargeAmount
            // untouched.
            switch (_exclusionList.IndexOf(nodeSource))
            {
                case 0:
                    ret += ProcessMeterSize(rateTableSetup, child, rateDetails, ref chargeAmount);
                    break;

                case 1:
                    ret += ProcessQuantityField(rateTableSetup, child, rateDetails, ref chargeAmount);
                    break;

                case 2:
                    ret += ProcessQuantityItem(rateTableSetup, child, rateDetails, ref chargeAmount);
                    break;

                case 3:
                    ret += ProcessGarbageField(rateTableSetup, child, rateDetails, ref chargeAmount);
                    break;

                case 4:
                    ret += ProcessGarbageItem(rateTableSetup, child, rateDetails, ref chargeAmount);
                    break;

                case 5:
                    ret += ProcessTradeWasteTypes(rateTableSetup, child, rateDetails, ref chargeAmount);
                    break;
            }

            return ret;
        }

        public override Result SetCalculationContext(IRateTableDetail detail, double lastNodeAmount, double totalChargeAmount)
        {
            var ret = Result.Success;

            // Without a service or calculation context the values are dropped and the call still
            // succeeds.
            if (AccountService != null && AccountService.CalculationContext != null)
            {
                AccountService.CalculationContext.RateDetailInProcess = detail;
                AccountService.CalculationContext.LastNodeAmount = lastNodeAmount;
                AccountService.CalculationContext.TotalChargeAmount = totalChargeAmount;
            }

            return ret;
        }

        /// <summary>
        /// The comparison window is the effective period clipped to the service's start and stop.
        /// For example, a period from day 1 to day 30 with service starting on day 10 gives a
        /// window from day 10 to day 30, with serviceStarted true, before the bill type adjusts the
        /// dates.
        /// </summary>
        public override void GetRateUsageComparisonDays(out DateTime startDate, out DateTime endDate)
        {
            if (AccountService != null)
            {
                bool serviceStarted = false;
                bool serviceStopped = false;

                startDate = EffectivePeriodBegin;

                if (AccountService.StartDateTime != NullDefault.DateTimeDefault && AccountService.StartDateTime > EffectivePeriodBegin)
                {
                    startDate = AccountService.StartDateTime;
                    serviceStarted = true;
                }

                endDate = EffectivePeriodEnd;

                if (AccountService.StopDateTime != NullDefault.DateTimeDefault && AccountService.StopDateTime < EffectivePeriodEnd)
                {
                    endDate = AccountService.StopDateTime;
                    serviceStopped = true;
                }

                if (BillTypeServiceDates != null)
                {
                    BillTypeServiceDates.ModifyDatesForServiceStartStop(ref startDate, ref endDate, serviceStarted, serviceStopped);
                }
            }
            else
            {
                // Without a service the base class decides the window.
                base.GetRateUsageComparisonDays(out startDate, out endDate);
            }
        }

        private Result IdentifyComponent(string moniker, out IComponent foundComponent)
        {
            var ret = Result.Success;
            IComponent component = null;

            // Matching order is account, then service, then calling process, and the first match
            // wins.
            if (Account != null && Account.MonikerName.Equals(moniker))
            {
                component = Account;
            }
            else if (AccountService != null && AccountService.MonikerName.Equals(moniker))
            {
                component = AccountService;
            }
            else if (_callingProcess != null && _callingProcess.MonikerName.Equals(moniker))
            {
                component = _callingProcess;
            }

            if (ret.IsSuccess && component != null)
            {
                _compCollection.Add(moniker, component);
            }

            foundComponent = component;

            return ret;
        }

            #region private methods

        /// <summary>
        /// Gets the rate table configuration parameters.
        /// </summary>
        /// <value>
        /// The rate table configuration.
        /// </value>
        public RateTableConfig RateTableConfiguration
        {
            get
            {
                // Loaded once per instance on first access, then reused.
                return
                    _rateTableConfiguration ??
                    (_rateTableConfiguration = (RateTableConfig)ServerApplication.ConfigContext.GetConfig("RateTable"));
            }
        }

        /// <summary>
        /// Gets or sets the meter size processing mode, as configured.
        /// </summary>
        /// <value>
        /// The meter size processing mode.
        /// </value>
        public RateTableConfig.MeterSizeProcessingMode MeterSizeProcessingMode
        {
            get
            {
                // Resolved from configuration on first read and cached. A value assigned through
                // the setter replaces it for this instance.
                if (!_meterSizeProcessingMode.HasValue)
                {
                    _meterSizeProcessingMode =
                        ((RateTableConfiguration.Config.ProcessingRules != null)
                        ? RateTableConfiguration.Config.ProcessingRules.MeterSizeProcessingMode
                        : RateTableConfig.MeterSizeProcessingMode.Unset);
                }

                return _meterSizeProcessingMode.Value;
            }
            set
            {
                _meterSizeProcessingMode = value;
            }
        }
        

        private RateTableConfig _rateTableConfiguration;

        private RateTableConfig.MeterSizeProcessingMode? _meterSizeProcessingMode;

        /// <summary>
        /// Processes the meter size when there is more than one meter size for the account line entry.
        /// </summary>
        /// <param name="rateTableSetup">The rate table object currently loaded.</param>
        /// <param name="child">The child rate detail node.</param>
        /// <param name="rateDetails">The collection of rate detail info objects.</param>
        /// <param name="chargeAmount">The current charge amount of the entry in process.</param>
        /// <returns>Result value indicating success or failure of the method.</returns>
        private Result ProcessMeterSize(IRateTableSetup rateTableSetup, IRateTableDetail child, IEnumerable<IRateTableDetail> rateDetails, ref double chargeAmount)
        {
            var ret = Result.Success;

            // Node keys are the double's ToString form, so they follow the current culture's
            // number format. A size of 1.0 becomes "1".
            Func<object, string> converter = input => Converter.CastToDouble(input).ToString();

            // A single size is charged straight into chargeAmount with no mode handling. A null or
            // empty list charges nothing and leaves chargeAmount unchanged and the result
            // successful.
            if (MeterSizes != null && MeterSizes.Count == 1)
            {
                ret += rateTableSetup.ProcessCurrentNode(converter(MeterSizes[0]), child, rateDetails, ref chargeAmount);
            }
            else if (MeterSizes != null && MeterSizes.Count > 1)
            {
                // Per-size charging starts from a zeroed CumulativeChargeAmount. The saved amount
                // is added back afterwards, so the cumulative total ends as the saved amount plus
                // whatever the sizes accumulated.
                double cumulativeChargeAmount = rateTableSetup.CumulativeChargeAmount;
                rateTableSetup.CumulativeChargeAmount = 0;
                // Sizes are charged into a separate accumulator that is added to chargeAmount
                // once, so averaging divides only the meter-size part. For example, sizes charging
                // 10 and 20 add 15 in average mode and 30 in sum mode.
                double meterSizeChargeAmount = 0;

                switch (MeterSizeProcessingMode)
                {
                    case RateTableConfig.MeterSizeProcessingMode.SplitByService:  // Split consumption between meter sizes.
                        ret += ProcessSplitMeterSizes(rateTableSetup, child, rateDetails, ref meterSizeChargeAmount);
                        break;

                    case RateTableConfig.MeterSizeProcessingMode.UseLargestMeterSize:
                    case RateTableConfig.MeterSizeProcessingMode.UseSmallestMeterSize:

                        {
                            var sizes = MeterSizes.Cast<object>().Select(x => Converter.CastToDouble(x));
                            // Only one size is charged in these modes, chosen by numeric
                            // comparison of the converted doubles.
                            string sizeToProcess =
                                ((MeterSizeProcessingMode == RateTableConfig.MeterSizeProcessingMode.UseLargestMeterSize)
                                ? sizes.Max()
                                : sizes.Min()).ToString();

                            ret += rateTableSetup.ProcessCurrentNode(sizeToProcess, child, rateDetails, ref meterSizeChargeAmount);
                        }
                        break;

                    case RateTableConfig.MeterSizeProcessingMode.SumAllMeterSizes: // Sum all meter sizes (expected/normal mode).
                    case RateTableConfig.MeterSizeProcessingMode.AverageAllMeterSizes: // Average all meter sizes (unexpected, but potentially required mode).
                    // Unset, which is also what a configuration without ProcessingRules yields,
                    // and any unlisted mode all take the summing path.
                    case RateTableConfig.MeterSizeProcessingMode.Unset:
                    default:
                        {
                            for (int i = 0; i < MeterSizes.Count; i++)
                            {
                                ret += rateTableSetup.ProcessCurrentNode(converter(MeterSizes[i]), child, rateDetails, ref meterSizeChargeAmount);

                                if (!ret.IsSuccess)
                                {
                                    break;
                                }
                            }

                            if (MeterSizeProcessingMode == RateTableConfig.MeterSizeProcessingMode.AverageAllMeterSizes)
                            {
                                // The divisor is the full MeterSizes count, taken after the loop
                                // has finished or stopped.
                                meterSizeChargeAmount = meterSizeChargeAmount / MeterSizes.Count;
                            }
                        }
                        break;
                }

                rateTableSetup.CumulativeChargeAmount += cumulativeChargeAmount;
                chargeAmount = chargeAmount + meterSizeChargeAmount;
            }

            // This error is appended whenever any path above failed, including the single-size
            // case.
            if (!ret.IsSuccess)
            {
                ret += new Result(this, 4577006, ResultSeverity.Error, "Unable to calculate charge amount in ProcessMeterSize().");
            }

            return ret;
        }

        /// <summary>
        /// Processes multiple meter sizes by summing together all consumption for the same meter size and calculating the charge for each meter size using the
        /// un-charged sum of consumption.
        /// </summary>
        /// <param name="rateTableSetup">The rate table object currently loaded.</param>
        /// <param name="child">The child rate detail node.</param>
        /// <param name="rateDetails">The collection of rate detail info objects.</param>
        /// <param name="nodeAmount">The current charge amount of the entry in process.</param>
        /// <returns>Result value indicating success or failure of the method.</returns>
        private Result ProcessSplitMeterSizes(IRateTableSetup rateTableSetup, IRateTableDetail child, IEnumerable<IRateTableDetail> rateDetails, ref double nodeAmount)
        {
            var ret = Result.Success;

            // Enumerate the available service consumption data (summed readings).
            IEnumerable<DataRow> serviceReadings = AccountService.ConsumptionData.Rows.Cast<DataRow>();

            // Validate not subtractive.
            if (serviceReadings.Any(x => Converter.CastToString(x["SUBTRACTIVE"] ?? "N").Equals("Y")))
            {
                return new Result(-1, ResultSeverity.Error, "Account not billed. Rate table cannot split consumption per meter size for services containing a subtractive meter.");
            }

            // Group the service readings by component key (*assume* each unique meter has a unique service ID).
            var componentKeys = serviceReadings.GroupBy(row => Converter.CastToDouble(row["COMPKEY"]));

            Func<object, string> converter = input => Converter.CastToDouble(input).ToString();

            // RangeBasedUnits is overwritten per meter. The saved value is restored after the
            // loop, which also runs when the loop breaks on failure.
            double rangeBasedUnits = RangeBasedUnits;

            // Sum consumption for all readings of each meter (service).
            foreach (var serviceKey in componentKeys)
            {
                RangeBasedUnits = CalculateTotalBillableConsumption(serviceKey);

                // Find a reading for the sizing of the meter.
                string constraint = "COMPKEY = " + serviceKey.Key;
                // The filter is built from the key's default string form, and only the first
                // matching row's METERSZ decides the size charged for that meter.
                var readings = AccountService.ConsumptionData.Select(constraint);

                // Process (chargeable) meter size based on meter's recorded consumption.
                ret += rateTableSetup.ProcessCurrentNode(converter(readings[0]["METERSZ"]), child, rateDetails, ref nodeAmount);

                if (!ret.IsSuccess)
                {
                    break;
                }
            }

            RangeBasedUnits = rangeBasedUnits;

            return ret;
        }
        /// <summary>
        /// Calculates the total billable consumption based on the readings specified.
        /// </summary>
        /// <param name="meterReadings">The service readings to calculate total consumption based on (one meter).</param>
        /// <returns>Billable consumption for <paramref name="meterReadings"/>.</returns>
        private double CalculateTotalBillableConsumption(IEnumerable<DataRow> meterReadings)
        {
            // Billable usage for one meter. A reading whose MOVEINREADINGKEY equals its READINGKEY
            // adds 0. For example, 1000 cubic feet at a reading percentage of 50 with
            // ServiceConsumptionPercentage 80 gives 1000 * 0.5 * 0.8 = 400. A subtractive reading
            // would then contribute -400.
            return meterReadings.Sum(reading =>
            {
                if (Converter.CastToInt(reading["MOVEINREADINGKEY"]) == Converter.CastToInt(reading["READINGKEY"]))
                {
                    // Exclude moving-in readings.
                    return 0;
                }

                double blUsageCubicFoot = Converter.CastToDouble(reading["BLUSAGECUBICFT"]);
                double consumptionPercentage = Converter.CastToDouble(reading["CONSUMPTIONPERCENTAGE"]);

                // The service percentage is applied only together with a positive reading
                // percentage. A zero or negative reading percentage leaves the full usage, with no
                // service percentage applied either.
                if (consumptionPercentage > 0)
                {
                    blUsageCubicFoot = blUsageCubicFoot * (consumptionPercentage / 100) * (ServiceConsumptionPercentage / 100);
                }

                var subtractive = Converter.CastToString(reading["SUBTRACTIVE"]);

                if ((subtractive != null) && subtractive.Equals("Y"))
                {
                    blUsageCubicFoot *= -1;
                }

                return blUsageCubicFoot;
            });
        }

        /// <summary>
        /// Processes each account quantity field by name for evaluation within the rate table.
        /// </summary>
        /// <param name="rateTableSetup">The rate table object currently loaded.</param>
        /// <param name="child">The child rate detail node.</param>
        /// <param name="rateDetails">The collection of rate detail info objects.</param>
        /// <param name="chargeAmount">The current charge amount of the entry in process.</param>
        /// <returns>Result value indicating success or failure of the method.</returns>
        private Result ProcessQuantityField(IRateTableSetup rateTableSetup, IRateTableDetail child, IEnumerable<IRateTableDetail> rateDetails, ref double chargeAmount)
        {
            var ret = Result.Success;
            string quantityFieldName = NullDefault.StringDefault;

            // Loop through the account quantity fields and only if the quantities are
            // greater than 0, apply them to the formula that was passed.
            if (AccountService.AccountQuantityFields != null)
            {
                foreach (IAccountQuantityField accountQuantityField in AccountService.AccountQuantityFields)
                {
                    quantityFieldName = accountQuantityField.QuantityField.Title;

                    // A field whose quantity is zero or negative is an error and stops the loop,
                    // so fields after it are not charged.
                    if (accountQuantityField.QuantityAtAddress > 0)
                    {
                        // Set our quantity field for use in ProcessQuantityItem() if needed
                        _accountQuantityField = accountQuantityField;
                        RangeBasedUnits = accountQuantityField.QuantityAtAddress;

                        ret += rateTableSetup.ProcessCurrentNode(quantityFieldName, child, rateDetails, ref chargeAmount);
                        // Reset to the null default rather than to the value before the call.
                        RangeBasedUnits = NullDefault.DoubleDefault;

                        if (!ret.IsSuccess)
                        {
                            ret += new Result(this, 4577006, ResultSeverity.Error, "Unable to calculate charge amount in ProcessQuantityField().");
                        }
                    }
                    else
                    {
                        ret += new Result(this, 999999, ResultSeverity.Error, "Quantity required to be greater than 0 in ProcessQuantityField().");
                    }

                    if (!ret.IsSuccess)
                    {
                        break;
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Processes each account quantity item by name for evaluation within the rate table.
        /// </summary>
        /// <param name="rateTableSetup">The rate table object currently loaded.</param>
        /// <param name="child">The child rate detail node.</param>
        /// <param name="rateDetails">The collection of rate detail info objects.</param>
        /// <param name="chargeAmount">The current charge amount of the entry in process.</param>
        /// <returns>Result value indicating success or failure of the method.</returns>
        private Result ProcessQuantityItem(IRateTableSetup rateTableSetup, IRateTableDetail child, IEnumerable<IRateTableDetail> rateDetails, ref double chargeAmount)
        {
            var ret = Result.Success;
            string quantityItemCapacity = NullDefault.StringDefault;

            if (_accountQuantityField.AccountQuantityItems != null)
            {
                foreach (IAccountQuantityItem accountQuantityItem in _accountQuantityField.AccountQuantityItems)
                {
                    quantityItemCapacity = accountQuantityItem.QuantityItem.Title;

                    if (accountQuantityItem.QuantityAtAddress > 0)
                    {
                        RangeBasedUnits = accountQuantityItem.QuantityAtAddress;
                        ret += rateTableSetup.ProcessCurrentNode(quantityItemCapacity, child, rateDetails, ref chargeAmount);
                        RangeBasedUnits = NullDefault.DoubleDefault;

                        if (ret.HasFailed)
                        {
                            ret += new Result(this, 4577006, ResultSeverity.Error, "Unable to calculate charge amount in ProcessQuantityItem().");
                        }
                    }
                    else
                    {
                        ret += new Result(this, 999999, ResultSeverity.Error, "Quantity required to be greater than 0 in ProcessQuantityItem().");
                    }

                    if (ret.HasFailed)
                    {
                        break;
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Processes each account garbage field by name for evaluation within the rate table.
        /// </summary>
        /// <param name="rateTableSetup">The rate table object currently loaded.</param>
        /// <param name="child">The child rate detail node.</param>
        /// <param name="rateDetails">The collection of rate detail info objects.</param>
        /// <param name="chargeAmount">The current charge amount of the entry in process.</param>
        /// <returns>Result value indicating success or failure of the method.</returns>
        private Result ProcessGarbageField(IRateTableSetup rateTableSetup, IRateTableDetail child, IEnumerable<IRateTableDetail> rateDetails, ref double chargeAmount)
        {
            var ret = Result.Success;
            string garbageFieldTitle = NullDefault.StringDefault;

            if (AccountService.AccountGarbageFields != null)
            {
                // Need to test and calculate all garbage field entries just for the account level.
                var accountGarbageFieldList = AccountService.AccountGarbageFields;

                if (accountGarbageFieldList != null && accountGarbageFieldList.Count > 0)
                {
                    // A garbage field set fails only when no entry has a positive quantity.
                    // Entries that are not positive are skipped one by one below, unlike quantity
                    // fields, where any one of them fails the whole set.
                    if (!accountGarbageFieldList.Cast<IAccountGarbageField>().Any(x => x.QuantityAtAddress > 0))
                    {
                        ret += new Result(this, 999999, ResultSeverity.Error, "Quantity required to be greater than 0 in ProcessGarbageField().");
                    }
                    
                }

                if (ret.IsSuccess)
                {
                    foreach (IAccountGarbageField accountGarbageField in accountGarbageFieldList)
                    {
                        garbageFieldTitle = accountGarbageField.GarbageField.Title;

                        if (accountGarbageField.QuantityAtAddress > 0)
                        {
                            // This ends as the last garbage field with a positive quantity.
                            // ProcessGarbageItem and IsSpecialNode read their items from it.
                            _accountGarbageField = accountGarbageField;
                            RangeBasedUnits = accountGarbageField.QuantityAtAddress;
                            ret += rateTableSetup.ProcessCurrentNode(garbageFieldTitle, child, rateDetails, ref chargeAmount);

                            if (ret.HasFailed)
                            {
                                ret += new Result(this, 4577006, ResultSeverity.Error, "Unable to calculate charge amount in ProcessGarbageField().");
                            }
                        }

                        if (ret.HasFailed)
                        {
                            break;
                        }
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Processes each account garbage item by capacity for evaluation within the rate table.
        /// </summary>
        /// <param name="rateTableSetup">The rate table object currently loaded.</param>
        /// <param name="child">The child rate detail node.</param>
        /// <param name="rateDetails">The collection of rate detail info objects.</param>
        /// <param name="chargeAmount">The current charge amount of the entry in process.</param>
        /// <returns>Result value indicating success or failure of the method.</returns>
        private Result ProcessGarbageItem(IRateTableSetup rateTableSetup, IRateTableDetail child, IEnumerable<IRateTableDetail> rateDetails, ref double chargeAmount)
        {
            var ret = Result.Success;
            string garbageItemCapacity = NullDefault.StringDefault;

            if (_accountGarbageField.AccountGarbageItems != null)
            {
                foreach (IAccountGarbageItem garbageItem in _accountGarbageField.AccountGarbageItems)
                {
                    // Garbage items are matched to nodes by capacity, while quantity items are
                    // matched by title.
                    garbageItemCapacity = garbageItem.GarbageItem.Capacity.ToString();

                    // Items that are not positive are skipped without an error, unlike quantity
                    // items.
                    if (garbageItem.QuantityAtAddress > 0)
                    {
                        RangeBasedUnits = garbageItem.QuantityAtAddress;
                        ret += rateTableSetup.ProcessCurrentNode(garbageItemCapacity, child, rateDetails, ref chargeAmount);
                        RangeBasedUnits = NullDefault.DoubleDefault;
                    }

                    if (!ret.IsSuccess)
                    {
                        ret += new Result(this, 4577006, ResultSeverity.Error, "Unable to calculate charge amount in ProcessGarbageItem().");
                        break;
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Processes the trade waste types by checking to see if the number of waste types encoded against
        /// this rate charge at the service level is greater than 1 and at least one waste type is configured
        /// to be included within the calculation.
        /// </summary>
        /// <param name="rateTableSetup">The rate table object currently loaded.</param>
        /// <param name="child">The child rate detail node.</param>
        /// <param name="rateDetails">The collection of rate detail info objects.</param>
        /// <param name="chargeAmount">The current charge amount of the entry in process.</param>
        /// <returns>Result value indicating success or failure of the method.</returns>
        private Result ProcessTradeWasteTypes(IRateTableSetup rateTableSetup, IRateTableDetail child, IEnumerable<IRateTableDetail> rateDetails, ref double chargeAmount)
        {
            var ret = Result.Success;
            string wasteType = NullDefault.StringDefault;

            if (WasteTypes != null)
            {
                // StringDictionary stores its keys in lower case and enumerates in hash order, not
                // insertion order, so the node key passed on is the lower-cased waste type code
                // and the charging order is not the order the types were added.
                foreach (DictionaryEntry entry in WasteTypes)
                {
                    wasteType = entry.Key.ToString();
                    RangeBasedUnits = Converter.CastToDouble(entry.Value);
                    ret += rateTableSetup.ProcessCurrentNode(wasteType, child, rateDetails, ref chargeAmount);

                    if (!ret.IsSuccess)
                    {
                        ret += new Result(this, 4577006, ResultSeverity.Error, "Unable to calculate charge amount in ProcessTradeWasteTypes().");
                        break;
                    }
                }
            }

            return ret;
        }
        #endregion
    }
}
