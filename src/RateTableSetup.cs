/*
 * Prices a transaction by walking a tree of rate table details, then applies table-level formula,
 * proration, minimum and maximum rules; it also clones a rate table and wraps saves in named
 * savepoints. CalculateRateChargeAmount drives a run: it reads the details effective for
 * CurrentProcess's period from a lazily built cache and resolves each node source to a value read
 * from a loaded component. It then recurses from the top-level branch, matching each child's node
 * name against that value or falling back to the "other" node. Matched details are split by
 * effective date into period pieces, charged, and folded into a running total in
 * _totalChargeAmount through CalculateTotalAmount. Per-run state lives in fields that the finally
 * block of that method resets, so CurrentProcess must be set before a run and all calls on one
 * instance share this state.
 */
namespace Welririx.Resources.RateTable
{
	using System;
	using System.Linq;
	using System.Collections;
	using System.Collections.Generic;
	using System.Collections.Specialized;
	using System.Reflection;
	using System.Data;
	using System.Runtime.Serialization;
	using Welririx.Core;
	using Welririx.Core.Data;
	using Welririx.Core.Attributes;
	using Welririx.Core.Business;
	using Welririx.Core.AccessControl;

	/// <summary>
	/// Summary description for RateTableSetup.
	/// </summary> 
	[ Serializable ]
    public class RateTableSetup : RateTableSetupBase, IRateTableSetup 
	{
		#region Constants
		/// <summary>
		/// Savepoint names handed to BeginTransaction, CommitTransaction and RollBackTransaction by
		/// Add, Update and Delete respectively, so each save opens and closes its own named
		/// savepoint.
		/// </summary>
		private const string AddSavePoint = "A_1155_9327";
		private const string UpdateSavePoint = "U_1155_9327";
		private const string DeleteSavePoint = "D_1155_9327";
		#endregion

        #region Fields
        /// <summary>
        /// Supplies the billing period, day counts, usage, exclusion list, loaded components and
        /// rate change handler for a run; nearly every calculation step dereferences it, so it must
        /// be set before CalculateRateChargeAmount.
        /// </summary>
        private IProcessBase _currentProcess;
        private IComponent _valueFormulaComponent;
        private ArrayList _calcDetailParams;
        private ICalculationDetailCollection _calcDetailCollection;
        private ICalculationTable _calculationTable;
        private Double _totalBilledUsage;
        private Decimal _totalBilledAmount;
        private Boolean _isMinimumChargeApplied;
        /// <summary>
        /// Maps a detail's NodeSource to the string value read from its component;
        /// EvaluateNodeSource fills it once per source and GetSearchNodeName reads it, and it is
        /// cleared after each run.
        /// </summary>
        ListDictionary _nodeSourceNames = new ListDictionary();
        /// <summary>
        /// Maps a branch's RateTableDetailKey to how many of its children matched; only whether a
        /// key is present matters, to CheckUseOther, which suppresses the "other" fallback once a
        /// sibling has matched.
        /// </summary>
        ListDictionary _flagNodeFound = new ListDictionary();
        /// <summary>
        /// Running total that CalculateTotalAmount folds each node's charge into; special-node
        /// handling rewinds it, and it returns to NullDefault.DoubleDefault after each run.
        /// </summary>
        Double _totalChargeAmount = NullDefault.DoubleDefault;
        /// <summary>
        /// Last charge passed to CalculateTotalAmount, handed back to the process through
        /// SetCalculationContext when the next detail is prepared.
        /// </summary>
        Double _lastNodeAmount = NullDefault.DoubleDefault;
        Boolean _isUsingQueries = NullDefault.BoolDefault;
        Boolean _disposed;
        /// <summary>
        /// Fallback node name, compared case-insensitively; used when a node source has no usable
        /// value or when no sibling in a branch matched.
        /// </summary>
        string _defaultNodeName = "other";

        private RateTableDetailsCache _rateTableDetailsCache;
		#endregion

		#region Properties
        public double LastNodeAmount
        {
            get { return _lastNodeAmount; }
            set { _lastNodeAmount = value; }
        }

        [ClientVisibility( ClientVisibility.VisibilityLevel.BusinessLogic )]
        public IProcessBase CurrentProcess
        {
            get { return _currentProcess; }
            set { _currentProcess = value; } 
        }

        /// <summary>
        /// Passed to both table formulas and to every detail's charge calculation.
        /// </summary>
        [ClientVisibility( ClientVisibility.VisibilityLevel.BusinessLogic )]
        public IComponent ValueFormulaComponent
        {
            get { return _valueFormulaComponent; }
            set { _valueFormulaComponent = value; }
        }

        // Cache of the rate table details that are common for all transaction components.
        private RateTableDetailsCache RateTableDetailsCache
        {
            get 
            {
                // Built on first access with this setup as owner and then reused for the life of
                // the instance, so later runs read from the same cache object.
                if ( _rateTableDetailsCache == null )
                {
                    // Load it the first time it is accessed.
                    _rateTableDetailsCache = new RateTableDetailsCache (this);
                }
                return _rateTableDetailsCache;
            }
        }


        // Rate table details that are effective for the billing period that belongs to the current transaction component.
        private IEnumerable<IRateTableDetail> CurrentRateTableDetails
        {
            // Re-queried on every access with the current process period, so CurrentProcess must
            // be set and a change to its period changes what later lookups return.
            get { return RateTableDetailsCache.GetEffectiveObjects(UserInfo, CurrentProcess.EffectivePeriodBegin, CurrentProcess.EffectivePeriodEnd); }
        }

        /// <summary>
        /// Set from each charged detail in turn, so after a run it reflects the last detail
        /// charged.
        /// </summary>
        public Boolean IsMinimumChargeApplied
        {
            get { return _isMinimumChargeApplied; }
            set { _isMinimumChargeApplied = value; }
        }

        /// <summary>
        /// Overwritten with each charged detail's range-based units, so it is the last detail's
        /// usage and not a sum.
        /// </summary>
        public Double TotalBilledUsage
        {
            get { return _totalBilledUsage; }
        }

        /// <summary>
        /// After a successful run holds the tree total with table rules applied; ProcessBranchNodes
        /// adds to it rather than setting it.
        /// </summary>
        public Decimal TotalBilledAmount
        {
            get { return _totalBilledAmount; }
            set { _totalBilledAmount = value; }
        }

        public ArrayList CalcDetailParams
        {
            get { return _calcDetailParams; }
            // Assigning any value, including null, also sets _isUsingQueries; ProcessCurrentNode
            // takes the query-parameter path only when this holds a non-null list, and that path
            // appends each charged detail's FieldValues to it.
            set
            {
                _isUsingQueries = true;
                _calcDetailParams = value;
            }
        }

        /// <summary>
        /// Receives the calculation detail of each charged node on the collection path and the
        /// table-level CalculationTable at the end of a run; it must be set whenever
        /// CalcDetailParams is null and a node returns a calculation detail.
        /// </summary>
        public ICalculationDetailCollection CalcDetailCollection
        {
            get { return _calcDetailCollection; }
            set { _calcDetailCollection = value; }
        }

		public ICalculationTable CalculationTable
		{
			get	{return _calculationTable;}
			set	{_calculationTable = value;}
		}

        /// <summary>
        /// Exposes the running total; CalculateRateChargeAmount resets it when it ends.
        /// </summary>
        public double CumulativeChargeAmount
        {
            get { return _totalChargeAmount; }
            set { _totalChargeAmount = value; }
        }
		#endregion

		#region Constructors
		public RateTableSetup()
        {
        }

