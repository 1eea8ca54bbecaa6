/*
 * Base class for rate-table charge calculation. It takes the rate table setups that are effective
 * for the period from a cache keyed by the current rate code and runs each setup's calculation in
 * turn. Charges are summed and detail parameters collected, and the loop stops at the first
 * failure. While a setup runs, the previous setup's effective date sits on a stack that
 * GetMostRecentNodeDate exposes; the stack is cleared after each run. Subclasses provide the entry
 * points and the context hooks. The default rate change handler filters nothing and always
 * succeeds.
 */
namespace Welririx.Resources.RateTable
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using Core;
    using Core.AccessControl;
    using Core.Attributes;
    using Core.Business;
    using Core.Data;

    public abstract class ProcessBase : IDisposable, IProcessBase
    {
        /// <summary>
        /// The numeric and flag fields start at NullDefault values, which stand for "not set" until
        /// a calculation writes them.
        /// </summary>
        private decimal _totalChargeAmount = NullDefault.DecimalDefault;
        private double _totalBillableUsage = NullDefault.DoubleDefault;
        private bool _minimumChargeApplied = NullDefault.BoolDefault;
        private double _benchMarkedUsage = NullDefault.DoubleDefault;
        private double _rangeBasedUnits = NullDefault.DoubleDefault;
        /// <summary>
        /// The setter ignores null and empty values, so the unit of measure is never blank.
        /// </summary>
        private string _unitOfMeasure = "Cubic Feet";
        /// <summary>
        /// Both period bounds default to the date on which the instance was created.
        /// </summary>
        private DateTime _effectivePeriodBegin = DateTime.Today;
        private DateTime _effectivePeriodEnd = DateTime.Today;
        private int _numberEffectiveDays = NullDefault.IntDefault;
        private int _numberChargeDays = NullDefault.IntDefault;
        private int _numberStepRateDays = NullDefault.IntDefault;

        /// <summary>
        /// The top of the stack is the innermost effective date. It is pushed and popped only by
        /// RunInEffectiveDateContext.
        /// </summary>
        private Stack<DateTime?> _lastExpireDates = new Stack<DateTime?>();
        /// <summary>
        /// Created on the first read of RateTableSetupCache.
        /// </summary>
        private RateCache _rateCache;

        /// <summary>
        /// Only marks disposal; no resource is released.
        /// </summary>
        private bool _disposed;
        protected IAccessUser _currentUser;
        protected IComponent _callingProcess;
        protected IComponent _formulaComponent;
        /// <summary>
        /// Holds node sources. Contains compares strings by value and is case-sensitive.
        /// </summary>
        protected ArrayList _exclusionList = new ArrayList();
        private IRateCode _rateCode;
        IRateChangeHandler _rateChangeHandler;

        protected ProcessBase()
        {

        }

        #region Public Abstract and Virtual methods

        public abstract Result ProcessRateTableForBatchProcess(IComponent callingProcess, ArrayList calcDetailParams);
        public abstract Result ProcessRateTableWithCollection(IComponent p_callingProcess, ref ICalculationDetailCollection p_calcDetails);
        public abstract Result ValidateExclusionList(IRateTableSetup rateTableSetup, string p_nodeSource, IRateTableDetail p_child, IEnumerable<IRateTableDetail> p_rateDetails, ref double p_chargeAmount);

        #endregion

        #region "Public and Protected Properties"

        [ClientVisibility(ClientVisibility.VisibilityLevel.Developer)]
        protected IComponent CallingProcess
        {
            get { return _callingProcess; }
            set { _callingProcess = value; }
        }

        public IRateCode RateCode
        {
            get { return _rateCode; }
            set { _rateCode = value; }
        }

        public RateTableSetupCache RateTableSetupCache
        {
            get
            {
                // Each read calls GetRateTable with the current _rateCode, so changing RateCode
                // changes which setups later calls see.
                if (this._rateCache == null)
                    _rateCache = new RateCache();

                return _rateCache.GetRateTable(_rateCode);
            }
        }

        public string UnitOfMeasure
        {
            get { return _unitOfMeasure; }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    _unitOfMeasure = value;
                }
            }
        }

        public double RangeBasedUnits
        {
            get { return _rangeBasedUnits; }
            set { _rangeBasedUnits = value; }
        }

        public double BenchMarkedUsage
        {
            get { return _benchMarkedUsage; }
            set { _benchMarkedUsage = value; }
        }

        public DateTime EffectivePeriodBegin
        {
            get { return _effectivePeriodBegin; }
            set { _effectivePeriodBegin = value; }
        }

        public DateTime EffectivePeriodEnd
        {
            get { return _effectivePeriodEnd; }
            set { _effectivePeriodEnd = value; }

        }

        /// <summary>
        /// The base class always reports false; subclasses may override this.
        /// </summary>
        public virtual bool IsFinalCalculation
        {
            get
            {
                return false;
            }
        }

        public int NumberEffectiveDays
        {
            get { return _numberEffectiveDays; }
            set { _numberEffectiveDays = value; }
        }

        public int NumberChargeDays
        {
            get { return _numberChargeDays; }
            set { _numberChargeDays = value; }
        }

        public int NumberStepRateDays
        {
            get { return _numberStepRateDays; }
            set { _numberStepRateDays = value; }
        }

        public decimal TotalChargeAmount
        {
            get { return _totalChargeAmount; }
            set { _totalChargeAmount = value; }
        }

        public bool IsMinimumChargeApplied
        {
            get { return _minimumChargeApplied; }
            set { _minimumChargeApplied = value; }
        }

        public double TotalBillableUsage
        {
            get { return _totalBillableUsage; }
            set { _totalBillableUsage = value; }
        }

        #endregion

        #region "Stack handling of rate table expirations"

        /// <summary>
        /// Push and pop are guarded by the same HasValue test and the pop sits in finally, so the
        /// stack stays balanced even if the action throws. A null date leaves the stack alone, and
        /// nested code keeps seeing the enclosing date.
        /// </summary>
        public void RunInEffectiveDateContext(DateTime? lastEffectiveDate, Action action)
        {
            try
            {
                if (lastEffectiveDate.HasValue)
                {
                    _lastExpireDates.Push(lastEffectiveDate);
                }

                action();
            }
            finally
            {
                if (lastEffectiveDate.HasValue)
                {
                    _lastExpireDates.Pop();
                }
            }
        }

        /// <summary>
        /// Returns the innermost date pushed, or null when no context is active.
        /// </summary>
        public DateTime? GetMostRecentNodeDate()
        {
            if (_lastExpireDates.Count > 0)
            {
                return _lastExpireDates.Peek();
            }
            return null;
        }

        /// <summary>
        /// Run after each full pass over the setups, so no date carries into a later calculation.
        /// </summary>
        private void ClearEffectiveNodesForTable()
        {
            _lastExpireDates.Clear();
        }

        #endregion

        /// <summary>
        /// Created on first use. Assigning null makes the next read create a fresh default handler.
        /// </summary>
        public IRateChangeHandler RateChangeHandler
        {
            get
            {
                if (_rateChangeHandler == null)
                {
                    _rateChangeHandler = new DefaultRateChangeHandler();
                }
                return _rateChangeHandler;
            }
            set { _rateChangeHandler = value; }
        }

        /// <summary>
        /// No-op handler: the filters leave their ref collections unchanged and both hooks return
        /// Success.
        /// </summary>
        public class DefaultRateChangeHandler : IRateChangeHandler
        {
            public void FilterRateTables(ref IEnumerable<IRateTableSetup> effectiveTables){}
            public void FilterBranchDetails(ref IEnumerable<IRateTableDetail> branchDetails){}
            public void SetRateTableDetails(IEnumerable<IRateTableDetail> currentBranchDetails, IEnumerable<IRateTableDetail> allEffectiveDetails){}
            public Result BeforeChargeCalculation(IRateTableDetail currentDetail)
            {
                return Result.Success;
            }

            public Result AfterChargeCalculation(IRateTableDetail currentDetail)
            {
                return Result.Success;
            }
        }

        /// <summary>
        /// The finalizer and Dispose share Cleanup, which only sets the flag once.
        /// </summary>
        ~ProcessBase()
        {
            Cleanup();
        }

        public void Dispose()
        {
            Cleanup();

            GC.SuppressFinalize(this);
        }

        private void Cleanup()
        {
            if (!_disposed)
            {
                _disposed = true;
            }
        }

        /// <summary>
        /// Each setup gets a new, empty parameter list and is bound to this process before it is
        /// returned.
        /// </summary>
        protected IEnumerable<IRateTableSetup> GetCurrentSetups()
        {
            var currentSetups = RateTableSetupCache.GetEffectiveObjects(_currentUser, EffectivePeriodBegin, EffectivePeriodEnd);

            foreach (IRateTableSetup entry in currentSetups)
            {
                entry.CalcDetailParams = new CalculationDetailParameters();

                LoadGenericProperties(entry);
            }

            return currentSetups;
        }

        /// <summary>
        /// Example: setups enumerated as A then B. A runs with nothing pushed. B runs with A's
        /// EffectiveDate on the stack, so GetMostRecentNodeDate returns it during B's calculation.
        /// </summary>
        protected Result ProcessRateTable(ref ArrayList p_calcDetailParams)
        {
            Result res = Result.Success;
            var setups = GetCurrentSetups();
            
            DateTime? lastExpireDate = null;

            // The handler may replace the sequence through the ref parameter, and the loop then
            // uses what it returns.
            RateChangeHandler.FilterRateTables(ref setups);
            
            foreach (IRateTableSetup entry in setups)
            {
                // A fresh CalculationDetailParameters for each setup lets ProcessRateTableInternal
                // associate details with the setup's calculation table.
                ArrayList newList = new CalculationDetailParameters();

                // The lambda writes to the captured res, so its result is visible after the call.
                RunInEffectiveDateContext(lastExpireDate, () => 
                    res += ProcessRateTableInternal(newList, setups, entry)
                );

                lastExpireDate = entry.EffectiveDate;
                // Appended before the failure check, but a failed setup adds nothing to newList.
                p_calcDetailParams.AddRange(newList);
                if (!res.IsSuccess)
                {
                    break;
                }
            }
            ClearEffectiveNodesForTable();
            if (res.IsSuccess)
            {
                // The run succeeded but produced no detail parameters, for example because no
                // setup was effective for the period, so it is reported as an error.
                if (p_calcDetailParams.Count == 0)
                {
                    res += new Result(this, 4577006, ResultSeverity.Error,
                        $"The Rate Table was unable to calculate a charge amount for {_formulaComponent.MonikerName}. Possibly due to missing details for Rate Code Key: {_rateCode.RateCodeKey}.  Ensure that at least one rate table has an effective date for the full Begin/End range of the billing/calculation period of {EffectivePeriodBegin.ToShortDateString()} to {EffectivePeriodEnd.ToShortDateString()}");
                }
            }
            else if (res.Code != 2073993) 
            {
                // Any failure whose code is not 2073993 also gets this generic error appended.
                res += new Result(this, 4577006, ResultSeverity.Error, $"Unable to calculate charge amount for AccountKey={_formulaComponent.PrimaryKey}" + "in ProcessRateTable().");
            }
            return res;
        }

        /// <summary>
        /// Runs a single setup's calculation. It can see every effective setup and copies the
        /// outcome into this process only on success.
        /// </summary>
        Result ProcessRateTableInternal(ArrayList p_calcDetailParams, IEnumerable<IRateTableSetup> setups, IRateTableSetup entry)
        {
            Result res = Result.Success;

            res += entry.CalculateRateChargeAmount(setups); //The key entry point for attempting
            if (res.IsSuccess)
            {
                // Usage and the minimum-charge flag are overwritten, so the last successful setup
                // wins. The charge is added to whatever TotalChargeAmount already holds.
                TotalBillableUsage = entry.TotalBilledUsage;
                TotalChargeAmount += entry.TotalBilledAmount;
                IsMinimumChargeApplied = entry.IsMinimumChargeApplied;
                p_calcDetailParams.AddRange(entry.CalcDetailParams);

                // The association happens only when the caller passed a
                // CalculationDetailParameters; other ArrayLists just receive the entries.
                CalculationDetailParameters calculationDetailParameters = p_calcDetailParams as CalculationDetailParameters;
                if (calculationDetailParameters != null)
                {
                    foreach (DBParameterCollection dbParameterCollection in entry.CalcDetailParams)
                    {
                        calculationDetailParameters.AssociateDetailToTableCalculation(dbParameterCollection, entry.CalculationTable);
                    }
                }

                // Empties the setup's own list after copying, so its entries are not added again
                // if the same setup object runs another calculation.
                entry.CalcDetailParams.Clear();
            }

            return res;
        }

        /// <summary>
        /// Collection variant. It does not call GetCurrentSetups or FilterRateTables, and it binds
        /// each setup inside the loop. All setups start with one shared new collection.
        /// </summary>
        protected Result ProcessRateTable(ref ICalculationDetailCollection p_calcDetails)
        {
            Result res = Result.Success;

            var setups = RateTableSetupCache.GetEffectiveObjects(_currentUser, EffectivePeriodBegin, EffectivePeriodEnd);
            DateTime? lastExpireDate = null;
            ICalculationDetailCollection calcDetails = ServerApplication.NewComponent<ICalculationDetailCollection>(_currentUser);

            foreach (IRateTableSetup entry in setups)
            {
                entry.CalcDetailCollection = calcDetails;

                res += LoadGenericProperties(entry);

                //The key entry point for attempting
                RunInEffectiveDateContext(lastExpireDate, () => res += entry.CalculateRateChargeAmount(setups));
                lastExpireDate = entry.EffectiveDate;
                if (res.IsSuccess)
                {
                    TotalBillableUsage = entry.TotalBilledUsage;
                    TotalChargeAmount += entry.TotalBilledAmount;
                    IsMinimumChargeApplied = entry.IsMinimumChargeApplied;
                    // Since every setup starts with the shared collection, this is the same
                    // collection each time unless a calculation replaces
                    // entry.CalcDetailCollection.
                    p_calcDetails = entry.CalcDetailCollection;
                }

                // Stops at the first failing setup. Later setups are not calculated, and the stack
                // is still cleared below.
                if (!res.IsSuccess)
                {
                    break;
                }

            }
            ClearEffectiveNodesForTable();
            if (res.IsSuccess)
            {
                // If no setup ran, p_calcDetails is still the caller's collection, and its count
                // decides the error.
                if (p_calcDetails.Count == 0)
                {
                    res += new Result(this, 4577006, ResultSeverity.Error, $"The Rate Table was unable to calculate a charge amount for {_formulaComponent.MonikerName}. Possibly due to missing details for Rate Code Key: {_rateCode.RateCodeKey}.  Ensure that at least one rate table has an effective date for the full Begin/End range of the billing/calculation period of {EffectivePeriodBegin.ToShortDateString()} to {EffectivePeriodEnd.ToShortDateString()}");
                }
            }
            else if (res.Code != 2073993)
            {
                res += new Result(this, 4577006, ResultSeverity.Error, $"Unable to calculate charge amount for AccountKey={_formulaComponent.PrimaryKey}" + "in ProcessRateTable().");
            }

            return res;
        }

        /// <summary>
        /// Returns true only when p_nodeSource was added to _exclusionList.
        /// </summary>
        public bool CheckIsInExclusionList(string p_nodeSource)
        {
            bool exclude = NullDefault.BoolDefault;

            if (_exclusionList.Contains(p_nodeSource))
            {
                exclude = true;
            }

            return exclude;
        }

        public abstract Result RequestLoadedComponent(string moniker, out IComponent component);
        
        /// <summary>
        /// The default comparison window is the effective period; subclasses may override this.
        /// </summary>
        public virtual void GetRateUsageComparisonDays(out DateTime startDate, out DateTime endDate)
        {
            startDate = EffectivePeriodBegin;
            endDate = EffectivePeriodEnd;
        }

        /// <summary>
        /// Resets the setup's billed amount before each calculation and links the setup to this
        /// process and the formula component. It always returns Success.
        /// </summary>
        Result LoadGenericProperties(IRateTableSetup rateTableSetup)
        {
            Result res = Result.Success;

            rateTableSetup.CurrentProcess = this;
            rateTableSetup.TotalBilledAmount = NullDefault.DecimalDefault;
            rateTableSetup.ValueFormulaComponent = _formulaComponent;

            return res;
        }

        public abstract Result SetCalculationContext(IRateTableDetail detail, double lastNodeAmount, double totalChargeAmount);
    }
}