        public RateTableSetup(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
		#endregion

		#region Methods- Public
        /// <summary>
        /// Per-run bookkeeping for special-node siblings; created by CreateSiblingsList at the
        /// start of CalculateRateChargeAmount and set to null in its finally block, so the
        /// node-processing methods that read it work only inside that call.
        /// </summary>
        private IList<SiblingsData> siblingsDataList;
        
        /// <summary>
        /// Creates a new setup copied from this one inside a CloneRateTable transaction, scales its
        /// minimum and maximum charge by PercentIncrease, dates it NewEffectiveDate, adds it, then
        /// copies and re-sorts this table's details under it; any failure or exception rolls the
        /// whole transaction back.
        /// </summary>
        public Result CloneRateTable( string p_defaultNode )
        {
            Result result = Result.Success;
            result += BeginTransaction("CloneRateTable");
            if ( result.IsSuccess )
            {
                try
                {
                    // Marks the user's batch flags as a logical clone before the new component is
                    // created and copied.
                    UserInfo.BatchFlags |= ComponentBatchFlags.LogicalClone;
                    IRateTableSetup clonedRateTable = ServerApplication.NewComponent<IRateTableSetup>(UserInfo);
                    result += clonedRateTable.CopyFrom(this);
                    // Scales by 1 + PercentIncrease / 100 in decimal arithmetic: with
                    // PercentIncrease 10 a minimum of 20 becomes 20 × 1.10 = 22, and the next line
                    // applies the same factor to the maximum.
                    clonedRateTable.MinimumCharge = clonedRateTable.MinimumCharge * ((Decimal) PercentIncrease / (decimal) 100 + 1);
                    clonedRateTable.MaximumCharge = clonedRateTable.MaximumCharge * ((Decimal) PercentIncrease / (decimal) 100 + 1);

                    if (result.IsSuccess)
                    {
                        // Only after a successful copy does the clone get this table's
                        // NewEffectiveDate and get added, so the detail copy below always has a
                        // saved clone to attach to.
                        clonedRateTable.EffectiveDate = NewEffectiveDate;
                        result += clonedRateTable.Add();
                    }
                    if ( result.IsSuccess )
                    {
                        result += FillRateTableDetailForRateTableClone(clonedRateTable, p_defaultNode);
                    }
                    if( result.IsSuccess)
                    {
                        result += CommitTransaction("CloneRateTable");
                    }
                    else
                    {
                        result += RollBackTransaction("CloneRateTable");
                    }
                }
                catch(Exception e)
                {
                    // An exception becomes an error result and rolls the transaction back instead
                    // of propagating to the caller.
                    result += new Result(2073994, ResultSeverity.Error, e.Message, e);
                    result += RollBackTransaction("CloneRateTable");
                }
            }
            return result;
        }


        /// <summary>
        /// Returns the details effective in an explicit period without touching CurrentProcess;
        /// always Success.
        /// </summary>
        public Result GetRateTableDetails(DateTime periodBegin, DateTime periodEnd, out IEnumerable<IRateTableDetail> rateTableDetails)
        {
            rateTableDetails = RateTableDetailsCache.GetEffectiveObjects(UserInfo, periodBegin, periodEnd);
            return Result.Success;
        }

        public Result GetRateTableDetails(out IEnumerable<IRateTableDetail> rateTableDetails)
        {
            // The current process may not be set up yet. E.g. in BPS Calculations inner class CalculateChargeInfo
            if (CurrentProcess == null)
            {
                // Thrown rather than returned as a result; inside CalculateRateChargeAmount the
                // catch block turns it into an error result.
                throw new NullReferenceException("CurrentProcess has not been set.  " +
                                                 "Unable to get the periodBegin and periodEnd values to get the RateTableDetails in RateTableSetup.GetRateTableDetails().");
            }
            rateTableDetails = RateTableDetailsCache.GetEffectiveObjects(UserInfo, CurrentProcess.EffectivePeriodBegin, CurrentProcess.EffectivePeriodEnd);
            return Result.Success;
        }

		/// <summary>
		/// Runs one pricing pass: load effective details, cache node source values, walk the branch
		/// tree into TotalBilledAmount, then apply table-level rules. TotalBilledAmount is not
		/// reset first, so the tree walk adds onto whatever it held when the call began.
		/// Exceptions, including the one raised when CurrentProcess is missing, come back as an
		/// error result.
		/// </summary>
		public Result CalculateRateChargeAmount(IEnumerable<IRateTableSetup> rateTables)
		{
			Result result = Result.Success;

            try
            {
                IEnumerable<IRateTableDetail> rateTableDetails;
                result += GetRateTableDetails(out rateTableDetails);  
                // The siblings list must exist before the walk because the special-node helpers
                // and the effective-node loops read it without a null check.
                CreateSiblingsList();  
      
                if (result.IsSuccess)
                {
                    // Caches each non-excluded node source value before the walk so
                    // GetSearchNodeName can match names without reloading components.
                    result += LoadRateTableDetails(rateTableDetails);
                    RateTableLogging.RateTableLogEntry(this, "Begin Processing");

                    if (result.IsSuccess)
                    {
                        result += ProcessBranchNodes(rateTableDetails);
                    }

                    if (result.IsSuccess)
                    {
                        // Table rules work on a copy, and the copy is written back only on
                        // success, so a failed formula or proration leaves _totalBilledAmount at
                        // the tree total.
                        decimal total = _totalBilledAmount;
                        result = ApplyTableCalculations(rateTables, ref total);
                        if (CalcDetailCollection != null)
                        {
                            // The table-level record is handed to the detail collection whether or
                            // not the table rules succeeded.
                            CalcDetailCollection.CalculationTableToAdd = CalculationTable;
                        }
                        if (result.IsSuccess)
                        {
                            _totalBilledAmount = total;
                        }
                    }
                    
                    if (result.IsSuccess)
                    {
                        RateTableLogging.RateTableLogEntry(this, "End Processing, Total billed amount={0}", _totalBilledAmount);
                    }
                    else
                    {
                        RateTableLogging.RateTableLogEntry(this, "Failed, Failure result={0}", result.Description);
                    }
                }
            }
            catch (Exception e)
            {
                Result tempResult = new Result(this, 2073998, ResultSeverity.Error,
                    "Critical exception occurred during Rate Table processing. " +
                    "System Exception occurred in CalculateRateChargeAmount() " + e.ToString(), e);
                result += tempResult;
            }
            finally
            {
                // Per-run state is cleared even after a failure, so the next call starts with no
                // cached node values, no found flags, no sibling data and a fresh running total;
                // _totalBilledAmount, _lastNodeAmount, usage and the minimum flag are left as they
                // are.
                ClearSiblingsList();
                _nodeSourceNames.Clear();
                _flagNodeFound.Clear();
                _totalChargeAmount = NullDefault.DoubleDefault;
            }
            
            return result;
		}
		#endregion

        #region Methods- Private
        /// <summary>
        /// Applies the table-level rules to total in a fixed order: the formula when it runs first,
        /// then proration when IsProrated, then the minimum and maximum clamps, then the formula
        /// when it runs last. Each step runs only while the result is still successful and records
        /// itself on a new calculation table, which is stored in CalculationTable even when a step
        /// fails. Example: total 12 with MinimumCharge 15, MaximumCharge 100 and no formula or
        /// proration leaves as 15 with MinimumUsed set.
        /// </summary>
        private Result ApplyTableCalculations(IEnumerable<IRateTableSetup> rateTables, ref decimal total)
        {
            Result result = Result.Success;
            ICalculationTable calculations = (ICalculationTable) ServerApplication.NewComponent( "Welririx.Resources.RateTable.CalculationTable", UserInfo );
            
            calculations.MinimumUsed = false;
            calculations.MaximumUsed = false;
            calculations.FormulaUsed = false; 
            calculations.Prorated = false;
            calculations.RateTable.RateTableSetupKey = RateTableSetupKey;
            
            int numberChargeDays = CurrentProcess.NumberChargeDays;
            
            // A formula runs only when its HandlerKey is above 1; the event receives the current
            // total and ValueFormulaComponent, and its return value, converted to decimal,
            // replaces the total.
            if ( result.IsSuccess && !FormulaLast && Formula.HandlerKey > 1 )
            {
                Object returnObject;
                result = ServerApplication.InvokeSpecificEvent( Formula, UserInfo, out returnObject, total, ValueFormulaComponent );
                if ( result.IsSuccess )
                {
                    RateTableLogging.RateTableLogEntry(this, "Applied Formula {0}, Input={1}, Output = {2}",
                                                       Formula.HandlerDisplayName, total, returnObject);
                    calculations.FormulaInput = total;
                    total = Converter.ConvertToDecimal( returnObject );
                    calculations.FormulaOutput = total;
                    calculations.FormulaUsed = true;
                    calculations.FormulaLast = false;
                    calculations.FormulaName = Formula.HandlerDisplayName;
                }
            }
            if ( result.IsSuccess && IsProrated )
            {
                result = ProrateServiceOnRateTableNode( calculations, ref total );
            }
            // A minimum or maximum equal to NullDefault.DecimalDefault counts as unset and is
            // skipped; the clamps act on the prorated total, so a total prorated below the minimum
            // is still raised to it.
            if( result.IsSuccess && MinimumCharge != NullDefault.DecimalDefault && total < MinimumCharge )
            {
                decimal temp = total;
                total = MinimumCharge;
                RateTableLogging.RateTableLogEntry( this, "Applied Table Minimum, Input={0}, Minimum={1}", temp, MinimumCharge );
                calculations.MinimumUsed = true;
                calculations.MinimumCharge = MinimumCharge;
            }
            if( result.IsSuccess && MaximumCharge != NullDefault.DecimalDefault && total > MaximumCharge )
            {
                decimal temp = total;
                total = MaximumCharge;
                RateTableLogging.RateTableLogEntry( this, "Applied Table Maximum, Input={0}, Maximum={1}", temp, MaximumCharge );
                calculations.MaximumUsed = true;
                calculations.MaximumCharge = MaximumCharge;
            }
            // Running the formula last lets it see the clamped value, so its output is not bounded
            // by MinimumCharge or MaximumCharge.
            if( result.IsSuccess && FormulaLast && Formula.HandlerKey > 1 )
            {
                Object returnObject;
                result = ServerApplication.InvokeSpecificEvent( Formula, UserInfo, out returnObject, total, ValueFormulaComponent );
                if ( result.IsSuccess )
                {
                    RateTableLogging.RateTableLogEntry( this, "Applied Formula {0}, Input={1}, Output = {2}",
                        Formula.HandlerDisplayName, total, returnObject );
                    calculations.FormulaInput = total;
                    total = Converter.ConvertToDecimal(returnObject);
                    calculations.FormulaOutput = total;
                    calculations.FormulaUsed = true;
                    calculations.FormulaLast = true;
                    calculations.FormulaName = Formula.HandlerDisplayName;
                }
            }
            
            CalculationTable = calculations;
            return result;
        }

        /// <summary>
        /// Loads this table's details through a fresh detail collection dated with the clone's
        /// NewEffectiveDate, copies each one under the clone, then sorts the clone's nodes using
        /// p_defaultNode; copying stops at the first failure and the sort runs only if every copy
        /// succeeded.
        /// </summary>
        private Result FillRateTableDetailForRateTableClone (IRateTableSetup p_clonedRateTable, string p_defaultNode)
        {
            Result result = Result.Success;

            IRateTableDetailCollection clonedRateTableDetails =
                ServerApplication.NewComponent<IRateTableDetailCollection>(UserInfo);

            // A null collection from NewComponent becomes an error result instead of an exception.
            if (clonedRateTableDetails != null)
            {
                clonedRateTableDetails.CloneRateTableEffective = p_clonedRateTable.NewEffectiveDate;

                result += clonedRateTableDetails.LoadParentRateTableDetails(RateTableSetupKey, 1);

                if (result.IsSuccess)
                {
                    for (int i = 0; i < clonedRateTableDetails.Count; i++)
                    {
                        // Each copy names the clone as target and passes this table's key and the
                        // detail's own RateTableDetailKey as its source.
                        result += clonedRateTableDetails[i].CopyThisDetail(p_clonedRateTable,
                                                                           RateTableSetupKey,
                                                                           1,
                                                                           clonedRateTableDetails[i].
                                                                               RateTableDetailKey);
                        if (result.HasFailed)
                        {
                            break;
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    result += clonedRateTableDetails.SortRateTableDetailNodes (p_clonedRateTable.RateTableSetupKey, 1,
                                                                               1,
                                                                               p_defaultNode);
                }
            }
            else
            {
                result += new Result(this, 2073999, ResultSeverity.Error,
                                     "Null Rate Table Detail Collection object in FillRateTableDetailForRateTableClone().");
            }
            return result;
        }

        //enumerate through the rate details and validate which nodes should be processed.

        private Result LoadRateTableDetails(IEnumerable<IRateTableDetail> rateTableDetails)
        {
            Result result = Result.Success;
            // Only node source lookup happens here; the result of LoadSourceNodeNames is returned
            // unchanged.
            result = LoadSourceNodeNames(rateTableDetails);
            return result;
        }

        private Result LoadSourceNodeNames(IEnumerable<IRateTableDetail> rateTableDetails)
        {
            Result result = Result.Success;
            // The loop continues past a detail whose lookup produced a warning, so one unreadable
            // property does not stop the other sources from being cached.
            foreach (IRateTableDetail child in rateTableDetails)
            {
                // Node sources in the exclusion list are not evaluated.
                if (!CurrentProcess.CheckIsInExclusionList(child.NodeSource))
                {
                    result += EvaluateNodeSource(child.NodeSource, child.Moniker);
                }
            }
            return result;
        }

        /// <summary>
        /// Evaluates if the Node Source is in the name/value admin list and stores it in _nodeSourceNames to avoid
        /// calling component recursively to compo to find the property and convert it to string.
        /// </summary>
        /// <param name="p_nodeSource"></param>
        /// <param name="p_moniker"></param>
        private Result EvaluateNodeSource(string p_nodeSource, string p_moniker)
        {
            Result result = Result.Success;
            IComponent component = null;
            // A source already cached is skipped; one whose value came back as
            // NullDefault.StringDefault was never stored, so it is read again if it appears on
            // another detail.
            if (!_nodeSourceNames.Contains (p_nodeSource))
            {
                try
                {
                    result += CurrentProcess.RequestLoadedComponent(p_moniker, out component);
                    // The property name is everything after the first '.': NodeSource
                    // "Account.RateClass" reads "RateClass", and a source with no '.' makes
                    // IndexOf return -1, so the whole string is used.
                    if (result.IsSuccess && null != component)
                    {
                        //Resolve the property from the NodeSource.  The actual property will follow the first '.' character
                        string propertyName = p_nodeSource.Substring(p_nodeSource.IndexOf('.') + 1);

                        // Get the up-to-date reference data.
                        String referenceData = Converter.CastToString  (component.GetProperty(propertyName));
                        // Only values other than NullDefault.StringDefault are stored, so an unset
                        // property leaves the node to fall back to the "other" name in
                        // GetSearchNodeName.
                        if (referenceData != NullDefault.StringDefault)
                            _nodeSourceNames.Add(p_nodeSource, referenceData);
                    }
                }
                catch (Exception e)
                {
                    // Any exception while loading the component or reading the property is
                    // downgraded to a warning, and the node source stays uncached.
                    result += new Result(this, 6755998, ResultSeverity.Warning,
                                         "Property " + p_nodeSource + " not found in component " + p_moniker + " - " +
                                         e);
                }
            }
            return result;
        }

        /// <summary>
        /// Starts the walk from the details whose branch key is 1, which form the top level, and
        /// adds the resulting charge to TotalBilledAmount as a decimal; with no top-level details
        /// nothing is added and the result stays Success.
        /// </summary>
        private Result ProcessBranchNodes(IEnumerable<IRateTableDetail> rateTableDetails)
        {
            Result result = Result.Success;
            
            var nodes = rateTableDetails.Where(x => x.Branch.RateTableDetailKey == 1);
            
            if (nodes.Count() > 0)
            {
                double chargeAmount = NullDefault.DoubleDefault;
                result += ProcessCurrentBranch(null, nodes, ref chargeAmount);
                // When any node matches, the amount coming back is the running total from the last
                // CalculateTotalAmount reached by the walk, not a sum of per-branch amounts,
                // because the effective-node loops overwrite the amount they are given.
                TotalBilledAmount += Convert.ToDecimal(chargeAmount);  
                // Found flags are cleared so they do not carry into another pass.
                _flagNodeFound.Clear();
            }
            return result;
        }

        // This method represents a recursive node that was  designed to gradually step through all the
        // branches and descendants of the rate table setup.  While walking through the branches the
        // charge amount is gradually modified depending on the SortOrder and RangeValue.

        // This code assumes that all the rate node details with separate effective dates have already been
        // validated against the billing period to ensure that no overlaps have occurred.
        private Result ProcessCurrentBranch(IRateTableDetail p_branch, IEnumerable<IRateTableDetail> p_rateDetails, ref double p_chargeAmount)
        {
            Result res = Result.Success;
            
            // A null branch means p_rateDetails is already the top level; otherwise only the
            // direct children of p_branch are kept. The rate change handler may then narrow or
            // replace that set through the ref parameter.
            var childDetails = p_branch != null ? p_rateDetails.Where(x => x.Branch.RateTableDetailKey == p_branch.RateTableDetailKey)
                : p_rateDetails;
               
            // Remembers, per node name, the EffectiveDate of the last non-recurring, non-range
            // detail processed, so the next detail with that name runs in that date context; the
            // first detail of a name gets null.
            Dictionary<string, DateTime?> processedNodes = new Dictionary<string, DateTime?>();
            CurrentProcess.RateChangeHandler.FilterBranchDetails(ref childDetails);

            foreach (IRateTableDetail rateTableDetail in childDetails)
            {                  
                DateTime? currentEffectiveDate;
                processedNodes.TryGetValue(rateTableDetail.NodeName, out currentEffectiveDate);

                // For a special node this rewinds the starting amount to what its first special
                // sibling started from; for other nodes it is p_chargeAmount unchanged.
                double chargeAmount = PreserveTotalForSpecialNode(rateTableDetail, childDetails, p_chargeAmount);
                  
                // The result is combined inside the callback, so a failure raised there is seen by
                // the check at the end of this iteration.
                CurrentProcess.RunInEffectiveDateContext(currentEffectiveDate, () => res += ProcessForRateType(rateTableDetail, p_rateDetails, ref chargeAmount));

                p_chargeAmount = SumSiblingsForSpecialNode(rateTableDetail, chargeAmount);

                // Update currentEffectiveDate - the date we want to impose on the next node if we're definitely going to it.
                if (!rateTableDetail.IsRecurring && !rateTableDetail.RangeValue)
                {
                    processedNodes[rateTableDetail.NodeName] = rateTableDetail.EffectiveDate;
                }

                // A failure stops the remaining siblings, but the amount and date bookkeeping for
                // the failed detail have already run.
                if (!res.IsSuccess) break;                
            }
            return res;
        }

        private Result ProcessForRateType( IRateTableDetail child, IEnumerable<IRateTableDetail> p_rateDetails, ref double p_chargeAmount )
        {
            Result result = Result.Success;
            String nodeSource = Converter.CastToString (child.NodeSource);

            // Node sources in the exclusion list are validated by the current process.
            if ( CurrentProcess.CheckIsInExclusionList( nodeSource ) )
            {
                // Excluded node sources are not matched by name here; the process validates and
                // charges them itself through ValidateExclusionList, with this setup passed in.
                result += CurrentProcess.ValidateExclusionList(this, nodeSource, child, p_rateDetails, ref p_chargeAmount );
            }
            else
            {   
                String searchNodeName = GetSearchNodeName(child);
                result += ProcessCurrentNode(searchNodeName, child, p_rateDetails, ref p_chargeAmount);
            }

            return result;
        }

        private String GetSearchNodeName(IRateTableDetail child)
        {
            Result result = Result.Success;
            // Example: with NodeSource "Account.RateClass" cached as "GOLD" the search name is
            // "GOLD"; with no cached value, or a blank or whitespace-only one, it is "other".
            string sSearchNodeName = String.Empty;
            if (child.NodeSource != null && _nodeSourceNames.Contains(child.NodeSource))
            {
                sSearchNodeName = Converter.CastToString(_nodeSourceNames[child.NodeSource]);
            }
            if (string.IsNullOrWhiteSpace(sSearchNodeName))
            {
                sSearchNodeName = _defaultNodeName;
            }
            return sSearchNodeName;
        }

        
        /// <summary>
        /// Charges one detail: finds which details apply for the search name, charges them, flags
        /// the parent branch as matched and recurses into the detail's own children. When no
        /// effective detail is found nothing else happens, p_chargeAmount is unchanged and the
        /// branch stays unflagged.
        /// </summary>
        public Result ProcessCurrentNode(string p_sSearchNodeName, IRateTableDetail child,
                                         IEnumerable<IRateTableDetail> p_rateDetails, ref double p_chargeAmount)
        {
            Result result = Result.Success;
            
            IList<IRateTableDetail> effectiveRateTableDetails;
            result += FindEffectiveNodes(p_sSearchNodeName, child, out effectiveRateTableDetails);
            
            //if the current node is effective
            if (result.IsSuccess && effectiveRateTableDetails != null && effectiveRateTableDetails.Count > 0)
            {
                // The handler is told about every detail in this walk that shares the matched
                // node's name, plus the full set effective for the period.
                if (CurrentProcess.RateChangeHandler != null)
                {
                    CurrentProcess.RateChangeHandler.SetRateTableDetails(
                        p_rateDetails.Where(x => x.NodeName == effectiveRateTableDetails[0].NodeName),
                        CurrentRateTableDetails);
                }
                
                //then process calculation details
                if (CalcDetailParams != null)
                {
                    // Query mode, chosen whenever CalcDetailParams is non-null, collects step
                    // parameters per detail; the other path collects calculation detail objects in
                    // CalcDetailCollection.
                    result += ProcessEffectiveNodes(ref effectiveRateTableDetails, ref p_chargeAmount);
                }
                else
                {
                    result += ProcessEffectiveNodesForCollection(ref effectiveRateTableDetails, ref p_chargeAmount);
                }

                if (result.IsSuccess)
                {
                    // Flagging the parent branch stops later "other" siblings in it from being
                    // used as a fallback.
                    FlagNodeFound(child.Branch.RateTableDetailKey);
                    // Children are looked up in the full period set, not in p_rateDetails, so a
                    // filtered branch list does not hide grandchildren.
                    result += ProcessChildBranch(child, CurrentRateTableDetails, ref p_chargeAmount);
                }
            }
            return result;
        }

        private Result ProcessChildBranch(IRateTableDetail p_child, IEnumerable<IRateTableDetail> p_rateDetails, ref double p_chargeAmount)
        {
            Result result = Result.Success;
            // Only direct children of p_child are taken; a leaf detail returns Success without
            // recursing.
            var childDetails = p_rateDetails.Where(x => x.Branch.RateTableDetailKey == p_child.RateTableDetailKey);

            if (childDetails.Count() > 0)
            {
                result += ProcessCurrentBranch(p_child, childDetails, ref p_chargeAmount);
                // After the subtree is done, the flag kept under p_child's own key is dropped, so
                // the "other" check for that branch starts clean on any later visit.
                _flagNodeFound.Remove(p_child.RateTableDetailKey);
            }
            return result;
        }

        private void FlagNodeFound( int p_branchKey )
        {
            // Counts matches per branch key, the first match storing NullDefault.IntDefault + 1;
            // only the key's presence is read, by CheckUseOther.
            int flagCount = NullDefault.IntDefault;
            if( _flagNodeFound.Contains( p_branchKey ) )
            {
                flagCount = Converter.CastToInt( _flagNodeFound[ p_branchKey ] );
                _flagNodeFound[ p_branchKey ] = ++flagCount;
            }
            else
            {
                flagCount++;
                _flagNodeFound.Add( p_branchKey, flagCount );
            }
        }

        /// <summary>
        /// Charges each effective detail and collects its calculation detail, summing resultCharge
        /// and remembering the last detail's ParentValue, then folds the sum into the running total
        /// with that operation. The incoming totalChargeAmount is never read, only overwritten.
        /// Example: two pieces charging 10 and 5 with ParentValue Addition on a running total of 50
        /// give currentCharge 15 and a new total of 65.
        /// </summary>
        private Result ProcessEffectiveNodesForCollection(ref IList<IRateTableDetail> effectiveRateTableDetails, ref double totalChargeAmount)
        {
            Result result = Result.Success;
            double currentCharge = NullDefault.DoubleDefault;
            RateDetailParentValue currentOperation = RateDetailParentValue.Addition;
            ICalculationDetail calcDetail = null;
           
            int nodeCount = effectiveRateTableDetails.Count;
            foreach (IRateTableDetail rateTableDetail in effectiveRateTableDetails)
            {
                double chargeAmount = NullDefault.DoubleDefault;
                bool isMinAppliedIndividualNode = NullDefault.BoolDefault;
                double resultCharge = NullDefault.DoubleDefault;
                // FieldValues is cleared so no query parameters from an earlier pass travel with
                // the detail on this path.
                rateTableDetail.FieldValues = null;

                // Preparation runs first so the detail carries this run's usage, day counts and
                // proration days when CalculateNodeChargeAmount is called.
                result += BeforeDetailCalculation(rateTableDetail);
                if (result.IsSuccess)
                {
                    result += rateTableDetail.CalculateNodeChargeAmount(ValueFormulaComponent, CurrentProcess.NumberEffectiveDays, ref isMinAppliedIndividualNode, ref chargeAmount, ref resultCharge, out calcDetail);
                }
                if (result.IsSuccess)
                {
                    result += AfterDetailCalculation(rateTableDetail);
                }

                // Bookkeeping runs unless the result has failed; usage and the minimum flag are
                // overwritten per detail, so after the loop they describe the last one.
                if (!result.HasFailed)
                {
                    _totalBilledUsage = rateTableDetail.RangeBasedUnits;
                    IsMinimumChargeApplied = isMinAppliedIndividualNode;
                    currentCharge += resultCharge;
                    currentOperation = rateTableDetail.ParentValue;
                    
                    // Records the detail as processed under its parent's special-sibling entry, if
                    // one exists; SumSiblingsForSpecialNode uses this to decide whether the last
                    // sibling produced its own amount.
                    SiblingsData siblingDetail = siblingsDataList.Where(x => x.RateDetailKey == rateTableDetail.Branch.RateTableDetailKey).FirstOrDefault();
                    if (siblingDetail != null && !siblingDetail.ProcessedNodes.Contains(rateTableDetail.RateTableDetailKey))
                        siblingDetail.ProcessedNodes.Add(rateTableDetail.RateTableDetailKey);
                    
                    if ( calcDetail != null )
                    {
                        CalcDetailCollection.Add( calcDetail );
                    }
                }
            }
            // Only the last detail's ParentValue is applied, to the summed charge; with no
            // successful details the operation stays Addition and currentCharge stays
            // NullDefault.DoubleDefault.
            totalChargeAmount = CalculateTotalAmount(currentCharge, currentOperation);

            RateTableLogging.RateTableLogEntry(this, "Applying Child Node Results to final amount. Operation={0}, Current={1}, result={2}, ", currentOperation, currentCharge, totalChargeAmount);
            return result;
        }

        /// <summary>
        /// Query-mode counterpart: each detail gets a fresh parameter collection preloaded with
        /// step parameters, is prepared, and is charged only when it has rate change days, after
        /// which its parameters go to CalcDetailParams. As on the collection path,
        /// totalChargeAmount is overwritten with the running total after the summed charges are
        /// folded in under the last charged detail's ParentValue.
        /// </summary>
        private Result ProcessEffectiveNodes(ref IList<IRateTableDetail> effectiveRateTableDetails, ref double totalChargeAmount)
        {
            Result result = Result.Success;
            double currentCharge = NullDefault.DoubleDefault;
            RateDetailParentValue currentOperation = RateDetailParentValue.Addition;

            int nodeCount = effectiveRateTableDetails.Count;
            foreach (IRateTableDetail rateTableDetail in effectiveRateTableDetails)
            {
                double chargeAmount = NullDefault.DoubleDefault;
                bool isMinAppliedIndividualNode = NullDefault.BoolDefault;
                double resultCharge = NullDefault.DoubleDefault;

                // A new collection per detail, since each one's parameters are appended to
                // CalcDetailParams as a separate entry.
                rateTableDetail.FieldValues = new DBParameterCollection();
                
                result += SetStepRanges(rateTableDetail);
                if (result.IsSuccess)
                {
                    result += BeforeDetailCalculation(rateTableDetail);
                }

                // NumberRateChangeDays is known only after BeforeDetailCalculation, which sets it
                // through SetProratingProperties; a detail with none is not charged.
                if (rateTableDetail.NumberRateChangeDays > 0)
                {
                    if (result.IsSuccess)
                    {
                        result += rateTableDetail.CalculateNodeChargeAmount(ValueFormulaComponent, CurrentProcess.NumberEffectiveDays, ref isMinAppliedIndividualNode, ref chargeAmount, ref resultCharge);
                    }
                    if (result.IsSuccess)
                    {
                        result += AfterDetailCalculation(rateTableDetail);
                    }
                    
                    if (!result.HasFailed)
                    {
                        SiblingsData siblingDetail = siblingsDataList.Where(x => x.RateDetailKey == rateTableDetail.Branch.RateTableDetailKey).FirstOrDefault();
                        if(siblingDetail != null && !siblingDetail.ProcessedNodes.Contains(rateTableDetail.RateTableDetailKey))
                            siblingDetail.ProcessedNodes.Add(rateTableDetail.RateTableDetailKey);

                        _totalBilledUsage = rateTableDetail.RangeBasedUnits;
                        IsMinimumChargeApplied = isMinAppliedIndividualNode;
                        currentCharge += resultCharge;
                        currentOperation = rateTableDetail.ParentValue;
                        if (rateTableDetail.FieldValues.Count > NullDefault.IntDefault)
                        {
                            CalcDetailParams.Add(rateTableDetail.FieldValues);
                        }
                    }
                }
                else
                {
                    // A detail with no rate change days still gets its after-calculation hook; an
                    // error is added only when it also has no charge days, so a detail outside the
                    // comparison window is just left uncharged.
                    result += AfterDetailCalculation(rateTableDetail);
                    if (rateTableDetail.NumberChargeDays <= 0)
                    {
                        result += new Result(2073993, ResultSeverity.Error, "There were 0 service days detected when processing rate tables");
                    }
                }
            }
            totalChargeAmount = CalculateTotalAmount(currentCharge, currentOperation);

            RateTableLogging.RateTableLogEntry(this, "Applying Child Node Results to final amount. " + 
                "Operation={0}, Current={1}, result={2}, ", currentOperation, currentCharge, totalChargeAmount);
            return result;
        }

        private Result BeforeDetailCalculation(IRateTableDetail currentDetail)
		{
			Result result = Result.Success;

			// Generic properties are set before the handler hook so the handler sees the detail's
			// usage, day counts and calculation context.
			result += SetGenericDetails(currentDetail);
            if (result.IsSuccess && CurrentProcess.RateChangeHandler != null)
            {
                result += CurrentProcess.RateChangeHandler.BeforeChargeCalculation(currentDetail);
            }
            return result;
        }

        private Result AfterDetailCalculation(IRateTableDetail currentDetail)
        {
            Result result = Result.Success;
            // Both hooks are skipped when the process has no rate change handler.
            if (CurrentProcess.RateChangeHandler != null)
            {
                result += CurrentProcess.RateChangeHandler.AfterChargeCalculation(currentDetail);
            }
            return result;
        }

        private Result SetStepRanges( IRateTableDetail p_rateTableDetail )
        {
            Result result = Result.Success;
            // Adds ten numbered triples, 30 parameters in all: @RTUSG1 to @RTUSG10, @RTCHG1 to
            // @RTCHG10 and @RTPRORATESTEP1 to @RTPRORATESTEP10, each a double set to
            // NullDefault.DoubleDefault.
            for( int i = 1; i <= 10; i++ )
            {
                p_rateTableDetail.FieldValues.Add( new DBParameter( "@RTUSG" + i, NullDefault.DoubleDefault, DbType.Double ) );
                p_rateTableDetail.FieldValues.Add( new DBParameter( "@RTCHG" + i, NullDefault.DoubleDefault, DbType.Double ) );
                p_rateTableDetail.FieldValues.Add( new DBParameter( "@RTPRORATESTEP" + i, NullDefault.DoubleDefault, DbType.Double ) );
            }
            return result;
        }

        private Result SetGenericDetails(IRateTableDetail rateTableDetail)
        {
            Result result = Result.Success;

            // Order matters: range properties copy the process's charge and step-rate days first,
            // and SetProratingProperties may replace them with cycle days and needs
            // NumberRateTableTotalChargeDays before counting usage days; the process context comes
            // last and receives the last node amount and running total.
            result += SetRangeValueProperties(rateTableDetail);
            if (result.IsSuccess)
            {
                result += SetProratingProperties(rateTableDetail);
            }
            if (result.IsSuccess)
            {
                result += CurrentProcess.SetCalculationContext(rateTableDetail, _lastNodeAmount, _totalChargeAmount);
            }

            return result;
        }

        private Result SetRangeValueProperties(IRateTableDetail rateTableDetail)
        {
            Result result = Result.Success;

            // RangeBasedUnits and OriginalBillableUsage both start from the process's range-based
            // units.
            rateTableDetail.RangeBasedUnits = CurrentProcess.RangeBasedUnits;
            rateTableDetail.BenchMarkedUsage = CurrentProcess.BenchMarkedUsage;
            rateTableDetail.OriginalBillableUsage = CurrentProcess.RangeBasedUnits;
            // ProcessUOM keeps its previous value when the process has no unit of measure.
            if (CurrentProcess.UnitOfMeasure != NullDefault.StringDefault)
            {
                rateTableDetail.ProcessUOM = CurrentProcess.UnitOfMeasure;
            }
            rateTableDetail.NumberStepRateDays = CurrentProcess.NumberStepRateDays;
            rateTableDetail.NumberChargeDays = CurrentProcess.NumberChargeDays;

            return result;
        }

        private Result SetProratingProperties(IRateTableDetail rateTableDetail)
        {
            Result result = Result.Success;

            // Set first because CalculateNumberUsageDays falls back to it when the detail is not
            // prorated.
            rateTableDetail.NumberRateTableTotalChargeDays = CurrentProcess.NumberChargeDays;
            // May also overwrite the detail's step-rate and charge days with cycle days; see
            // CalculateStandardCycleDays.
            rateTableDetail.NumberStandardDays = CalculateStandardCycleDays(rateTableDetail, CurrentProcess.NumberEffectiveDays);
            DateTime periodStart;
            DateTime periodEnd;
            // The usage-day window comes from the process's comparison days, not directly from its
            // effective period.
            CurrentProcess.GetRateUsageComparisonDays(out periodStart, out periodEnd);
            rateTableDetail.NumberRateChangeDays = CalculateNumberUsageDays(rateTableDetail, periodStart, periodEnd);

            return result;
        }

        /// <summary>
        /// Folds a charge into the running total with the given operation, stores the result as the
        /// new running total and returns it; the charge itself becomes LastNodeAmount. Example with
        /// running total 50 and charge 10: Replace gives 10, Subtraction 40, Multiplication 500,
        /// Division 5, PrecentOfTotal 50 / 100 × 10 = 5, and any other operation, including
        /// Addition, 60.
        /// </summary>
        public double CalculateTotalAmount(double p_chargeAmount, RateDetailParentValue p_parentValue)
        {
            Double finalAmount = NullDefault.DoubleDefault;
            _lastNodeAmount = p_chargeAmount;

            switch (p_parentValue)
            {
                case RateDetailParentValue.Replace:
                    finalAmount = p_chargeAmount; 
                    break;

                case RateDetailParentValue.Subtraction:
                    finalAmount = _totalChargeAmount - p_chargeAmount;
                    break;
                    
                case RateDetailParentValue.Multiplication:
                    finalAmount = _totalChargeAmount * p_chargeAmount;
                    break;
                    
                case RateDetailParentValue.Division:
                    // Division happens only for a charge above NullDefault.DoubleDefault;
                    // otherwise finalAmount keeps its initial NullDefault.DoubleDefault, which
                    // then becomes the running total.
                    if (p_chargeAmount > NullDefault.DoubleDefault)
                    {
                        finalAmount = _totalChargeAmount / p_chargeAmount;
                    }
                    break;
                    
                case RateDetailParentValue.PrecentOfTotal:
                    finalAmount = (_totalChargeAmount / (double)100) * p_chargeAmount;
                    break;
                    
                default:
                    finalAmount = _totalChargeAmount + p_chargeAmount;
                    break;
            }

            _totalChargeAmount = finalAmount;

            return finalAmount;     
        }

        /// <summary>
        /// This method will look through the rate table tree and determine the  
        /// number of days used to prorate
        /// </summary>
        /// <param name="rateTableDetail"></param>
        /// <param name="billingPeriodDays"></param>
        private int CalculateStandardCycleDays(IRateTableDetail rateTableDetail, int billingPeriodDays)
        {
            // Example: not final, UseForProrating CycleDays, CycleDays 30 and a 31-day period
            // whose process charge days are also 31 gives 30, and the detail's NumberChargeDays
            // becomes 30. Without prorate base or steps the billing period days are returned and
            // nothing is overwritten.
            int cycleDays;
            if (IsProrateChecked(rateTableDetail))
            {
                if (rateTableDetail.UseForProrating == UseForProrating.CycleDays)
                {
                    // A final calculation uses FinalCycleDays whichever basis is chosen.
                    cycleDays = CurrentProcess.IsFinalCalculation ? rateTableDetail.FinalCycleDays : rateTableDetail.CycleDays;
                }
                else
                {
                    cycleDays = CurrentProcess.IsFinalCalculation ? rateTableDetail.FinalCycleDays : billingPeriodDays;
                }
                //we need to account for the scenario where we are prorating, but the final cut day is not set yet.  In that scenario, we will throw this
                //exception, which prevents the BPS from executing.  There is an overriding scenario where the final cut day is not set, but we are 
                //not prorating.  In that scenario, we want to continue to execute.
                if (cycleDays == 0 && billingPeriodDays > 0)
                {
                    // Within CalculateRateChargeAmount this exception becomes an error result
                    // through its catch block; a zero cycle count with zero billing days passes
                    // through instead.
                    throw new ResultException(new Result(0, ResultSeverity.Fatal,
                                                         "Unable to calculate a rate charge amount.  Final Cycle days or Cycle days is set to zero in the rate table setup for rate detail " + rateTableDetail.RateTableDetailKey));
                }

                // Outside a final calculation, the detail's step-rate and charge days switch to
                // cycle days only when the process counts them as the full billing period; partial
                // periods keep their own counts.
                if (CurrentProcess.IsFinalCalculation == false)
                {
                    if (CurrentProcess.NumberStepRateDays == billingPeriodDays)
                    {
                        rateTableDetail.NumberStepRateDays = cycleDays;
                        rateTableDetail.IsCalculatingCycleBill = true;
                    }
                    if (CurrentProcess.NumberChargeDays == billingPeriodDays)
                    {
                        rateTableDetail.NumberChargeDays = cycleDays;
                    }
                }
            }
            else
            {
                cycleDays = billingPeriodDays;
            }
            return cycleDays;
        }

        private static bool IsProrateChecked(IRateTableDetail rateTableDetail)
        {
            bool isProrate = false;
            if (rateTableDetail.IsProrateBase || rateTableDetail.IsProrateSteps)
            {
                isProrate = true;
            }
            return isProrate;
        }

        // This method will determine the amount of days before rate table detail's effective date. This value
        // will be used to prorate the charges based on a percentage of these days compared to the total bill period days.

        // special business rule to add a 1 to the number of usage days since the next subsequent day
        // and the prorated date are counted towards the current rate.
        private int CalculateNumberUsageDays(IRateTableDetail rateTableDetail, DateTime effectiveBeginDate, DateTime effectiveEndDate)
        {
            // Example: window 1 to 31 January and a recurring detail effective 11 January with no
            // end date and no most-recent node date: beginDate moves to 11 January, the span is 20
            // days and the recurring extra day makes 21. A non-recurring detail there with a
            // most-recent node date of 25 January gets 14 days and no extra day.
            int numberOfDays = NullDefault.IntDefault;
            RateTableLogging.RateTableLogEntry(this, "Begin Calculating NumberUsageDays, effectiveBeginDate={0}, effectiveEndDate={1}", effectiveBeginDate.ToShortDateString(), effectiveEndDate.ToShortDateString ());

            DateTime beginDate = effectiveBeginDate;
            DateTime endDate = effectiveEndDate;
            bool isProrated = NullDefault.BoolDefault;
            bool useCurrentDateProrate = false;

            DateTime? mostCurrentNodeDate = CurrentProcess.GetMostRecentNodeDate();

            //Update the start date if the node comes into effect in the middle of the bill period
            if ((DateTime.Compare(rateTableDetail.EffectiveDate, NullDefault.DateTimeDefault) != 0) &&
                (DateTime.Compare(rateTableDetail.EffectiveDate, beginDate) > 0))
            {
                beginDate = rateTableDetail.EffectiveDate;
                isProrated = true;

                //if this rate is not recurring, we want to prorate through the end of the billing period,
                //thereby canceling out the charges that were added by the previous, recurring, rate.
                //If the rate is prorated against a billing that has not yet occurred, we need to project the
                //end of the period out to when an actual final cut occurs.
                if (!rateTableDetail.IsRecurring)
                {
                    if (mostCurrentNodeDate != null)
                        endDate = (DateTime)mostCurrentNodeDate;
                    else if (mostCurrentNodeDate == null)
                        useCurrentDateProrate = true;

                }
            }
                //Last node date may be used.
            else if (mostCurrentNodeDate != null)
            {
                // With no mid-period start, a most-recent node date still ends the window early
                // and marks the detail as prorated.
                endDate = (DateTime) mostCurrentNodeDate;
                isProrated = true;
            }

            // Update the end date if any of the values - effective to , last cut date is less than the
            // effective end date
            if ((DateTime.Compare(rateTableDetail.EffectiveToDate, NullDefault.DateTimeDefault) != 0) &&
                (DateTime.Compare(rateTableDetail.EffectiveToDate, endDate) < 0))
            {
                // An end date before the window end cuts the window short.
                endDate = rateTableDetail.EffectiveToDate;
                isProrated = true;
            } //Update the start date if the Node start date falls in effective period , in case of prorating into 
            else if ((DateTime.Compare(rateTableDetail.EffectiveToDate, NullDefault.DateTimeDefault) != 0) &&
                     (DateTime.Compare(rateTableDetail.EffectiveToDate, beginDate) > 0))
            {
                // If instead the end date falls after beginDate, the window starts at the detail's
                // own EffectiveDate, which can lie before the comparison start.
                beginDate = rateTableDetail.EffectiveDate;
                isProrated = true;
            }

            if (isProrated)
            {
                // TimeSpan.Days counts whole days only, so the end day itself is not counted
                // before the increment below.
                TimeSpan usageTimeSpan = endDate.Subtract( beginDate );
                numberOfDays = usageTimeSpan.Days;

                // The extra day goes to recurring details and to non-recurring ones that start
                // mid-period with no most-recent node date.
                if (rateTableDetail.IsRecurring || 
                    (!rateTableDetail.IsRecurring && useCurrentDateProrate))
                {
                    RateTableLogging.RateTableLogEntry(
                        this, 
                        "Incrementing NumberUsageDays by 1 from {0} to {1}",
                        numberOfDays, 
                        (numberOfDays + 1));
                    
                    numberOfDays++;
                }
            }
            else
            {
                // No proration, set to complete timespan
                numberOfDays = rateTableDetail.NumberRateTableTotalChargeDays;
            }

            RateTableLogging.RateTableLogEntry(this, 
                "Done Calculating NumberUsageDays, beginDate={0}, endDate={1}, number days={2}, prorated={3}", 
                beginDate.ToShortDateString(), 
                endDate.ToShortDateString(), 
                numberOfDays, isProrated);

            // A negative span, where the window ends before it begins, is reported as 0.
            if (numberOfDays > 0)
                return numberOfDays;
            return 0;
        }

        private Result FindEffectiveNodes(string p_searchNodeName, IRateTableDetail child, out IList<IRateTableDetail> p_rateTableDetailCollection)
        {
			Result result = Result.Success;
            // Always returns a list, possibly empty, so callers test Count rather than null.
            p_rateTableDetailCollection = new List<IRateTableDetail>();
            
            if (CheckUseOther(child))
            {
                p_searchNodeName = _defaultNodeName;
            }

            // RTRIM the underlying ClassName since it could be set to custom length which will then pad it with spaces
            if (child.NodeName.TrimEnd().ToUpper().Equals(p_searchNodeName.TrimEnd().ToUpper()))
            {                               
                // Matching trims trailing spaces and upper-cases both names, so "Gold  " matches
                // "GOLD"; a match on the fallback name goes through the range check, any other
                // name through date checks.
                if (p_searchNodeName.ToUpper().Equals(_defaultNodeName.ToUpper()))
                {
                    result += ProcessDefaultNode(p_searchNodeName, child, out p_rateTableDetailCollection);
                }
                else
                {
                    result += ProcessNonDefaultNode(child, out p_rateTableDetailCollection);
                }
            }
			return result;
        }

        private bool CheckUseOther(IRateTableDetail child)
        {
            bool useOther = false;
            // ListDictionary returns null for a missing key, so this holds until some child of the
            // same branch has matched. Example: children GOLD and other with node value GOLD: once
            // GOLD matches and flags the branch, "other" is not used; with value SILVER nothing is
            // flagged and "other" becomes the search name. The fallback is suppressed only for
            // matches walked before "other".
            if (_flagNodeFound[child.Branch.RateTableDetailKey] == null)
            {
                if (child.NodeName.ToUpper() == _defaultNodeName.ToUpper())
                {
                    useOther = true;
                }
            }
            return useOther;
        }

        private Result ProcessDefaultNode(string p_searchNodeName, IRateTableDetail child, out IList<IRateTableDetail> p_rateTableDetailCollection)
        {
            Result result = Result.Success;
            // A plain "other" node applies as is; a range-value one applies only if its component
            // value lies below the first step of the next "other" sibling.
            if (child.RangeValue)
            {
                result += ProcessRangeValueNode(p_searchNodeName, child, out p_rateTableDetailCollection);
            }
            else
            {
                p_rateTableDetailCollection = new List<IRateTableDetail>(1);
                p_rateTableDetailCollection.Add(child);
            }
            return result;
        }

        private Result ProcessRangeValueNode(string p_searchNodeName, IRateTableDetail child,
                                             out IList<IRateTableDetail> p_rateTableDetailCollection)
        {
            Result result = Result.Success;
            double searchValue = NullDefault.DoubleDefault;
            p_rateTableDetailCollection = new List<IRateTableDetail>();

            result += RequestComponentToGetValue(child, (RateDetailParentValue)child.SortOrder, out searchValue);
            if (result.IsSuccess)
            {
                bool isThisRateValid = false;
                DateTime effectiveDate = NullDefault.DateTimeDefault;

                // Candidates are the later "other" nodes of the same branch ordered by SortOrder;
                // the first one's RateStep1 is the upper bound for this node.
                var childDetailsCollection =
                    CurrentRateTableDetails.Where(
                        detail => detail.NodeName.TrimEnd().ToUpper() == _defaultNodeName.ToUpper() && detail.Branch.RateTableDetailKey == child.Branch.RateTableDetailKey &&
                            detail.SortOrder > child.SortOrder && detail.RateTableDetailKey != child.RateTableDetailKey).OrderBy(detail => detail.SortOrder);
                
                double convertedValue = searchValue;
                // The comparison uses the value converted to the process unit of measure, while
                // RangeBasedUnits below is set from the unconverted value.
                result += child.ConvertToUOM(ref convertedValue, CurrentProcess.UnitOfMeasure);


                if (childDetailsCollection.Count() > 0)
                {
                    
                    var firstNode = childDetailsCollection.First();


                    // Example: a converted value of 80 with the next node's RateStep1 at 100 is
                    // valid and takes that node's EffectiveDate; 150 is not, and the list comes
                    // back empty.
                    if (convertedValue < firstNode.RateStep1)
                    {
                        //Check the rate against existing rates.
                        isThisRateValid = true;
                        effectiveDate = firstNode.EffectiveDate;
                    }
                }
                else
                {
                    // With no later "other" node there is no upper bound and EffectiveDate stays
                    // NullDefault.DateTimeDefault.
                    isThisRateValid = true;
                }
                if (isThisRateValid)
                {
                    // Changes both the process and the detail: the range units feed
                    // SetRangeValueProperties when the detail is charged, and the detail's date
                    // range is reset.
                    CurrentProcess.RangeBasedUnits = searchValue;
                    child.EffectiveDate = effectiveDate;
                    child.EffectiveToDate = NullDefault.DateTimeDefault;
                    p_rateTableDetailCollection.Add(child);
                }
            }

            return result;
        }

        private Result RequestComponentToGetValue(IRateTableDetail child, RateDetailParentValue p_detailParentValue, out double p_searchValue)
        {
            Result result = Result.Success;
            IComponent component = null;
            double searchValue = NullDefault.DoubleDefault;
            try
            {
                // Same property rule as EvaluateNodeSource, but read as a double on every call
                // rather than cached.
                result += CurrentProcess.RequestLoadedComponent(child.Moniker, out component);
                if (result.IsSuccess)
                {
                    //Resolve the property from the NodeSource.  The actual property will follow the first '.' character
                    string propertyName = child.NodeSource.Substring(child.NodeSource.IndexOf('.') + 1);

                    // Get the up-to-date reference data.
                    searchValue = Converter.CastToDouble(component.GetProperty(propertyName));
                }
            }
            catch (Exception e)
            {
                // A missing property or a non-numeric value becomes a warning, and the search
                // value stays NullDefault.DoubleDefault.
                result += new Result(this, 6755998, ResultSeverity.Warning,
                                     "Property not found in component, or not a number. " + e);
            }
            p_searchValue = searchValue;
            return result;
        }
        private Result ProcessNonDefaultNode(IRateTableDetail child, out IList<IRateTableDetail> rateTableDetailCollection)
        {
            Result result = Result.Success;
            // Non-recurring details are checked against the period end only; recurring ones go
            // through the year-shifted range logic that can split them into period pieces.
            if (!child.IsRecurring)
            {
                result += FindEffectiveNode(CurrentProcess.EffectivePeriodEnd, child, out rateTableDetailCollection);
            }
            else
            {
                result += FindRangeEffectiveNodes(child, out rateTableDetailCollection);
            }

            return result;
        }

        // This method is invoked for a node that is not recurring.
        private Result FindEffectiveNode(DateTime p_effectiveTo, IRateTableDetail child,
                                         out IList<IRateTableDetail> rateTableDetailCollection)
        {
            Result result = Result.Success;
            rateTableDetailCollection = new List<IRateTableDetail>();
            {
                // Included when the detail took effect on or before the period end; its own dates
                // are not changed.
                if (DateTime.Compare( p_effectiveTo, child.EffectiveDate ) >= 0)
                {
                    rateTableDetailCollection.Add(child);
                }
            }
            return result;
        }

        // This method is invoked for a node that is not recurring but a  NodeName range. "Car* for certain bill periods 
        private Result FindRangeEffectiveNodes(IRateTableDetail child, out IList<IRateTableDetail> p_rateTableDetailCollection)
        {
            Result result = Result.Success;
            DateTime currentEff = NullDefault.DateTimeDefault;
            DateTime currentEffTo = NullDefault.DateTimeDefault;

            {
                // Works on copies of the dates; CheckNodeEffective may shift their year into the
                // billing period, and the later comparisons and clamping use the shifted values.
                currentEff = child.EffectiveDate;
                currentEffTo = child.EffectiveToDate;
                int rateTableDetailKey = child.RateTableDetailKey;
                p_rateTableDetailCollection = new List<IRateTableDetail>(1);

                // Other same-named details whose range lies strictly inside this one's shifted
                // range carve it up: none means clamp and use it whole, one goes to
                // ProcessAPreviousNode and several to ProcessWithPreviousNodes, which read the
                // detail's own unshifted dates.
                if (CheckNodeEffective(ref currentEff, ref currentEffTo))
                {
                    //find nodes in the rate table setup that are effective now
                    var effectiveNodes =
                        CurrentRateTableDetails.Where(
                            detail => detail.NodeName == child.NodeName && detail.EffectiveDate > currentEff && detail.EffectiveToDate < currentEffTo && detail.RateTableDetailKey != rateTableDetailKey)
                            .OrderBy(detail => detail.EffectiveDate);

                    //if there are no other effective nodes then we can manipulate the effective dates to 
                    //match the bill period.
                    if (effectiveNodes.Count() == 0)
                    {
                        if (currentEff.CompareTo(CurrentProcess.EffectivePeriodBegin) < 0)
                        {
                            currentEff = CurrentProcess.EffectivePeriodBegin;
                        }

                        if (currentEffTo.CompareTo(CurrentProcess.EffectivePeriodEnd) > 0)
                        {
                            currentEffTo = CurrentProcess.EffectivePeriodEnd;
                        }

                        child.EffectiveDate = currentEff;
                        child.EffectiveToDate = currentEffTo;
                        p_rateTableDetailCollection.Add(child);
                    }
                    else if (effectiveNodes.Count() > 1)
                    {

                        result += ProcessWithPreviousNodes(effectiveNodes, child, ref p_rateTableDetailCollection);
                    }
                    else
                    {
                        result += ProcessAPreviousNode(effectiveNodes, child, ref p_rateTableDetailCollection);
                    }
                }
            }
            return result;
        }

        private Result ProcessWithPreviousNodes(IEnumerable<IRateTableDetail> p_reccuringDetails, IRateTableDetail child, ref IList<IRateTableDetail> p_rateTableDetailCollection)
        {
            // Cuts the detail's clamped range into the gaps around several inner nodes ordered by
            // start: before the first, between consecutive ones and after the last. Example with
            // period and detail 1 to 31 January and inner nodes 5–10 and 15–20: the pieces are
            // 1–5, 10–15 and 20–31, the first being the detail itself and the others copies from
            // PeriodNode.
            Result res = Result.Success;

            DateTime periodBegin = CurrentProcess.EffectivePeriodBegin;
            DateTime periodEnd = CurrentProcess.EffectivePeriodEnd;

            DateTime previous = NullDefault.DateTimeDefault;//last effective date
            DateTime previousEffTo = NullDefault.DateTimeDefault;//last effective to date
            DateTime nextEffective = NullDefault.DateTimeDefault;
            DateTime nextEffectiveTo = NullDefault.DateTimeDefault;
            DateTime endChild = NullDefault.DateTimeDefault;

            DateTime effective = child.EffectiveDate;
            DateTime effectiveTo = child.EffectiveToDate;
            res += CheckBillingPeriodRange(ref effective, ref effectiveTo);

            if (res.IsSuccess)
            {
                for (int count = 0; count < p_reccuringDetails.Count(); count++)
                {
                    IRateTableDetail reccuringChild = p_reccuringDetails.ElementAt(count);
                    nextEffective = reccuringChild.EffectiveDate;
                    nextEffectiveTo = reccuringChild.EffectiveToDate;

                    res += CheckBillingPeriodRange(ref nextEffective, ref nextEffectiveTo);
                   
                    // An inner node starting exactly at the period begin is skipped, including the
                    // closing step when it is the last one.
                    if (res.IsSuccess && nextEffective.CompareTo(CurrentProcess.EffectivePeriodBegin) != 0)
                    {

                        if (count == 0)
                        {
                            if (nextEffective.CompareTo(periodEnd) < 0)
                            {//shrink the bill period to the effective date of the child
                                // On the first pass this end is replaced below when the detail
                                // starts before the first inner node.
                                periodEnd = nextEffectiveTo;
                            }
                            // previous tracks the latest inner end seen and becomes the start of
                            // the closing piece.
                            previous = nextEffectiveTo;
                            if (effective.CompareTo(nextEffective) < 0)
                            {
                                periodBegin = effective;
                                periodEnd = nextEffective;
                            }
                            child.EffectiveDate = periodBegin; child.EffectiveToDate = periodEnd;

                            p_rateTableDetailCollection.Add(child); previousEffTo = nextEffectiveTo;
                        }
                        else //for the other nodes
                        {
                            periodBegin = CurrentProcess.EffectivePeriodBegin;
                            periodEnd = CurrentProcess.EffectivePeriodEnd;

                            if (nextEffectiveTo.CompareTo(previous) > 0)
                                previous = nextEffectiveTo;
                            // A gap piece is added only when the previous inner node ended before
                            // this one starts.
                            if (previousEffTo != NullDefault.DateTimeDefault && previousEffTo.CompareTo(nextEffective) < 0)
                            {
                                child = PeriodNode(child, p_rateTableDetailCollection);
                                child.EffectiveDate = previousEffTo;
                                child.EffectiveToDate = nextEffective;
                                p_rateTableDetailCollection.Add(child);
                            }
                            previousEffTo = nextEffectiveTo;
                        }
                        // The closing piece runs from the latest inner end to the detail's clamped
                        // end.
                        if (count == p_reccuringDetails.Count() - 1)
                        {
                            periodBegin = previous;
                            periodEnd = effectiveTo;

                            if (nextEffectiveTo.CompareTo(previous) > 0)
                                periodBegin = nextEffectiveTo;

                            child = PeriodNode(child, p_rateTableDetailCollection);
                            child.EffectiveDate = periodBegin;
                            child.EffectiveToDate = periodEnd;
                            p_rateTableDetailCollection.Add(child);
                        }
                    }
                }
            }
            return res;
        }
        private Result ProcessAPreviousNode(IEnumerable<IRateTableDetail> p_reccuringDetails, IRateTableDetail child, ref IList<IRateTableDetail> p_rateTableDetailCollection)
        {
            // Splits the detail around a single inner node into up to two pieces. Example with
            // period and detail 1 to 31 January and an inner node 10–20: the detail becomes 1–10
            // and a copy covers 20–31. An inner node starting at the period begin gives no first
            // piece; one ending at the period end gives no second.
            Result res = Result.Success;

            DateTime periodBegin = CurrentProcess.EffectivePeriodBegin;
            DateTime periodEnd = CurrentProcess.EffectivePeriodEnd;

            DateTime effective = child.EffectiveDate;
            DateTime effectiveTo = child.EffectiveToDate;
            res += CheckBillingPeriodRange(ref effective, ref effectiveTo);

            IRateTableDetail reccuringChild = p_reccuringDetails.First();
            DateTime nextEffectiveDate = reccuringChild.EffectiveDate;
            DateTime nextEffectiveToDate = reccuringChild.EffectiveToDate;
            res += CheckBillingPeriodRange(ref nextEffectiveDate, ref nextEffectiveToDate);

            if (res.IsSuccess && nextEffectiveDate.CompareTo(CurrentProcess.EffectivePeriodBegin) != 0)
            {
                if (effective.CompareTo(nextEffectiveDate) < 0)
                {
                    periodBegin = effective;
                }

                if (nextEffectiveDate.CompareTo(periodEnd) < 0)
                {
                    periodEnd = nextEffectiveDate;
                }

                child.EffectiveDate = periodBegin;
                child.EffectiveToDate = periodEnd;
                p_rateTableDetailCollection.Add(child);
            }

            if (res.IsSuccess && nextEffectiveToDate.CompareTo(CurrentProcess.EffectivePeriodEnd) != 0)
            {
                // If the first piece was added, PeriodNode returns a copy so both date ranges
                // survive.
                child = PeriodNode(child, p_rateTableDetailCollection);
                periodBegin = CurrentProcess.EffectivePeriodBegin;
                periodEnd = CurrentProcess.EffectivePeriodEnd;

                if (nextEffectiveToDate.CompareTo(effectiveTo) < 0)
                {
                    periodBegin = nextEffectiveToDate;
                }
                if (effectiveTo.CompareTo(periodEnd) < 0)
                {
                    periodEnd = effectiveTo;
                }

                child.EffectiveDate = periodBegin;
                child.EffectiveToDate = periodEnd;
                p_rateTableDetailCollection.Add(child);
            }
            return res;
        }

        // The node itself while it is not in the list, else a copy of it that carries the next period's dates.
        private IRateTableDetail PeriodNode(IRateTableDetail child, IList<IRateTableDetail> p_rateTableDetailCollection)
        {
            if (!p_rateTableDetailCollection.Contains(child))
            {
                return child;
            }
            // Being a separate component, the copy's dates can be set without touching the node
            // already in the list.
            IRateTableDetail periodNode = ServerApplication.NewComponent<IRateTableDetail>(UserInfo);
            periodNode.CopyFrom(child, true);
            return periodNode;
        }

        private Result CheckBillingPeriodRange(ref DateTime p_effective, ref DateTime p_effectiveTo)
        {
            Result result = Result.Success;
            // Clamps both dates into the current period and always returns Success.
            if (p_effective.CompareTo(CurrentProcess.EffectivePeriodBegin) < 0)
            {
                p_effective = CurrentProcess.EffectivePeriodBegin;
            }
            if (p_effectiveTo.CompareTo(CurrentProcess.EffectivePeriodEnd) > 0)
            {
                p_effectiveTo = CurrentProcess.EffectivePeriodEnd;
            }
            return result;
        }


        private bool CheckNodeEffective(ref DateTime p_effectiveDate, ref DateTime p_effectiveToDate)
        {
            // Effective when the shifted range spans the whole period, or when either date lands
            // in it. Both checks change the caller's dates through ref, and the single-date checks
            // see dates already shifted by the first check.
            bool isNodeEffective = false;
            if (CheckBillingPeriodInEffPeriod(ref p_effectiveDate, ref p_effectiveToDate))
            {
                isNodeEffective = true;
            }
            else
            {
                bool isEffDateInBillingPeriod = CheckEffDateInBillingPeriod(ref p_effectiveDate);
                bool isEffToDateInBillingPeriod = CheckEffDateInBillingPeriod(ref p_effectiveToDate);

                if (isEffDateInBillingPeriod || isEffToDateInBillingPeriod)
                {
                    isNodeEffective = true;
                }
            }
            return isNodeEffective;
        }

        private bool CheckBillingPeriodInEffPeriod(ref DateTime p_effectiveDate, ref DateTime p_effectiveToDate)
        {
            bool isEffective = false;
            // Shifts both dates by the gap between the period end year and the effective-to year.
            // Example: 1 November 2019 to 31 March 2020 against a period of 1 to 31 January 2023
            // shifts by 3 to 1 November 2022 to 31 March 2023, which starts before and ends after
            // the period, so it is effective.
            int diffInYear = CurrentProcess.EffectivePeriodEnd.Year - p_effectiveToDate.Year;
            int effDateYear = p_effectiveDate.Year + diffInYear;
            int effToDateYear = p_effectiveToDate.Year + diffInYear;

            AdjustYearForDates(ref p_effectiveDate, effDateYear);
            AdjustYearForDates(ref p_effectiveToDate, effToDateYear);

            // Both ends must lie strictly outside; a range sharing the period's first or last day
            // fails here and is left to the single-date checks.
            if (p_effectiveDate.CompareTo(CurrentProcess.EffectivePeriodBegin) < 0 &&
                p_effectiveToDate.CompareTo(CurrentProcess.EffectivePeriodEnd) > 0)
            {
                isEffective = true;
            }

            return isEffective;
        }

        private bool CheckEffDateInBillingPeriod(ref DateTime p_effectiveDate)
        {
            bool isEffDateInBillingPeriod = false;

            // For a period crossing a year boundary, a date on or after the begin counts; an
            // earlier date is moved into the end year and counts if on or before the end. Example:
            // period 15 December 2022 to 14 January 2023 and date 5 January 2020 become 5 January
            // 2023, inside. Within one year the date must lie between begin and end inclusive,
            // with no shift.
            if (CurrentProcess.EffectivePeriodBegin.Year < CurrentProcess.EffectivePeriodEnd.Year)
            {
                if (p_effectiveDate.CompareTo(CurrentProcess.EffectivePeriodBegin) >= 0)
                {
                    isEffDateInBillingPeriod = true;
                }
                else
                {
                    AdjustYearForDates(ref p_effectiveDate, CurrentProcess.EffectivePeriodEnd.Year);
                    if (p_effectiveDate.CompareTo(CurrentProcess.EffectivePeriodEnd) <= 0)
                    {
                        isEffDateInBillingPeriod = true;
                    }
                }
            }
            else if (p_effectiveDate.CompareTo(CurrentProcess.EffectivePeriodBegin) >= 0 &&
                     p_effectiveDate.CompareTo(CurrentProcess.EffectivePeriodEnd) <= 0)
            {
                isEffDateInBillingPeriod = true;
            }
            return isEffDateInBillingPeriod;
        }

        private void AdjustYearForDates( ref DateTime p_date, int p_year )
        {
            // NullDefault.DateTimeDefault dates are left alone; moving to another year drops the
            // time of day, and AddYears turns 29 February into 28 February in a non-leap year.
            if( ( p_date != NullDefault.DateTimeDefault) && ( p_date.Year != p_year) )
            {
                p_date = p_date.Date.AddYears( p_year - p_date.Year );
            }
        }
        /// <summary>
        /// Prorates the table total by the number of charge days against the usage or cycle days
        /// and records the proration on the calculation table.
        /// </summary>
        /// <param name="calculations"></param>
        /// <param name="total"></param>

        private Result ProrateServiceOnRateTableNode(ICalculationTable calculations, ref decimal total)
        {
            Result result = Result.Success;
            int cycleDays = 0;
            // Usage-days proration divides by the process's effective days; cycle-days proration
            // divides by FinalCycleDays or CycleDays and, when the process's charge days equal its
            // effective days, also rewrites the process's charge days to that cycle count. Any
            // other setting leaves cycleDays at 0 and nothing is prorated.
            switch (UseForProrating)
            {
                case UseForProrating.UsageDays:
                    cycleDays = CurrentProcess.NumberEffectiveDays;
                    break;
                case UseForProrating.CycleDays:
                    cycleDays = CurrentProcess.IsFinalCalculation ? FinalCycleDays : CycleDays;

                    if (CurrentProcess.NumberChargeDays == CurrentProcess.NumberEffectiveDays)
                    {
                        CurrentProcess.NumberChargeDays = cycleDays;
                    }
                    break;
            }
            if (cycleDays != 0)
            {
                decimal preTotal = total;
                int numberChargeDays = CurrentProcess.NumberChargeDays;
                calculations.UseOverage = false; 

                // Without overage the charge days are capped at the cycle days; with it they may
                // exceed them, and the table is then marked as using overage.
                if (!UseOverage)
                {
                    numberChargeDays = Math.Min(numberChargeDays, cycleDays );
                }
                else
                {
                    if (numberChargeDays > cycleDays)
                    {
                        calculations.UseOverage = true;
                    }
                }
                // Example: a total of 90 with 20 charge days of a 30-day cycle becomes 90 × 20 /
                // 30 = 60; with overage and 40 charge days it becomes 120; without overage 40 days
                // are capped to 30 and the total is left alone.
                if (numberChargeDays != cycleDays)
                {
                    total = total * numberChargeDays / cycleDays;
                    calculations.CycleDays = cycleDays;
                    calculations.UsageDays = numberChargeDays;

                    // The log reports the process's charge days, which can differ from the capped
                    // count used in the division.
                    RateTableLogging.RateTableLogEntry(this, 
                        "Applied Prorating, Charge days={0}, Effective days={1}, Input={2}, Output={3}", 
                        CurrentProcess.NumberChargeDays, cycleDays, preTotal, total );

                    calculations.Prorated = true;
                    calculations.UseForProrating = UseForProrating;
                }
            }
            return result;
        }
        #endregion

        #region ExecuteSelectQuery
        public Result ExecuteSelectQuery(string p_sqlQuery, DBParameterCollection p_DBParams, IAccessUser p_user, ref DataSet p_SPReturn)
        {
            Result result = Result.Success;
            try
            {
                // Runs the query on the user's provider and fills p_SPReturn; a failed run gets a
                // second error result carrying the first, and an exception becomes an error result
                // with the current stack trace.
                result += DataServices.ExecSQL(p_user.GetProvider(), p_sqlQuery, p_DBParams, ref p_SPReturn);

                if (result.IsSuccess == false)
                {
                    result += new Result(this, 2073998, ResultSeverity.Error, "SQL query failed in ExecuteSelectQuery()." + Converter.ResultToString(result));
                }
            }
            catch (Exception e)
            {
                result += new Result(this, 2073998, ResultSeverity.Error,
                    "Exception occurred in ExecuteSelectQuery()."
                    + e + " StackTrace=" + Environment.StackTrace, e);
            }
            return result;
        }
        #endregion
        #region Methods- ParseForTableName
        /// <summary>
        /// Parses the moniker to determine the product family, table and column.
        /// </summary>
        /// <param name="p_moniker"></param>
        /// <param name="p_productFamily"></param>
        /// <param name="p_tableName"></param>
        /// <param name="p_column"></param>
        private Result ParseForTableName(string p_moniker, out string p_productFamily, out string p_tableName, out string p_column)
        {
            Result result = Result.Success;

            //Remove leading 'Welririx.'
            if (p_moniker.StartsWith("Welririx"))
            {
                int index = p_moniker.IndexOf(".");
                p_moniker = p_moniker.Substring(index + 1);
            }

            int indexOfClassName = p_moniker.LastIndexOf(".");
            p_productFamily = p_moniker.Remove(indexOfClassName);
            p_tableName = p_moniker.Substring(indexOfClassName + 1);
            p_column = p_tableName + "Key";
            
            return result;
        }
        #endregion

        #region Save
        /// <summary>
        /// Adds child components
        /// </summary>
        public override Result Add()
        {
            Result result = Result.Success;
            // The internal add runs inside its own savepoint; a commit replaces the result, a
            // failed add keeps its result plus the rollback's, and an exception is rolled back and
            // reported as an error.
            result = BeginTransaction(AddSavePoint);
            if (result.IsSuccess)
            {
                try
                {
                    result = AddInternal();

                    if (result.IsSuccess)
                        result = CommitTransaction(AddSavePoint);
                    else
                        result = result.Add(RollBackTransaction(AddSavePoint));
                }
                catch (Exception e)
                {
                    result = result.Add(RollBackTransaction(AddSavePoint));
                    result = result.Add(new Result(2031,
                        ResultSeverity.Error, e));
                }
            }
            return result;
        }

        public override Result Update()
        {
            Result result = Result.Success;
            // Same savepoint pattern as Add, around UpdateInternal.
            result = BeginTransaction(UpdateSavePoint);
            if (result.IsSuccess)
            {
                try
                {
                    result = UpdateInternal();

                    if (result.IsSuccess)
                        result = CommitTransaction(UpdateSavePoint);
                    else
                        result = result.Add(RollBackTransaction(UpdateSavePoint));
                }
                catch (Exception e)
                {
                    result = result.Add(RollBackTransaction(UpdateSavePoint));
                    result = result.Add(new Result(2032, ResultSeverity.Error, e ));
                }
            }
            return result;
        }

        public override Result Delete()
        {
            Result result = Result.Success;
            // Same savepoint pattern as Add, around DeleteInternal.
            result = BeginTransaction(DeleteSavePoint);
            if (result.IsSuccess)
            {
                try
                {
                    result = DeleteInternal();
                    if (result.IsSuccess)
                        result = CommitTransaction(DeleteSavePoint);
                    else
                        result = result.Add(RollBackTransaction(DeleteSavePoint));
                }
                catch (Exception e)
                {
                    result = result.Add(RollBackTransaction(DeleteSavePoint));
                    result = result.Add(new Result(2033, ResultSeverity.Error, e));
                }
            }
            return result;
        }
        #endregion

        #region Clear
        public override Result Clear()
        {
            Result result = base.Clear();
            // Applied after the base reset, so a cleared setup prorates by usage days.
            UseForProrating = UseForProrating.UsageDays;

            return result;
        }

        #endregion

        #region Preserve Total For Special Nodes

        private double PreserveTotalForSpecialNode(IRateTableDetail nodeDetail, IEnumerable<IRateTableDetail> allNodes, double pChargeAmount)
        {
            // Special sibling nodes under one parent are each charged from the same starting
            // amount. The first records that amount; each later one adds the previous sibling's
            // change to SiblingsTotal and rewinds both its own start and the running total to the
            // recorded amount. Example: start 100 and the first sibling ends at 120, so the second
            // adds 20 to SiblingsTotal and starts again from 100.
            double chargeAmount = pChargeAmount;
            IProcessUtility processUtility = CurrentProcess as IProcessUtility;
            if (processUtility != null && processUtility.IsSpecialNode(nodeDetail.NodeSource))
            {
                int parentKey = nodeDetail.Branch.RateTableDetailKey;
                SiblingsData siblingsDetail = siblingsDataList.Where(x => x.RateDetailKey == parentKey).FirstOrDefault();

                if (siblingsDetail != null)
                {
                    siblingsDetail.SiblingsTotal += pChargeAmount - siblingsDetail.InitialAmount;
                    chargeAmount = siblingsDetail.InitialAmount;
                    _totalChargeAmount = siblingsDetail.InitialAmount;
                }
                else
                {
                    SiblingsData newSibling = new SiblingsData();
                    newSibling.RateDetailKey = nodeDetail.Branch.RateTableDetailKey;
                    newSibling.InitialAmount = pChargeAmount;
                    // LastNodeKey is the last detail in this branch list with the same NodeSource;
                    // SumSiblingsForSpecialNode closes the group there.
                    newSibling.LastNodeKey = allNodes.Last(x => x.NodeSource == nodeDetail.NodeSource).RateTableDetailKey;
                    siblingsDataList.Add(newSibling);
                }
            }
            return chargeAmount;
        }


        private double SumSiblingsForSpecialNode(IRateTableDetail nodeDetail, double pChargeAmount)
        {
            // At the group's last node the siblings' changes are added back: continuing the
            // example, a processed last sibling ending at 130 gives 130 + 20 = 150, and an
            // unprocessed one gives 100 + 20 = 120. The running total takes that value and the
            // entry is removed, so a later group under the same parent starts fresh; other special
            // nodes pass their amount through.
            double chargeAmount = pChargeAmount;
            IProcessUtility processUtility = CurrentProcess as IProcessUtility;
            if (processUtility != null && processUtility.IsSpecialNode(nodeDetail.NodeSource))
            {
                int parentKey = nodeDetail.Branch.RateTableDetailKey;
                SiblingsData siblingsDetail = siblingsDataList.Where(x => x.RateDetailKey == parentKey
                    && x.LastNodeKey == nodeDetail.RateTableDetailKey).FirstOrDefault();

                if (siblingsDetail != null)
                {      
                    if (siblingsDetail.ProcessedNodes.Contains(nodeDetail.RateTableDetailKey))
                    {
                        chargeAmount = chargeAmount + siblingsDetail.SiblingsTotal;
                    }
                    else
                    {
                        chargeAmount = siblingsDetail.InitialAmount + siblingsDetail.SiblingsTotal;
                    }
                    _totalChargeAmount = chargeAmount;
                    siblingsDataList.Remove(siblingsDetail);
                }
            }
            else
            {
                chargeAmount = pChargeAmount;
            }
            return chargeAmount;
        }

        private void CreateSiblingsList()
        {
            siblingsDataList = new List<SiblingsData>();
        }

        private void ClearSiblingsList()
        {
            siblingsDataList = null;
        }

        /// <summary>
        /// Bookkeeping for one group of special siblings keyed by their parent's
        /// RateTableDetailKey: the amount the group started from, the summed changes of the
        /// siblings before the last, the last sibling's key, and the keys of siblings that were
        /// charged.
        /// </summary>
        private class SiblingsData
        {
            public double InitialAmount;
            public double SiblingsTotal;
            public int RateDetailKey;
            public int LastNodeKey;
            public IList<int> ProcessedNodes;

            public SiblingsData()
            {
                InitialAmount = NullDefault.DoubleDefault;
                SiblingsTotal = NullDefault.DoubleDefault;
                RateDetailKey = 0;
                LastNodeKey = 0;
                ProcessedNodes = new List<int>();
            }
        }
        #endregion

    }
}
