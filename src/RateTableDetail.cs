/*
 * Models one node of a rate table tree, which is a detail row under a setup with up to ten usage
 * thresholds and rates. It both prices usage and keeps itself stored in the database. Charge
 * calculation enters through CalculateNodeChargeAmount and then CalculateChargeAmount. These
 * convert usage into the table's unit, pick a pricing scheme by RateType, and apply day-based
 * proration, minimum and maximum limits and configured rounding. Per-step results are recorded
 * either into the FieldValues parameters or into a calculation detail component. Cloning copies a
 * node and its subtree depth first, raising rates and assigning sort orders and effective dates.
 * Add and Update validate inside a named savepoint before the base insert or update.
 */
namespace Welririx.Resources.RateTable
{
    using System;
    using System.Data;
    using System.Linq;
    using System.Collections;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    using Welririx.Billing;
    using Welririx.Core;
    using Welririx.Core.Attributes;
    using Welririx.Core.Business;
    using Welririx.Core.Configuration;
    using Welririx.Core.Data;
    using Welririx.Core.Data.Paging;
    using Welririx.Core.Debugging;
    using Welririx.Core.AccessControl;
	using Welririx.Core.ConfigurationNew.Derived.RateTable;

    /// <summary>
    /// Besides the stored columns, an instance carries per-calculation state: usage values, day
    /// counts and the target for step results. The caller sets these before a charge calculation.
    /// The calculation reads them and partly rewrites them: RangeBasedUnits, BenchMarkedUsage,
    /// NumberStepRateDays and NumberRateTableTotalChargeDays can all change. Values left from an
    /// earlier calculation therefore remain on the object unless reset.
    /// </summary>
    [Serializable]
    public class RateTableDetail : RateTableDetailBase, IRateTableDetail
    {
        #region Constants

        /// <summary>
        /// Names passed to BeginTransaction, CommitTransaction and RollBackTransaction by Add,
        /// Update and Delete respectively, so each of those operations opens and closes its own
        /// named savepoint.
        /// </summary>
        private const string AddSavePoint = "A_1155_9326";
        private const string UpdateSavePoint = "U_1155_9326";
        private const string DeleteSavePoint = "D_1155_9326";

        /// <summary>
        /// Product family given with every common-ID path in the queries and schema loads below;
        /// paths such as RateTableDetail.RateTableSetup.RateTableSetupKey are resolved within this
        /// family.
        /// </summary>
        private const string _productFamily = "Resources.RateTable";
        /// <summary>
        /// Monikers handed to ServerApplication.NewComponent to create a detail collection, a fresh
        /// detail and a calculation detail component.
        /// </summary>
        private const string _RATETABLEDETAILSMoniker = "Welririx.Resources.RateTable.RateTableDetailCollection";
        private const string _RATETABLEDETAILMoniker = "Welririx.Resources.RateTable.RateTableDetail";
        private const string _CALCULATIONDETAILSMoniker = "Welririx.Resources.RateTable.CalculationDetail";
        /// <summary>
        /// Usage unit that ConvertToUOM treats specially: incoming usage in this unit is multiplied
        /// by ConversionFactor instead of being converted through the units configuration. The
        /// comparison ignores case.
        /// </summary>
        private const string _HANSENDEFAULTUOM = "Cubic Feet";
        /// <summary>
        /// Node name with its own date rules, compared case-insensitively. AddClonedNode does not
        /// set dates on it. SetChildDefaultNode aligns it to the parent's date whenever the two
        /// differ, not only when it starts earlier.
        /// </summary>
        private const string _defaultNodeName = "OTHER";

        #endregion Constants

        #region Fields

        /// <summary>
        /// Reference units for ValidateConversionFactor, which sets ConversionFactor to the amount
        /// of the table's UOM equal to one of these units. They are looked up from configuration
        /// each time an instance is constructed.
        /// </summary>
        private UnitOfMeasure _standardVolume = ServerApplication.UnitsOfMeasureConfig.GetVolumeUnit("cubic feet");
        private UnitOfMeasure _standardArea = ServerApplication.UnitsOfMeasureConfig.GetAreaUnit("square feet");
        /// <summary>
        /// Result of CalculateConversion, which is IncomingUsage multiplied by ConversionFactor.
        /// </summary>
        private double _convertedUsage = NullDefault.DoubleDefault;
        private double _incomingUsage = NullDefault.DoubleDefault;
        
        /// <summary>
        /// Parameter list that also serves as the output for step results. SetCalculationDetail
        /// writes into it whenever it is non-null, and ProcessCalculationDetailInsert appends
        /// summary parameters to it. It starts as an empty collection, so step results reach the
        /// calculation detail component only after a caller sets this to null.
        /// </summary>
        private DBParameterCollection _fieldValues = new DBParameterCollection();

        /// <summary>
        /// Day counts supplied by the caller for proration. Charge and standard days drive base
        /// proration in ProrateSingleChargeAmount, step rate days drive step proration, and rate
        /// change days drive rate change proration. Each starts at the integer null default.
        /// </summary>
        private int _numberStandardDays = NullDefault.IntDefault;
        private int _numberRateChangeDays = NullDefault.IntDefault;
        private int _numberChargeDays = NullDefault.IntDefault;
        private int _numberStepRateDays = NullDefault.IntDefault;
        /// <summary>
        /// When set, range pricing for non-flat rates is skipped. The rounding and rate change
        /// proration in CalculateChargeAmount are also skipped, and no calculation detail summary
        /// is recorded.
        /// </summary>
        private bool _skipNegConsumption = NullDefault.BoolDefault;

        /// <summary>
        /// One of the conditions under which ProrateRangeStepRate replaces NumberStepRateDays.
        /// </summary>
        private bool isCalculatingCycleBill = NullDefault.BoolDefault;
        /// <summary>
        /// Component created by the first CalculateNodeChargeAmount overload and returned to its
        /// caller. SetCalculationDetail writes step values into it only when FieldValues is null.
        /// </summary>
        private ICalculationDetail _calculationDetail;
        /// <summary>
        /// Usage to be priced. The range calculations replace it with the converted value, so after
        /// a calculation it holds usage in the table's unit divided by the rate unit.
        /// </summary>
        private double _rangeBasedUnits = NullDefault.DoubleDefault;
        private double _percentageConsumption = NullDefault.DoubleDefault;
        /// <summary>
        /// Benchmark usage for percentage pricing; CalculateRangePercentageInStep replaces it with
        /// its converted value.
        /// </summary>
        private double _BenchMarkUsage = NullDefault.DoubleDefault;
        /// <summary>
        /// Reported as the total billable usage for NonMeteredGroup rates in place of
        /// RangeBasedUnits.
        /// </summary>
        private double _originalBillableUsage = NullDefault.DoubleDefault;
        private string _processUOM = NullDefault.StringDefault;
        private System.DateTime _newEffectiveDate = NullDefault.DateTimeDefault;
        /// <summary>
        /// Nullable so that NumberRateTableTotalChargeDays can fall back to NumberChargeDays until
        /// a value is assigned.
        /// </summary>
        private int? _numberRateTableTotalChargeDays;
        private Welririx.Billing.LineItemSetupTypeIndicator _typeIndicator;
        private Welririx.Billing.LineItemSetupSrvBasedOption _srvBasedOption;
        private IComponent _loggingComponent;

        /// <summary>
        /// Cache for the RateTable configuration, filled on first use by the RateTableConfig
        /// property.
        /// </summary>
        private RateTableConfig _rateTableConfig;

        #endregion Fields

        #region Constructors

        public RateTableDetail()
        {
        }

        /// <summary>
        /// Deserialization constructor; restoring stored state is left to the base class, while the
        /// field initializers above still run, including the two unit lookups.
        /// </summary>
        public RateTableDetail(
            System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        #endregion Constructors

        /// <summary>
        /// Date used by AddClonedNode for a single-node clone; when it holds the null default the
        /// clone gets today's server date instead.
        /// </summary>
        public System.DateTime NewEffectiveDate { get; set; }

        /// <summary>
        /// Enables the second stage of ProrateRangeStepRate, which scales thresholds by rate change
        /// days over total charge days, and blocks the step rate days override there.
        /// ProcessCalculationDetailInsert records it as Y or N.
        /// </summary>
        public bool IsProrateStepsOnRateChange { get; set; }

        public double ConvertedUsage
        {
            get { return this._convertedUsage; }
            set { this._convertedUsage = value; }
        }

        public double IncomingUsage
        {
            get { return this._incomingUsage; }
            set { this._incomingUsage = value; }
        }

        public DBParameterCollection FieldValues
        {
            get { return this._fieldValues; }
            set { this._fieldValues = value; }
        }

        public int NumberStandardDays
        {
            get { return this._numberStandardDays; }
            set { this._numberStandardDays = value; }
        }

        /// <summary>
        /// Until assigned, this returns NumberChargeDays. ProrateRangeStepRate assigns
        /// NumberStandardDays here when prorating steps on rate change with cycle bill proration,
        /// after which the fallback no longer applies.
        /// </summary>
        public int NumberRateTableTotalChargeDays { get { return this._numberRateTableTotalChargeDays ?? this.NumberChargeDays; } set { this._numberRateTableTotalChargeDays = value; } }
        
        public int NumberRateChangeDays
        {
            get { return this._numberRateChangeDays; }
            set { this._numberRateChangeDays = value; }
        }

        public int NumberChargeDays
        {
            get { return this._numberChargeDays; }
            set { this._numberChargeDays = value; }
        }

        public int NumberStepRateDays
        {
            get { return this._numberStepRateDays; }
            set { this._numberStepRateDays = value; }
        }

        public Welririx.Billing.LineItemSetupTypeIndicator TypeIndicator
        {
            get { return this._typeIndicator; }
            set { this._typeIndicator = value; }
        }

        public Welririx.Billing.LineItemSetupSrvBasedOption SrvBasedOption
        {
            get { return this._srvBasedOption; }
            set { this._srvBasedOption = value; }
        }

        public bool SkipNegConsumption
        {
            get { return this._skipNegConsumption; }
            set { this._skipNegConsumption = value; }
        }

        public bool IsCalculatingCycleBill
        {
            get { return this.isCalculatingCycleBill; }
            set { this.isCalculatingCycleBill = value; }
        }

        public double RangeBasedUnits
        {
            get { return this._rangeBasedUnits; }
            set { this._rangeBasedUnits = value; }
        }

        /// <summary>
        /// Usage as a percentage of BenchMarkedUsage, set by CalculateRangePercentageInStep when
        /// both exceed the double null default; for Percentage rates it is reported as the
        /// converted units.
        /// </summary>
        public double RangePercentage { get; set; }

        public double BenchMarkedUsage
        {
            get { return this._BenchMarkUsage; }
            set { this._BenchMarkUsage = value; }
        }

        public double OriginalBillableUsage
        {
            get { return this._originalBillableUsage; }
            set { this._originalBillableUsage = value; }
        }

        public string ProcessUOM
        {
            get
            {
                // Defaults lazily to UOM. Until another unit is set, usage is treated as already
                // being in the table's unit, so ConvertToUOM sees equal units and skips
                // conversion, though its converted-usage rounding still runs.
                if (this._processUOM == NullDefault.StringDefault)
                {
                    this._processUOM = this.UOM;
                }
                return this._processUOM;
            }
            set { this._processUOM = value; }
        }

        public IComponent LoggingComponent
        {
            get { return _loggingComponent; }
            set { _loggingComponent = value; }
        }

        /// <summary>
        /// Looked up once per instance; every later read returns the same configuration object.
        /// </summary>
        private RateTableConfig RateTableConfig
        {
            get
            {
                if (_rateTableConfig == null)
                {
                    _rateTableConfig = (RateTableConfig) ServerApplication.ConfigContext.GetConfig("RateTable");
                }
                return _rateTableConfig;
            }
        }
        #region Methods

        /// <summary>
        /// Counts detail rows of the setup whose Branch key equals p_branchKey, meaning the nodes
        /// whose parent is that node. Any count above zero reports children. If a schema or data
        /// source step fails, the later steps are skipped, the failure is in the result and
        /// p_hasChildren stays false.
        /// </summary>
        public Result CheckForChildren(int p_rateTableSetupKey, int p_branchKey, out bool p_hasChildren)
        {
            Result l_oResult = Result.Success;
            int l_iRowCount = NullDefault.IntDefault;
            bool l_hasChildren = false;

            DBOperativeCollection l_DBOpsForChild = new DBOperativeCollection();
            DBOperativeCollection l_DBOpsForWhere = new DBOperativeCollection();

            l_DBOpsForChild.Add(new IDOperativeByCommonID(_productFamily, "RateTableDetail.RateTableDetailKey"));

            l_DBOpsForWhere.Add(new IDOperativeByCommonID(_productFamily, "RateTableDetail.RateTableSetup.RateTableSetupKey", ComparisonOperator.EqualsOrIs, p_rateTableSetupKey));
            l_DBOpsForWhere.Add(new IDOperativeByCommonID(_productFamily, "RateTableDetail.Branch.RateTableDetailKey", ComparisonOperator.EqualsOrIs, p_branchKey));

            CDBSchema l_schema = new CDBSchema();
            DataSource l_oDataSource = new DataSource();
            SchemaLoader l_schemaLoader = new SchemaLoader(this.UserInfo.GetProvider());

            // The schema is generated from the setup-linked detail path and then extended with the
            // detail table itself; each later step runs only after all earlier ones succeeded.
            l_oResult += l_schemaLoader.GenerateSchemaByCommonID(_productFamily, "RateTableDetail.RateTableSetup", ref l_schema);
            if (l_oResult.IsSuccess)
            {
                l_oResult += l_schemaLoader.AddToSchemaByCommonID(_productFamily, "RateTableDetail", ref l_schema);
                if (l_oResult.IsSuccess)
                {
                    l_oResult += l_oDataSource.Init(l_schema, this.UserInfo.GetProvider());
                    if (l_oResult.IsSuccess)
                    {
                        l_oResult += l_oDataSource.SelectCount(l_DBOpsForChild, l_DBOpsForWhere, out l_iRowCount);
                    }
                }
            }

            if (l_oResult.IsSuccess && l_iRowCount > 0)
            {
                l_hasChildren = true;
            }

            p_hasChildren = l_hasChildren;

            return l_oResult;
        }

        /// <summary>
        /// Same count as CheckForChildren, narrowed to one node name. A count of two or more means
        /// the name occurs more than once under the branch, which is reported as cloned; a single
        /// match is just the node itself.
        /// </summary>
        public Result CheckForClonedNodes(int p_rateTableSetupKey, string p_nodeName, int p_branchKey, out bool p_isCloned)
        {
            Result l_oResult = Result.Success;
            int l_iRowCount = NullDefault.IntDefault;
            bool l_isCloned = false;

            DBOperativeCollection l_DBOpsForChild = new DBOperativeCollection();
            DBOperativeCollection l_DBOpsForWhere = new DBOperativeCollection();

            l_DBOpsForChild.Add(new IDOperativeByCommonID(_productFamily, "RateTableDetail.RateTableDetailKey"));

            l_DBOpsForWhere.Add(new IDOperativeByCommonID(_productFamily, "RateTableDetail.RateTableSetup.RateTableSetupKey", ComparisonOperator.EqualsOrIs, p_rateTableSetupKey));
            l_DBOpsForWhere.Add(new IDOperativeByCommonID(_productFamily, "RateTableDetail.NodeName", ComparisonOperator.EqualsOrIs, p_nodeName));
            l_DBOpsForWhere.Add(new IDOperativeByCommonID(_productFamily, "RateTableDetail.Branch.RateTableDetailKey", ComparisonOperator.EqualsOrIs, p_branchKey));

            CDBSchema l_schema = new CDBSchema();
            DataSource l_oDataSource = new DataSource();
            SchemaLoader l_schemaLoader = new SchemaLoader(this.UserInfo.GetProvider());

            l_oResult += l_schemaLoader.GenerateSchemaByCommonID(_productFamily, "RateTableDetail.RateTableSetup", ref l_schema);
            if (l_oResult.IsSuccess)
            {
                l_oResult += l_schemaLoader.AddToSchemaByCommonID(_productFamily, "RateTableDetail", ref l_schema);
                if (l_oResult.IsSuccess)
                {
                    l_oResult += l_oDataSource.Init(l_schema, this.UserInfo.GetProvider());
                    if (l_oResult.IsSuccess)
                    {
                        l_oResult += l_oDataSource.SelectCount(l_DBOpsForChild, l_DBOpsForWhere, out l_iRowCount);
                    }
                }
            }

            if (l_oResult.IsSuccess && l_iRowCount > 1)
            {
                l_isCloned = true;
            }

            p_isCloned = l_isCloned;

            return l_oResult;
        }

        /// <summary>
        /// This method will call the base methods find, AddClonedNode and
        /// AddChildForSelectedRateTableKey methods to sort the nodes
        /// Then it will call the ValidateClonedNodeAndSortTree to sort the children
        /// and call back their parent
        /// This method should only be called when cloning a node.
        /// </summary>
        /// <returns></returns>
        public Result CloneNodeAndSortTree(bool p_updateNodeBeforeClone, string p_defaultNodeName)
        {
            // Runs the whole clone inside one transaction. It optionally saves this node, inserts
            // a copy with the next sort order, copies this node's children under the copy, and
            // then resorts the branch. Any failed step or exception rolls back everything since
            // BeginTransaction, and the combined result is returned.
            Result l_result = Result.Success;
            string functionName = "CloneNodeAndSortTree";

            l_result += base.BeginTransaction(functionName);

            if (l_result.IsSuccess)
            {
                try
                {
                    // SkipEvents is added to the batch flags on the shared UserInfo before any
                    // save, so the update, the insert and the child copies all run with it; the
                    // flag stays set on UserInfo after this method returns.
                    UserInfo.BatchFlags |= ComponentBatchFlags.SkipEvents;

                    if (p_updateNodeBeforeClone)
                    {
                        // Update also recomputes ConversionFactor and pushes this node's effective
                        // date to its children before the copy below is taken.
                        l_result += this.Update();
                    }

                    if (l_result.IsSuccess)
                    {
                        IRateTableDetail l_newRateTableDetail = (IRateTableDetail)ServerApplication.NewComponent(RateTableDetail._RATETABLEDETAILMoniker, this.UserInfo);
                        if (l_newRateTableDetail != null)
                        {
                            // CopyFrom fills the new component from this node; NewEffectiveDate is
                            // assigned explicitly afterwards so AddClonedNode reads the requested
                            // date from the copy.
                            l_result += l_newRateTableDetail.CopyFrom(this);

                            l_newRateTableDetail.NewEffectiveDate = this.NewEffectiveDate;

                            if (l_result.IsSuccess)
                            {
                                // With p_isCloned true and isRateTableClone false, the copy's
                                // effective date becomes NewEffectiveDate or today, unless the
                                // copy is the default node.
                                l_result += this.AddClonedNode(l_newRateTableDetail, true, false);

                                if (l_result.IsSuccess)
                                {
                                    // Children are looked up under this node's setup and detail
                                    // key and attached under the copy; CopyThisDetail recurses
                                    // into each child's own children.
                                    l_result += this.AddChildForSelectedRateTableKey(l_newRateTableDetail, this.RateTableSetup.RateTableSetupKey, this.RateTableDetailKey);
                                }
                            }
                        }
                        else
                        {
                            l_result += new Result(this, 6755998, ResultSeverity.Error, "Unable to create RateTableDetail component in CloneNodeAndSortTree().");
                        }
                    }

                    if (l_result.IsSuccess)
                    {
                        // The resort covers this node's branch, which is the parent shared by this
                        // node and its new copy.
                        l_result += this.ValidateClonedNodeAndSortTree(this.RateTableSetup.RateTableSetupKey, this.Branch.RateTableDetailKey, p_defaultNodeName);
                    }

                    if (l_result.IsSuccess)
                    {
                        l_result += base.CommitTransaction(functionName);
                    }
                    else
                    {
                        l_result += base.RollBackTransaction(functionName);
                    }
                }
                catch (Exception ex)
                {
                    // The exception goes into the result before the rollback, so the caller
                    // receives both the error and the rollback outcome.
                    l_result += new Result(6755993, ResultSeverity.Error, ex.Message, ex);
                    l_result += base.RollBackTransaction(functionName);
                }
            }
            return l_result;
        }

        /// <summary>
        /// Returns the highest SortOrder among all detail rows of the setup, across every branch.
        /// When no row exists the maximum is null and p_iSortOrderKey stays at the integer null
        /// default. AddClonedNode adds one to whatever comes back.
        /// </summary>
        public Result GetMaxSortOrderKey(int p_iRateTableSetupKey, out int p_iSortOrderKey)
        {
            Result l_oResult = Result.Success;
            object l_maxSortOrder = null;
            p_iSortOrderKey = NullDefault.IntDefault;

            DBOperativeCollection l_DBOpsForChild = new DBOperativeCollection();
            DBOperativeCollection l_DBOpsForWhere = new DBOperativeCollection();

            l_DBOpsForChild.Add(new IDOperativeByCommonID(_productFamily, "RateTableDetail.SortOrder"));

            l_DBOpsForWhere.Add(new IDOperativeByCommonID(_productFamily, "RateTableDetail.RateTableSetup.RateTableSetupKey", ComparisonOperator.EqualsOrIs, p_iRateTableSetupKey));

            CDBSchema l_schema = new CDBSchema();
            DataSource l_oDataSource = new DataSource();
            SchemaLoader l_schemaLoader = new SchemaLoader(this.UserInfo.GetProvider());

            l_oResult += l_schemaLoader.GenerateSchemaByCommonID(_productFamily, "RateTableDetail.RateTableSetup", ref l_schema);
            if (l_oResult.IsSuccess)
            {
                l_oResult += l_schemaLoader.AddToSchemaByCommonID(_productFamily, "RateTableDetail", ref l_schema);
                if (l_oResult.IsSuccess)
                {
                    l_oResult += l_oDataSource.Init(l_schema, this.UserInfo.GetProvider());
                    if (l_oResult.IsSuccess)
                    {
                        l_oResult += l_oDataSource.SelectMax(l_DBOpsForChild, l_DBOpsForWhere, out l_maxSortOrder);
                    }
                }
            }

            if (l_oResult.IsSuccess && l_maxSortOrder != null)
            {
                p_iSortOrderKey = Converter.CastToInt(l_maxSortOrder);
            }

            return l_oResult;
        }

        /// <summary>
        /// This method will load the node with the given name in the given branch
        /// </summary>
        /// <param name="p_iRateTableSetupKey"></param>
        /// <param name="p_iBranchKey"></param>
        /// <returns></returns>
        public Result LoadDefaultNode(int p_iRateTableSetupKey, int p_iBranchKey, string p_sDefaultNodeName)
        {
            // Looks up nodes by setup, parent branch and exact node name. When nothing is found
            // this object is left unchanged. When rows are found, only the first is loaded into
            // this object by key, so any other rows with the same name are ignored.
            Result l_result = Result.Success;
            IRateTableDetailCollection l_RateTableDetailCol = (IRateTableDetailCollection)ServerApplication.NewComponent(_RATETABLEDETAILSMoniker, this.UserInfo);

            DBOperativeCollection l_DBOpsForChild = new DBOperativeCollection();
            DBOperativeCollection l_DBOpsForWhere = new DBOperativeCollection();

            l_DBOpsForChild.Add(new IDOperativeByCommonID(_productFamily, "RateTableDetail"));

            l_DBOpsForWhere.Add(new IDOperativeByCommonID(_productFamily, "RateTableDetail.RateTableSetup", ComparisonOperator.EqualsOrIs, p_iRateTableSetupKey));
            l_DBOpsForWhere.Add(new IDOperativeByCommonID(_productFamily, "RateTableDetail.Branch.RateTableDetailKey", ComparisonOperator.EqualsOrIs, p_iBranchKey));
            l_DBOpsForWhere.Add(new IDOperativeByCommonID(_productFamily, "RateTableDetail.NodeName", ComparisonOperator.EqualsOrIs, p_sDefaultNodeName));

            l_result += l_RateTableDetailCol.Load(l_DBOpsForChild, l_DBOpsForWhere);
            if (l_result.IsSuccess)
            {
                if (!l_result.IsNoDataFound)
                {
                    this.RateTableDetailKey = l_RateTableDetailCol[0].RateTableDetailKey;
                    l_result += this.LoadByKey();
                }
            }
            return l_result;
        }

        /// <summary>
        /// This method updates the node and then calls the ValidateClonedNodeAndSortTree
        /// to sort the children of its branch.
        /// This method should only be called when updating a node.
        /// </summary>
        /// <returns></returns>
        public Result UpdateNodeAndSortTree(string p_sDefaultNodeName)
        {
            // The update and the resort share one transaction, so a failed resort also undoes the
            // update.
            Result l_result = Result.Success;
            string functionName = "UpdateNodeAndSortTree";

            l_result += base.BeginTransaction(functionName);

            if (l_result.IsSuccess)
            {
                try
                {
                    l_result += this.Update();

                    if (l_result.IsSuccess)
                    {
                        l_result += this.ValidateClonedNodeAndSortTree(this.RateTableSetup.RateTableSetupKey, this.Branch.RateTableDetailKey, p_sDefaultNodeName);
                    }

                    if (l_result.IsSuccess)
                    {
                        l_result += base.CommitTransaction(functionName);
                    }
                    else
                    {
                        l_result += base.RollBackTransaction(functionName);
                    }
                }
                catch (Exception ex)
                {
                    l_result += new Result( 6755989, ResultSeverity.Error, ex.Message, ex);
                    l_result += base.RollBackTransaction(functionName);
                }
            }
            return l_result;
        }

        /// <summary>
        /// This method converts the clients usage to the table's unit
        /// using the conversion factor
        /// </summary>
        /// <returns></returns>
        public Result CalculateConversion()
        {
            // For example, an IncomingUsage of 100 with a ConversionFactor of 2 gives a
            // ConvertedUsage of 200; an exception becomes an error result and leaves
            // ConvertedUsage unchanged.
            Result l_Result = Result.Success;
            try
            {
                this.ConvertedUsage = this.IncomingUsage * this.ConversionFactor;
            }
            catch (Exception ex)
            {
                l_Result += new Result(this, 6755997, ResultSeverity.Error, ex.ToString());
            }
            return l_Result;
        }

        /// <summary>
        /// Reports whether any row matches this detail key (using the Is comparison), the setup,
        /// the node name and the parent branch. CopyThisDetail passes the answer to AddClonedNode
        /// as the cloned flag that governs effective-date assignment.
        /// </summary>
        public Result CheckClonedRateTableDetailNodes(int p_rateTableSetupKey, int p_rateTableDetailKey, string p_nodeName, int p_branchKey, out bool p_isCloned)
        {
            Result l_oResult = Result.Success;
            int l_iRowCount = NullDefault.IntDefault;
            bool l_isCloned = false;

            DBOperativeCollection l_DBOpsForChild = new DBOperativeCollection();
            DBOperativeCollection l_DBOpsForWhere = new DBOperativeCollection();

            l_DBOpsForChild.Add(new IDOperativeByCommonID(_productFamily, "RateTableDetail.RateTableDetailKey"));

            l_DBOpsForWhere.Add(new IDOperativeByCommonID(_productFamily, "RateTableDetail.RateTableDetailKey", ComparisonOperator.Is, p_rateTableDetailKey));
            l_DBOpsForWhere.Add(new IDOperativeByCommonID(_productFamily, "RateTableDetail.RateTableSetup.RateTableSetupKey", ComparisonOperator.EqualsOrIs, p_rateTableSetupKey));
            l_DBOpsForWhere.Add(new IDOperativeByCommonID(_productFamily, "RateTableDetail.NodeName", ComparisonOperator.EqualsOrIs, p_nodeName));
            l_DBOpsForWhere.Add(new IDOperativeByCommonID(_productFamily, "RateTableDetail.Branch.RateTableDetailKey", ComparisonOperator.EqualsOrIs, p_branchKey));

            CDBSchema l_schema = new CDBSchema();
            DataSource l_oDataSource = new DataSource();
            SchemaLoader l_schemaLoader = new SchemaLoader(this.UserInfo.GetProvider());

            l_oResult += l_schemaLoader.GenerateSchemaByCommonID(_productFamily, "RateTableDetail.RateTableSetup", ref l_schema);
            if (l_oResult.IsSuccess)
            {
                l_oResult += l_schemaLoader.AddToSchemaByCommonID(_productFamily, "RateTableDetail", ref l_schema);
                if (l_oResult.IsSuccess)
                {
                    l_oResult += l_oDataSource.Init(l_schema, this.UserInfo.GetProvider());
                    if (l_oResult.IsSuccess)
                    {
                        l_oResult += l_oDataSource.SelectCount(l_DBOpsForChild, l_DBOpsForWhere, out l_iRowCount);
                    }
                }
            }

            if (l_oResult.IsSuccess && l_iRowCount > 0)
            {
                l_isCloned = true;
            }

            p_isCloned = l_isCloned;

            return l_oResult;
        }
        /// <summary>
        /// Retrieves the children nodes of the cloned node
        /// </summary>
        /// <returns></returns>
        private Result AddChildForSelectedRateTableKey(IRateTableDetail p_newRateTableDetail, int p_origRateTableKey, int p_rateTableDetailKey)
        {
            // Loads the children of the source node, drops duplicates and copies each remaining
            // child under p_newRateTableDetail. Each copy recurses into its own children, so the
            // whole subtree is copied depth first. Without a collection component an error result
            // is returned and nothing is copied.
            Result l_result = Result.Success;
            IRateTableDetailCollection l_rateTableDetailCol = ServerApplication.NewComponent(_RATETABLEDETAILSMoniker, this.UserInfo) as IRateTableDetailCollection;
            if (l_rateTableDetailCol != null)
            {
                l_result += l_rateTableDetailCol.LoadParentRateTableDetails(p_origRateTableKey, p_rateTableDetailKey);

                int loadCount = l_rateTableDetailCol.Count;

                // Range-value children are keyed by their own detail key, so each is kept. Other
                // children are grouped by NodeName, and only the first loaded child of each name
                // survives. For example, two children named X plus one range-value child produce
                // two copies.
                var uniqueDetailCol = l_rateTableDetailCol.Cast<IRateTableDetail>().GroupBy(x => x.RangeValue ? (object)x.RateTableDetailKey : x.NodeName).Select(g => g.First());

                // The query is deferred, so this count and the loop below each run the grouping
                // over the loaded collection.
                int actualCount = uniqueDetailCol.Count();

                // A dropped duplicate adds a warning; whether copying continues then depends on
                // the combined result still reporting success.
                if (loadCount != actualCount)
                {
                    l_result += new Result(this, 6755988, ResultSeverity.Warning, "Some Rate Detail(s) is/are omitted in AddChildForSelectedRateTableKey().");
                }

                if (l_result.IsSuccess)
                {
                    foreach (IRateTableDetail item in uniqueDetailCol)
                    {
                        // Each child receives the target setup, the source setup key, the new
                        // parent's key and its own source key, so its children can still be found
                        // under the source node after it is re-parented.
                        l_result += item.CopyThisDetail(p_newRateTableDetail.RateTableSetup, p_origRateTableKey, p_newRateTableDetail.RateTableDetailKey, item.RateTableDetailKey);
                    }
                }
            }
            else
            {
                l_result += new Result(this, 2073999, ResultSeverity.Error, "Null Rate Table Detail Collection object in AddChildForSelectedRateTableKey().");
            }
            return l_result;
        }

        /// <summary>
        /// This method will call the cloneholder and calls itself again if it has a child
        /// it sets the new rateStructureKey for the cloned nodes.
        /// </summary>
        /// <returns></returns>
        [ClientVisibility(ClientVisibility.VisibilityLevel.Internal)]
        public Result CopyThisDetail(IRateTableSetup p_rateTable, int p_origRateTableKey, int p_branchKey, int p_origRateTableDetailKey)
        {
            // Copies this node into p_rateTable under parent p_branchKey. It first checks the
            // cloned flag against the source rows and raises rates by the setup's percent
            // increase. It then re-points setup and branch, inserts with a new sort order, and
            // finally recurses into this node's source children. The source setup key and source
            // detail key are passed in separately because setup and branch on this object are
            // overwritten before the insert.
            Result l_result = Result.Success;
            bool l_isCloned = NullDefault.BoolDefault;

            // The check runs before setup and branch are overwritten, so it still looks at the
            // source rows.
            l_result += this.CheckClonedRateTableDetailNodes(p_origRateTableKey, this.RateTableDetailKey, this.NodeName, this.Branch.RateTableDetailKey, out l_isCloned);

            if (l_result.IsSuccess)
            {
                // Rates are raised before the insert, so the stored copy carries the increased
                // values together with the setup's decimal count.
                l_result += this.SynchRateTableDetailObject(this, p_rateTable.RateTableSetupKey, p_rateTable.PercentIncrease, p_rateTable.NumberOfDecimals, p_rateTable.NewEffectiveDate);
            }

            if (l_result.IsSuccess)
            {
                this.RateTableSetup.RateTableSetupKey = p_rateTable.RateTableSetupKey;
                this.Branch.RateTableDetailKey = p_branchKey;

                // With isRateTableClone true, the effective date becomes the setup's
                // NewEffectiveDate unless the node matched as cloned and its own date is already
                // later than that.
                l_result += this.AddClonedNode(this, l_isCloned, true);

                if (l_result.IsSuccess)
                {
                    l_result += this.AddChildForSelectedRateTableKey(this, p_origRateTableKey, p_origRateTableDetailKey);
                }
            }
            return l_result;
        }

        /// <summary>
        /// Raises rates in place by p_percentIncrease percent. Non-flat rates scale and round all
        /// ten step rates to p_numberOfDecimals; flat rates scale only Value, in decimal, rounded
        /// to two places. For example, 5 percent on a step rate of 1.2345 with 2 decimals gives
        /// 1.2345 + 0.061725 = 1.296225, which rounds to 1.30.
        /// </summary>
        private Result SynchRateTableDetailObject(IRateTableDetail p_rateTableDetail, int p_rateTableSetupKey, double p_percentIncrease, int p_numberOfDecimals, DateTime p_newEffectiveDate)
        {
            Result l_result = Result.Success;

            // When no positive decimal count is given, the scale of step 1's rate is used, capped
            // at 15. For example, a step 1 rate of 1.25 converts to a decimal of scale 2, so every
            // step rounds to two places.
            if (p_numberOfDecimals <= NullDefault.IntDefault)
            {
                p_numberOfDecimals = Math.Min(15, (int)((decimal)p_rateTableDetail.RateForStep1).Scale);
            }

            if (p_rateTableDetail.RateType != RateTableRateType.FlatRate)
            {
                // Math.Round on doubles rounds midpoints to even, so a scaled rate of exactly
                // 0.125 with 2 decimals becomes 0.12.
                double l_percentIncrease = Converter.CastToDouble(p_percentIncrease / 100);

                // We need to round each step and value before we add any decimal point
                p_rateTableDetail.RateForStep1 = Math.Round(p_rateTableDetail.RateForStep1 + (p_rateTableDetail.RateForStep1 * l_percentIncrease), p_numberOfDecimals);
                p_rateTableDetail.RateForStep2 = Math.Round(p_rateTableDetail.RateForStep2 + (p_rateTableDetail.RateForStep2 * l_percentIncrease), p_numberOfDecimals);
                p_rateTableDetail.RateForStep3 = Math.Round(p_rateTableDetail.RateForStep3 + (p_rateTableDetail.RateForStep3 * l_percentIncrease), p_numberOfDecimals);
                p_rateTableDetail.RateForStep4 = Math.Round(p_rateTableDetail.RateForStep4 + (p_rateTableDetail.RateForStep4 * l_percentIncrease), p_numberOfDecimals);
                p_rateTableDetail.RateForStep5 = Math.Round(p_rateTableDetail.RateForStep5 + (p_rateTableDetail.RateForStep5 * l_percentIncrease), p_numberOfDecimals);
                p_rateTableDetail.RateForStep6 = Math.Round(p_rateTableDetail.RateForStep6 + (p_rateTableDetail.RateForStep6 * l_percentIncrease), p_numberOfDecimals);
                p_rateTableDetail.RateForStep7 = Math.Round(p_rateTableDetail.RateForStep7 + (p_rateTableDetail.RateForStep7 * l_percentIncrease), p_numberOfDecimals);
                p_rateTableDetail.RateForStep8 = Math.Round(p_rateTableDetail.RateForStep8 + (p_rateTableDetail.RateForStep8 * l_percentIncrease), p_numberOfDecimals);
                p_rateTableDetail.RateForStep9 = Math.Round(p_rateTableDetail.RateForStep9 + (p_rateTableDetail.RateForStep9 * l_percentIncrease), p_numberOfDecimals);
                p_rateTableDetail.RateForStep10 = Math.Round(p_rateTableDetail.RateForStep10 + (p_rateTableDetail.RateForStep10 * l_percentIncrease), p_numberOfDecimals);
            }
            else
            {
                // Value is decimal here, so the flat-rate increase is computed in decimal once the
                // double percentage has been converted.
                decimal l_percentIncrease = Convert.ToDecimal(p_percentIncrease / 100);

                p_rateTableDetail.Value = Math.Round(p_rateTableDetail.Value + (p_rateTableDetail.Value * l_percentIncrease), 2);
            }

            return l_result;
        }

        /// <summary>
        /// Search by Keyword
        /// </summary>
        /// <param name="p_keyword"></param>
        /// <returns></returns>
        public Result SearchByNodeName(string p_keyword, out DataSet p_ds)
        {
            // Returns matching nodes as a single-table data set holding the node key, parent
            // branch key, setup key and the rate code's CodeType. A keyword without a percent sign
            // is matched as a prefix; with one, it is passed on as a LIKE pattern. Any exception,
            // including one from a null keyword, becomes an error result with p_ds null.
            Result l_oResult = Result.Success;
            DataSetPager l_pager = null;

            try
            {
                DBOperativeCollection l_oChild = new DBOperativeCollection();
                DBOperativeCollection l_oWhere = new DBOperativeCollection();

                l_oChild.Add(new IDOperativeByCommonID(_productFamily, "RateTableDetail.RateTableDetailKey"));
                l_oChild.Add(new IDOperativeByCommonID(_productFamily, "RateTableDetail.Branch.RateTableDetailKey"));
                l_oChild.Add(new IDOperativeByCommonID(_productFamily, "RateTableDetail.RateTableSetup.RateTableSetupKey"));
                l_oChild.Add(new IDOperativeByCommonID(_productFamily, "RateTableDetail.RateTableSetup.RateCode.CodeType"));

                if (!p_keyword.Contains("%"))
                {
                    l_oWhere.Add(new IDOperativeByCommonID(_productFamily, "RateTableDetail.NodeName", ComparisonOperator.BeginsWith, p_keyword));
                }
                else
                {
                    l_oWhere.Add(new IDOperativeByCommonID(_productFamily, "RateTableDetail.NodeName", ComparisonOperator.Like, p_keyword));
                }

                CDBSchema l_CDBSchema = null;
                DataSource l_DataSource = new DataSource();
                SchemaLoader l_SchemaLoader = new SchemaLoader(this.UserInfo.GetProvider());

                // build schema
                l_oResult += l_SchemaLoader.GenerateSchemaByCommonID(_productFamily, "RateTableDetail", ref l_CDBSchema);
                // The schema spans the detail, its setup and the rate code so that CodeType can be
                // selected; each addition runs only after the previous step succeeded.
                if (l_oResult.IsSuccess)
                {
                    l_oResult += l_SchemaLoader.AddToSchemaByCommonID(_productFamily, "RateTableSetup", ref l_CDBSchema);
                }
                if (l_oResult.IsSuccess)
                {
                    l_oResult += l_SchemaLoader.AddToSchemaByCommonID(_productFamily, "RateCode", ref l_CDBSchema);
                }

                // initialize the data source
                if (l_oResult.IsSuccess)
                {
                    l_oResult += l_DataSource.Init(l_CDBSchema, this.UserInfo.GetProvider());
                }

                // load using the where on the shared fields
                if (l_oResult.IsSuccess)
                {
                    l_oResult += l_DataSource.Select_AsSingleTable(l_oChild, l_oWhere, ref l_pager);
                }
            }
            catch (Exception ex)
            {
                l_oResult += new Result(6755997, ResultSeverity.Error, ex.Message, ex);
            }

            // p_ds is null whenever no pager was produced, for instance after a failed schema
            // step.
            p_ds = l_pager != null ? l_pager.DataSet : null;

            return l_oResult;
        }

        private void FindParameterToSetValue(string p_fieldName, double p_fieldValue)
        {
            foreach (DBParameter l_DBParameter in this.FieldValues)
            {
                if (l_DBParameter.ParameterName.Equals(p_fieldName))
                {
                    l_DBParameter.Value = p_fieldValue;
                    break;
                }
            }
        }

        /// <summary>
        /// The Append helpers always add a new parameter even when one with the same name exists,
        /// so recording twice into the same FieldValues leaves duplicate names.
        /// </summary>
        private void AppendCalculationDetailStringField(string p_fieldName, string p_fieldValue)
        {
            this.FieldValues.Add(new DBParameter(p_fieldName, p_fieldValue, DbType.String));
        }

        private void AppendCalculationDetailNonStringField(string p_fieldName, DateTime p_fieldValue)
        {
            // The null-default date is stored as DBNull rather than as the sentinel value itself.
            if (p_fieldValue.Equals(NullDefault.DateTimeDefault))
            {
                this.FieldValues.Add(new DBParameter(p_fieldName, DBNull.Value, DbType.DateTime));
            }
            else
            {
                this.FieldValues.Add(new DBParameter(p_fieldName, p_fieldValue, DbType.DateTime));
            }
        }

        private void AppendCalculationDetailNonStringField(string p_fieldName, double p_fieldValue)
        {
            this.FieldValues.Add(new DBParameter(p_fieldName, p_fieldValue, DbType.Double));
        }

        private void AppendCalculationDetailNonStringField(string p_fieldName, int p_fieldValue)
        {
            this.FieldValues.Add(new DBParameter(p_fieldName, p_fieldValue, DbType.Int32));
        }

        private void AppendCalculationDetailNonStringField(string p_fieldName, decimal p_fieldValue)
        {
            this.FieldValues.Add(new DBParameter(p_fieldName, p_fieldValue, DbType.Decimal));
        }

        /// <summary>
        /// Calculates the charge and returns it with a new calculation detail component.
        /// p_originalAmount is both input, which is logged, and output, since the proration steps
        /// overwrite it with the unprorated amount. The summary is put on the component only on
        /// success without SkipNegConsumption; otherwise it comes back as created, plus any step
        /// values written into it.
        /// </summary>
        public Result CalculateNodeChargeAmount(IComponent p_component, int p_numberEffectiveDays, ref bool p_minimumChargeApplied, ref double p_originalAmount, ref double p_billedAmount, out ICalculationDetail p_calcDetail)
        {
            this.LoggingComponent = p_component;
            RateTableLogging.RateTableLogEntry(this, "Begin Calculating Charge, Input={0}", p_originalAmount);
            Result l_Result = Result.Success;
            bool l_isProrated = false;

            // Created before pricing so that SetCalculationDetail can write step values into it
            // when FieldValues is null.
            this._calculationDetail = ServerApplication.NewComponent(_CALCULATIONDETAILSMoniker, this.UserInfo) as ICalculationDetail;

            l_Result += this.CalculateChargeAmount(p_component, p_numberEffectiveDays, ref p_minimumChargeApplied, ref p_originalAmount, ref p_billedAmount, ref l_isProrated);


            if (l_Result.IsSuccess && !this.SkipNegConsumption)
            {
                l_Result += this.ProcessCalculationDetail(ref this._calculationDetail, p_originalAmount, p_billedAmount, l_isProrated);
            }
            
            if (l_Result.IsSuccess)
            {
                RateTableLogging.RateTableLogEntry(this, "Finished Calculating Charge for Rate table Details, Input={0}, Output={1}", p_originalAmount, p_billedAmount);
            }
            else
            {
                RateTableLogging.RateTableLogEntry(this, "Failed, {0}", l_Result.Description);
            }
            
            p_calcDetail = this._calculationDetail;
            return l_Result;
        }
        
        /// <summary>
        /// Same calculation as the other overload, but the summary is appended to FieldValues as
        /// database parameters instead of being set on a component; the finish is logged whether or
        /// not the calculation succeeded.
        /// </summary>
        public Result CalculateNodeChargeAmount(IComponent p_component, int p_numberEffectiveDays, ref bool p_minimumChargeApplied, ref double p_originalAmount, ref double p_billedAmount)
        {
            this.LoggingComponent = p_component;
            RateTableLogging.RateTableLogEntry(this, "Begin Calculating Charge, Input={0}", p_originalAmount);
            Result l_Result = Result.Success;
            bool l_isProrated = false;

            l_Result += this.CalculateChargeAmount(p_component, p_numberEffectiveDays, ref p_minimumChargeApplied, ref p_originalAmount, ref p_billedAmount, ref l_isProrated);

            if (l_Result.IsSuccess && !this.SkipNegConsumption)
            {
                l_Result += this.ProcessCalculationDetailInsert(p_originalAmount, p_billedAmount, l_isProrated);
            }

            RateTableLogging.RateTableLogEntry(this, "Finished Calculating Charge for Rate table Details, Input={0}, Output={1}", p_originalAmount, p_billedAmount);
            
            return l_Result;
        }

        /// <summary>
        /// The original amount is rounded with the detail-node setting before ProrateRateChange,
        /// which may replace it with the current billed amount; the billed amount is rounded after
        /// that proration. Minimum and maximum limits were already applied during range pricing, so
        /// rate change proration scales the limited amount.
        /// </summary>
        public Result CalculateChargeAmount(IComponent p_component, int p_numberEffectiveDays
            , ref bool p_minimumChargeApplied
            , ref double p_originalAmount
            , ref double p_billedAmount
            , ref bool p_isProrated)
        {
            Result l_Result = Result.Success;

            // Reset first so that a failed or skipped calculation does not leave the caller's
            // earlier amount in place.
            p_billedAmount = NullDefault.DoubleDefault;

            l_Result += this.CalculateSingleRangeAmount(p_component, p_numberEffectiveDays, ref p_minimumChargeApplied, ref p_originalAmount, ref p_billedAmount, ref p_isProrated);

            if (l_Result.IsSuccess && !this.SkipNegConsumption)
            {
                p_originalAmount = this.RoundDetailNode(p_originalAmount);
                this.ProrateRateChange(ref p_originalAmount, ref p_billedAmount);
                p_billedAmount = this.RoundDetailNode(p_billedAmount);
            }
            
            return l_Result;
        }

        /// <summary>
        /// Prepares usage for pricing in three stages. It rounds up to a multiple of RatePerUnit
        /// when RoundUp is set, converts units for Water and Sewer codes, and then divides by
        /// RatePerUnit. Usage of zero or less comes back unchanged with success. For example, 230
        /// with RoundUp and RatePerUnit 100 becomes 300 and then 3.
        /// </summary>
        public Result ConvertToUOM(ref double p_usage, string p_usageUOM)
        {
            Result l_Result = Result.Success;

            // Skip conversion if invalid usage.
            if (p_usage > 0)
            {
                // round it up to the specified amount
                if (this.RoundUp)
                {
                    p_usage = this.RoundUpToAmount(p_usage, this.RatePerUnit);
                }

                // Unit conversion applies only to Water and Sewer rate codes; for other codes the
                // value stays in its incoming unit.
                if (this.RateTableSetup.RateCode.CodeType == RateCodeType.Water ||
                    this.RateTableSetup.RateCode.CodeType == RateCodeType.Sewer)
                {
                    // Both units must be set, and they are compared ignoring case. When they
                    // already match, no conversion happens, but the converted-usage rounding below
                    // still runs.
                    if (this.UOM != NullDefault.StringDefault && p_usageUOM != NullDefault.StringDefault)
                    {
                        if (!this.UOM.ToLower().Equals(p_usageUOM.ToLower()))
                        {
                            if (p_usageUOM.ToLower().Equals(RateTableDetail._HANSENDEFAULTUOM.ToLower()))
                            {
                                // Usage in the default unit is multiplied by ConversionFactor,
                                // which ValidateConversionFactor set to one standard unit
                                // expressed in UOM, and is kept to four decimals.
                                p_usage = Math.Round(p_usage * this.ConversionFactor, 4);
                            }
                            else
                            {
                                // Any other incoming unit is converted through the units
                                // configuration, as area or volume depending on the table's UOM.
                                p_usage = this.GetConversionFactor(p_usageUOM, this.UOM, p_usage);
                            }
                        }
                        p_usage = RoundConvertedUOM(p_usage);
                    }
                }

                if (l_Result.IsSuccess)
                {
                    // The division by RatePerUnit comes after conversion and works on the
                    // converted value, while the round-up above worked on the incoming value.
                    l_Result += this.ConvertToRatePerUnit(ref p_usage);
                }
            }

            return l_Result;
        }

        /// <summary>
        /// Converts usage between two named units. Both are treated as area when the target appears
        /// among the area units, and both as volume otherwise; the source unit is always looked up
        /// with the same kind as the target.
        /// </summary>
        private double GetConversionFactor(string unitOfMeasureFrom, string unitOfMeasureTo, double usage)
        {
            double conversionAmount = NullDefault.DoubleDefault;

            bool isArea = CheckUnitType(unitOfMeasureTo);
            // unit of measuretype is area
            if (isArea)
            {
                conversionAmount = UnitOfMeasure.Convert(usage, ServerApplication.UnitsOfMeasureConfig.GetAreaUnit(unitOfMeasureFrom), ServerApplication.UnitsOfMeasureConfig.GetAreaUnit(unitOfMeasureTo));
            }
            else
            {
                conversionAmount = UnitOfMeasure.Convert(usage, ServerApplication.UnitsOfMeasureConfig.GetVolumeUnit(unitOfMeasureFrom), ServerApplication.UnitsOfMeasureConfig.GetVolumeUnit(unitOfMeasureTo));
            }
            
            return conversionAmount;
        }

        /// <summary>
        /// Compares the unit name with each key of the AREA units dictionary using Equals, so a
        /// difference in case counts as no match and the unit is treated as volume.
        /// </summary>
        private bool CheckUnitType(string p_unitOfMeasure)
        {
            bool isArea = NullDefault.BoolDefault;
            IDictionary oDictionaryArea = ServerApplication.UnitsOfMeasureConfig.GetUnits("AREA");
            foreach (DictionaryEntry entry in oDictionaryArea)
            {
                if (entry.Key.Equals(p_unitOfMeasure))
                {
                    isArea = true;
                    break;
                }
            }

            return isArea;
        }

        /// <summary>
        /// Inserts p_rateTableDetail with SortOrder one past the setup's current maximum, after
        /// setting its dates; the default node keeps its dates. Add then runs NodeEffectiveDate
        /// during validation, which can still move the effective date set here.
        /// </summary>
        private Result AddClonedNode(IRateTableDetail p_rateTableDetail, bool p_isCloned, bool isRateTableClone)
        {
            Result l_result = Result.Success;
            int l_iSortOrder = NullDefault.IntDefault;

            // The maximum is read through the node being added, using its own setup key, which for
            // a table clone is already the target setup.
            l_result += p_rateTableDetail.GetMaxSortOrderKey(p_rateTableDetail.RateTableSetup.RateTableSetupKey, out l_iSortOrder);

            l_iSortOrder = l_iSortOrder + 1;

            if (l_result.IsSuccess)
            {
                // Update Effective date iff node is cloned and it is not "OTHER" node
                if (!p_rateTableDetail.NodeName.ToUpper().Equals(RateTableDetail._defaultNodeName.ToUpper()))
                {
                    // A single-node clone takes NewEffectiveDate, or today when that is unset. In
                    // a table clone the setup's NewEffectiveDate is used unless the node matched
                    // as cloned and its own date is already later than the setup's date.
                    if (!isRateTableClone)
                    {
                        p_rateTableDetail.EffectiveDate = p_rateTableDetail.NewEffectiveDate != NullDefault.DateTimeDefault ? p_rateTableDetail.NewEffectiveDate : ServerApplication.GetDateToday();
                    }
                    else if (!p_isCloned || (p_isCloned && p_rateTableDetail.EffectiveDate.CompareTo(p_rateTableDetail.RateTableSetup.NewEffectiveDate) <= 0))
                    {
                        p_rateTableDetail.EffectiveDate = p_rateTableDetail.RateTableSetup.NewEffectiveDate;
                    }

                    // Recurring status is read from this object rather than from
                    // p_rateTableDetail; when set, the node's EffectiveToDate becomes today's
                    // server date.
                    if (this.IsRecurring)
                    {
                        p_rateTableDetail.EffectiveToDate = ServerApplication.GetDateToday();
                    }
                }
                p_rateTableDetail.SortOrder = l_iSortOrder;

                l_result += p_rateTableDetail.Add();
            }

            return l_result;
        }

        /// <summary>
        /// This method validate the children of the parent and resort the subtree from the given parent key and branch key.
        /// Together with the 2 other methods make up the AddClonedNode function.
        /// This method should only be called when cloning a node.
        /// </summary>
        /// <returns></returns>
        private Result ValidateClonedNodeAndSortTree(int p_rateTableSetupKey, int p_branchKey, string p_defaultNodeName)
        {
            // Creates a collection and hands it the reordering of the branch's children, starting
            // from sort value 1 and passing the default node name; without a collection component
            // an error result is returned.
            Result l_result = Result.Success;
            IRateTableDetailCollection l_rateTableDetailCol = (IRateTableDetailCollection)ServerApplication.NewComponent(_RATETABLEDETAILSMoniker, this.UserInfo);

            if (l_rateTableDetailCol != null)
            {
                if (l_result.IsSuccess)
                {
                    l_result += l_rateTableDetailCol.SortRateTableDetailNodes(p_rateTableSetupKey, p_branchKey, 1, p_defaultNodeName);
                }
            }
            else
            {
                l_result += new Result(this, 6755998, ResultSeverity.Error, "Unable to create RateTableDetailCollection component in ValidateClonedNodeAndSortTree().");
            }
            return l_result;
        }

        private Result CalculateSingleRangeAmount(IComponent p_component
            , int p_numberEffectiveDays
            , ref bool p_minimumChargeApplied
            , ref double p_originalAmount
            , ref double p_billedAmount
            , ref bool p_isProrated)
        {
            // Chooses between flat and range pricing. Flat rates are prorated by charge days but
            // not held to the minimum or maximum charge. Other rates are priced by range, prorated
            // and then limited. They are skipped entirely when SkipNegConsumption is set, leaving
            // the billed amount at the double null default.
            Result l_Result = Result.Success;

            p_billedAmount = NullDefault.DoubleDefault;

            if (this.RateType == RateTableRateType.FlatRate)
            {
                l_Result += this.CalculateSingleChargeAmount(p_component, out p_billedAmount);

                if (l_Result.IsSuccess)
                {
                    this.ProrateSingleChargeAmount(ref p_originalAmount, ref p_billedAmount);
                }
            }
            else if (!this.SkipNegConsumption)
            {
                l_Result += this.CalculateRangeChargeAmount(out p_billedAmount, ref p_isProrated);
                
                if (l_Result.IsSuccess)
                {
                    this.ProrateSingleChargeAmount(ref p_originalAmount, ref p_billedAmount);
                }
                
                // The limits run even when range pricing failed, applying to whatever amount it
                // left.
                l_Result += this.CheckMinMaxChargeAmount(ref p_billedAmount, ref p_minimumChargeApplied);
            }
            return l_Result;
        }

        /// <summary>
        /// Copies this calculation's summary onto calcDetail. Day counts are written as integer
        /// null defaults here, while the parameter version records the real counts. The
        /// effective-to date is copied only for recurring nodes.
        /// </summary>
        private Result ProcessCalculationDetail(ref ICalculationDetail calcDetail, double originalAmount, double chargeAmount, bool isProrated)
        {
            Result l_Result = Result.Success;

            calcDetail.MaximumCharge = this.MaximumCharge;
            calcDetail.MinimumCharge = this.MinimumCharge;
            calcDetail.NumberOfSteps = this.NumberOfSteps;
            calcDetail.RatePerUnit = this.RatePerUnit;
            calcDetail.RateTableRateCode = this.RateTableSetup.RateCode.RateCode;
            calcDetail.StandardCycleDays = NullDefault.IntDefault;
            calcDetail.NumberUsageDays = NullDefault.IntDefault;
            calcDetail.DaysBetweenReads = NullDefault.IntDefault;
            calcDetail.NumberServiceDays = NullDefault.IntDefault;
            calcDetail.UnitOfMeasure = this.UOM;
            calcDetail.RateTableDetail.RateTableDetailKey = this.RateTableDetailKey;

            // With proration, the prorated and full amounts are kept separately. Without it, the
            // charge is the full amount and the prorated amount is the decimal null default.
            if (isProrated)
            {
                calcDetail.ProratedAmount = Convert.ToDecimal(chargeAmount);
                calcDetail.FullAmount = Convert.ToDecimal(originalAmount);
            }
            else
            {
                calcDetail.FullAmount = Convert.ToDecimal(chargeAmount);
                calcDetail.ProratedAmount = NullDefault.DecimalDefault;
            }

            // Percentage rates report the percentage of benchmark as converted units, and other
            // rates report RangeBasedUnits, which range pricing replaced with converted usage.
            // Both are converted to int for the component.
            calcDetail.ConvertedUnits = (this.RateType == RateTableRateType.Percentage) ? Converter.CastToInt(this.RangePercentage) : Converter.CastToInt(this.RangeBasedUnits);

            calcDetail.TotalBillableUsage = (this.RateType == RateTableRateType.NonMeteredGroup) ? Converter.CastToInt(this.OriginalBillableUsage) : Converter.CastToInt(this.RangeBasedUnits);
            calcDetail.EffectiveDate = this.EffectiveDate;
            if (this.IsRecurring)
            {
                calcDetail.EffectiveToDate = this.EffectiveToDate;
            }

            return l_Result;
        }

        /// <summary>
        /// Appends the calculation summary to FieldValues as named parameters: limits, step count,
        /// rate unit, rate code, the day counts used for proration, unit, detail key, amounts,
        /// usage figures and dates. Step values are not appended here; they go into existing
        /// parameters through SetCalculationDetail.
        /// </summary>
        private Result ProcessCalculationDetailInsert(double originalAmount, double chargeAmount, bool isProrated)
        {
            Result l_Result = Result.Success;

            this.AppendCalculationDetailStringField("@ADDBY", this.UserInfo.UserName);

            this.AppendCalculationDetailNonStringField("@RTMAXCHG", this.MaximumCharge);
            this.AppendCalculationDetailNonStringField("@RTMINCHG", this.MinimumCharge);
            this.AppendCalculationDetailNonStringField("@NUMBEROFSTEPS", this.NumberOfSteps);
            this.AppendCalculationDetailNonStringField("@RTUNIT", this.RatePerUnit);
            this.AppendCalculationDetailStringField("@RTRATECODE", this.RateTableSetup.RateCode.RateCode);

            #region Number of Step Days
            // These are the day counts the proration methods used; @TOTALUSAGEDAYS reads
            // NumberRateTableTotalChargeDays, which falls back to charge days when unassigned.
            this.AppendCalculationDetailNonStringField("@RTSTDDAYS", this.NumberStandardDays);
            this.AppendCalculationDetailNonStringField("@RTUSGDAYS", this.NumberRateChangeDays);
            this.AppendCalculationDetailNonStringField("@TOTALUSAGEDAYS", this.NumberRateTableTotalChargeDays);
            this.AppendCalculationDetailStringField("@ISPRORATESTEPSRATECHANGE", this.IsProrateStepsOnRateChange ? "Y" : "N");
            this.AppendCalculationDetailNonStringField("@DAYSBETWEENREADS", this.NumberStepRateDays);
            this.AppendCalculationDetailNonStringField("@SRVUSGDAYS", this.NumberChargeDays);
            #endregion

            this.AppendCalculationDetailStringField("@RTUOM", this.UOM);
            this.AppendCalculationDetailNonStringField("@RATETABLEDETAILKEY", this.RateTableDetailKey);

            // A non-default original amount is enough to record full and prorated amounts
            // separately, because the proration methods set it to the unprorated amount even when
            // isProrated stays false. For example, base proration of 30 down to 20 records
            // @FULLAMT 30 and @PRORATEAMT 20.
            if (originalAmount != NullDefault.DoubleDefault || isProrated)
            {
                this.AppendCalculationDetailNonStringField("@FULLAMT", originalAmount);
                this.AppendCalculationDetailNonStringField("@PRORATEAMT", chargeAmount);
            }
            else
            {
                this.AppendCalculationDetailNonStringField("@FULLAMT", chargeAmount);
                this.AppendCalculationDetailNonStringField("@PRORATEAMT", NullDefault.DecimalDefault);
            }

            this.AppendCalculationDetailNonStringField("@CONVERTEDUNITS", this.RateType == RateTableRateType.Percentage ? this.RangePercentage : this.RangeBasedUnits);
            this.AppendCalculationDetailNonStringField("@TOTALBILLABLEUSAGE", this.RateType == RateTableRateType.NonMeteredGroup ? this.OriginalBillableUsage : this.RangeBasedUnits);
            this.AppendCalculationDetailNonStringField("@BASEBILLABLEUSAGE", this.BenchMarkedUsage);
            this.AppendCalculationDetailNonStringField("@EFFDATE", this.EffectiveDate);
            // The end date is recorded for every node, recurring or not; a null-default date
            // becomes DBNull through the DateTime overload.
            this.AppendCalculationDetailNonStringField("@EFFTODATE", this.EffectiveToDate);

            return l_Result;
        }

        /// <summary>
        /// Divides usage by RatePerUnit when RatePerUnit is positive. Unless RoundUp is set, the
        /// quotient is then rounded to two decimals. For example, 250 with RatePerUnit 100 gives
        /// 2.5; with RoundUp set, the quotient is left unrounded.
        /// </summary>
        private Result ConvertToRatePerUnit(ref double p_usage)
        {
            Result l_Result = Result.Success;

            if (l_Result.IsSuccess)
            {
                // determine the per unit
                if (this.RatePerUnit > 0)
                {
                    p_usage = p_usage / this.RatePerUnit;
                }

                if (this.RoundUp == false)
                {
                    p_usage = Math.Round(p_usage, 2);
                }
            }

            return l_Result;
        }

        /// <summary>
        /// Rounds a step charge or step rate with the Steps setting; when the configuration has no
        /// rounding section, the value passes through unchanged.
        /// </summary>
        private double RoundStep(double amountToRound)
        {
			if (this.RateTableConfig.Config.Rounding != null)
			{
				amountToRound = this.RoundValue(this.RateTableConfig.Config.Rounding.Steps, amountToRound);
			}
            return amountToRound;
        }

        /// <summary>
        /// Rounds a node amount with the DetailNode setting; when the configuration has no rounding
        /// section, the value passes through unchanged.
        /// </summary>
        private double RoundDetailNode(double amountToRound)
        {
			if (this.RateTableConfig.Config.Rounding != null)
			{
				amountToRound = this.RoundValue(this.RateTableConfig.Config.Rounding.DetailNode, amountToRound);
			}
            return amountToRound;
        }

        /// <summary>
        /// Applies one currency rounding mode to an amount. A mode without a case, like None,
        /// leaves the amount as it is.
        /// </summary>
        private double RoundValue(RateTableConfig.CurrencyRoundingType roundingType, double amountToRound)
        {
            switch (roundingType)
            {
                case RateTableConfig.CurrencyRoundingType.DecimalTwo:
                    amountToRound = Math.Round(amountToRound, 2);
                    break;
                // Math.Round rounds midpoints to even, so 2.5 becomes 2 and 3.5 becomes 4 under
                // this mode; DecimalTwo follows the same rule at two places.
                case RateTableConfig.CurrencyRoundingType.IntegerNearest:
                    amountToRound = Math.Round(amountToRound);
                    break;
                case RateTableConfig.CurrencyRoundingType.DecimalTwoDown:
                    // Truncates toward zero at two decimals through a cast to long: 12.349 gives
                    // 12.34 and -3.456 gives -3.45.
                    amountToRound = ((long)(amountToRound * 100)) / 100.0;
                    break;
                case RateTableConfig.CurrencyRoundingType.IntegerDown:
                    amountToRound = Math.Truncate(amountToRound);
                    break;
                case RateTableConfig.CurrencyRoundingType.None:
                    break;
            }
            return amountToRound;
        }
		
        /// <summary>
        /// Rounds converted usage with the ConvertedUOM setting. Integer rounds midpoints to even,
        /// and IntegerDown truncates toward zero. None, or a configuration with no rounding
        /// section, leaves the value unchanged.
        /// </summary>
        private double RoundConvertedUOM(double amountToRound)
        {
			if (this.RateTableConfig.Config.Rounding != null)
			{
				switch (this.RateTableConfig.Config.Rounding.ConvertedUOM)
				{
					case RateTableConfig.UsageRoundingType.None:
					break;
					case RateTableConfig.UsageRoundingType.Integer:
						amountToRound = Math.Round(amountToRound);
						break;
					case RateTableConfig.UsageRoundingType.IntegerDown:
						amountToRound = Math.Truncate(amountToRound);
						break;
				}
			}

            return amountToRound;
        }

        /// <summary>
        /// Raises the amount to the next multiple of p_nRoundUpToValue. For example, 23 with 5 has
        /// remainder 3 and becomes 23 - 3 + 5 = 25. A divisor of 1 or less, or a remainder equal to
        /// the double null default, returns the amount unchanged. With a divisor of 0 the remainder
        /// is NaN, but the divisor test then fails, so the amount is also returned as is.
        /// </summary>
        private double RoundUpToAmount(double p_dAmountToRound, int p_nRoundUpToValue)
        {
            double l_roundedAmount = 0;
            double l_remainder = p_dAmountToRound % p_nRoundUpToValue;

            if (p_nRoundUpToValue > 1 && l_remainder != NullDefault.DoubleDefault)
            {
                double l_modulus = p_dAmountToRound % p_nRoundUpToValue;

                l_roundedAmount = p_dAmountToRound - l_modulus + p_nRoundUpToValue;
            }
            else
            {
                l_roundedAmount = p_dAmountToRound;
            }

            return l_roundedAmount;
        }

        /// <summary>
        /// The minimum takes precedence. An amount below a configured minimum is raised to it and
        /// the flag is set; only otherwise is a configured maximum applied. A limit counts as
        /// configured when it exceeds the double null default. For example, minimum 10 with billed
        /// 7 gives 10 and sets the flag, and maximum 50 with billed 60 gives 50. The flag is never
        /// cleared here.
        /// </summary>
        private Result CheckMinMaxChargeAmount(ref double p_billedAmount, ref bool p_isMinApplied)
        {
            Result l_Result = Result.Success;

            double l_minAmount = Converter.CastToDouble(this.MinimumCharge);
            double l_maxAmount = Converter.CastToDouble(this.MaximumCharge);

            if (l_minAmount > NullDefault.DoubleDefault && p_billedAmount < l_minAmount)
            {
                RateTableLogging.RateTableLogEntry(this, "Applying Minimum Charge, Original Charge={0}, Minimum={1}", p_billedAmount, l_minAmount);
                p_billedAmount = l_minAmount;
                p_isMinApplied = true;
            }
            else if (l_maxAmount > NullDefault.DoubleDefault && p_billedAmount > l_maxAmount)
            {
                RateTableLogging.RateTableLogEntry(this, "Applying Maximum Charge, Original Charge={0}, Maximum={1}", p_billedAmount, l_maxAmount);
                p_billedAmount = l_maxAmount;
            }

            return l_Result;
        }

        /// <summary>
        /// A formula whose HandlerKey is above 1 is invoked as a server event with p_component as
        /// its argument, and its returned value becomes the charge. Otherwise the stored flat Value
        /// is used when positive. A null formula result or a Value of zero or less leaves the
        /// charge at 0.
        /// </summary>
        private Result CalculateSingleChargeAmount(IComponent p_component, out double p_dChargeAmount)
        {
            Result l_Result = Result.Success;

            p_dChargeAmount = 0;

            if (this.Formula.HandlerKey > 1)
            {
                object l_Value;
                l_Result += ServerApplication.InvokeSpecificEvent(this.Formula, this.UserInfo, out l_Value, p_component);
                RateTableLogging.RateTableLogEntry(this, "Applied Formula {0}, Output = {1}", Formula.HandlerDisplayName, l_Value);
                
                if (l_Result.IsSuccess && l_Value != null)
                {
                    p_dChargeAmount = Converter.CastToDouble(l_Value);
                }
            }
            else
            {
                if (Value > 0)
                {
                    p_dChargeAmount = (double)Value;
                    RateTableLogging.RateTableLogEntry(this, "Flat Rate Value = {0}", Value);
                }
            }

            return l_Result;
        }

        /// <summary>
        /// Dispatches on RateType. Every type without its own case goes to tiered consumption
        /// pricing. Only the percentage and consumption paths report proration back through
        /// p_isProrated.
        /// </summary>
        private Result CalculateRangeChargeAmount(out double p_billedAmount, ref bool p_isProrated)
        {
            Result l_Result = Result.Success;

            double l_chargeAmount = NullDefault.DoubleDefault;

            switch (this.RateType)
            {
                case RateTableRateType.PerUnit:
                    {
                        l_Result += this.CalculateRangePerUnit(out l_chargeAmount);
                        break;
                    }
                case RateTableRateType.RangeFlatRate:
                    {
                        l_Result += this.CalculateRangeFlatRate(out l_chargeAmount);
                        break;
                    }
                case RateTableRateType.RangeQuantity:
                    {
                        l_Result += this.CalculateRangeQuantity(out l_chargeAmount);
                        break;
                    }
                case RateTableRateType.Percentage:
                    {
                        l_Result += this.CalculateRangePercentageInStep(out l_chargeAmount, ref p_isProrated);
                        break;
                    }
                default:
                    {
                        l_Result += this.CalculateRangeConsumption(out l_chargeAmount, ref p_isProrated);
                        break;
                    }
            }

            p_billedAmount = l_chargeAmount;

            return l_Result;
        }

        /// <summary>
        /// Converts RangeBasedUnits to the table's unit per rate unit, stores the converted value
        /// back and prices it in tiers. Calling this again on the same object converts the already
        /// converted value.
        /// </summary>
        private Result CalculateRangeConsumption(out double p_chargeAmount, ref bool p_isProrated)
        {
            Result l_Result = Result.Success;
            ICalculationDetail l_CalcDetail = null;

            double l_chargeableUsage = this.RangeBasedUnits;

            l_Result += this.ConvertToUOM(ref l_chargeableUsage, this.ProcessUOM);

            this.RangeBasedUnits = l_chargeableUsage;

            l_Result += this.CalculateRangeConsumption(l_chargeableUsage, ref l_CalcDetail, out p_chargeAmount, ref p_isProrated);

            return l_Result;
        }

        /// <summary>
        /// Prices usage in tiers, where step thresholds are cumulative usage levels. A non-final
        /// step bills its full width once total usage reaches the next threshold, and otherwise
        /// bills what remains; the last step bills everything left. For example, thresholds 0, 1000
        /// and 5000 with rates 1, 2 and 3 and usage 6000 bill 1000, 4000 and 1000 units, charging
        /// 1000 + 8000 + 3000.
        /// </summary>
        private Result CalculateRangeConsumption(double p_billableUsage, ref ICalculationDetail p_calcDetail, out double p_chargeAmount, ref bool p_isProrated)
        {
            Result l_Result = Result.Success;
            p_chargeAmount = 0.0;
            double l_remainingToBillUsage = p_billableUsage;
            // l_remainingNegativeBillUsage holds total usage less free units and is never reduced
            // per step; it is compared with thresholds, while l_remainingToBillUsage shrinks by
            // each step's billed units.
            double l_remainingNegativeBillUsage = p_billableUsage;

            bool l_isProrated = false;

            // Each threshold is prorated before use, and the next threshold is prorated the same
            // way, so both ends of a step scale together.
            for (int step = 1; step <= this.NumberOfSteps; step++)
            {
                double currentStepUsage = 0.0, currentStepRate = 0.0;

                this.GetStepUsageAndRate(step, out currentStepUsage, out currentStepRate);

                // get the charge for this step
                double chargeableUsage = 0.0;

                // Prorate stepUsage.
                currentStepUsage = this.ProrateRangeStepRate(currentStepUsage, ref l_isProrated);
                if (step != this.NumberOfSteps)
                {
                    // CheckFirstStepFreeUnits acts only on step 1 with a positive threshold. For
                    // example, threshold 100 and usage 6000 leave 5900 to bill, and step 1 then
                    // bills 1000 - 100 = 900 units when the next threshold is 1000.
                    this.CheckFirstStepFreeUnits(currentStepUsage, step, ref l_remainingNegativeBillUsage, ref l_remainingToBillUsage);

                    // This may be the exact maximum (which we won't charge for).
                    double nextStepUsage = this.GetStepUsage(step + 1);
                    nextStepUsage = this.ProrateRangeStepRate(nextStepUsage, ref l_isProrated);
                    // When usage stops inside this step, the remainder is billed here. For
                    // example, usage 500 with a next threshold of 1000 bills 500 at step 1 and 0
                    // at every later step.
                    if (l_remainingNegativeBillUsage >= nextStepUsage)
                    {
                        chargeableUsage = nextStepUsage - currentStepUsage;
                    }
                    else
                    {
                        chargeableUsage = l_remainingToBillUsage;
                    }
                }
                else
                {
                    this.CheckFirstStepFreeUnits(currentStepUsage, step, ref l_remainingNegativeBillUsage, ref l_remainingToBillUsage);

                    chargeableUsage = l_remainingToBillUsage;
                }

                // set charge for each step
                double singleStepCharge = this.RoundStep(chargeableUsage * currentStepRate);

                RateTableLogging.RateTableLogEntry(this, "Applying range consumption step {0}, Usage={1}, Rate={2}, Charge={3}",
                    step, chargeableUsage, currentStepRate, singleStepCharge);

                // Each step charge is rounded with the step setting before it is added, so the
                // total is the sum of rounded step charges.
                p_chargeAmount += singleStepCharge;

                // Reset proratedFirstStepUsage to zero before calling SetCalculationDetail.
                if (!l_isProrated)
                {
                    // The prorated threshold is recorded only when proration has happened, and 0
                    // is recorded otherwise; once any step is prorated, the flag stays set for the
                    // rest of the loop.
                    currentStepUsage = 0;
                }

                this.SetCalculationDetail(step, chargeableUsage, currentStepUsage, singleStepCharge);

                // Subtracting after the step is recorded keeps the remaining usage for the next
                // step; a step that billed 0 leaves it unchanged.
                l_remainingToBillUsage -= chargeableUsage;
            }

            p_isProrated = l_isProrated;

            RateTableLogging.RateTableLogEntry(this, "Total charge of steps={0}", p_chargeAmount);

            return l_Result;
        }

        private Result CalculateRangeConsumptionForPercentage(double p_billableUsage, ref ICalculationDetail p_calcDetail, out double p_chargeAmount, ref bool p_isProrated)
        {
            Result l_Result = Result.Success;
            p_chargeAmount = 0.0;
            double l_remainingToBillUsage = p_billableUsage;
            double l_remainingNegativeBillUsage = p_billableUsage;

            bool l_isProrated = false;
            double l_totalUsage = NullDefault.DoubleDefault;
            double l_stepUsageRate = NullDefault.DoubleDefault;
            for (int step = 1; step <= this.NumberOfSteps; step++)
            {
                double currentStepUsage = 0.0, currentStepRate = 0.0;
                l_stepUsageRate = NullDefault.DoubleDefault;


                this.GetStepUsageAndRate(step, out currentStepUsage, out currentStepRate);

                // get the charge for this step
                double chargeableUsage = 0.0;

                this.ProrateRangeStepRate(currentStepUsage, ref l_isProrated);
                if (step != this.NumberOfSteps)
                {
                    if (currentStepUsage > 0 && step == 1)
                    {
                        l_remainingToBillUsage = l_remainingNegativeBillUsage - currentStepUsage;

                        l_totalUsage = l_remainingNegativeBillUsage - l_remainingToBillUsage;
                    }

                    // This may be the exact maximum (which we won't charge for).
                    double nextStepUsage = this.GetStepUsage(step + 1);
                    this.ProrateRangeStepRate(nextStepUsage, ref l_isProrated);
                    if (l_remainingNegativeBillUsage > nextStepUsage)
                    {
                        chargeableUsage = nextStepUsage - currentStepUsage;
                        l_totalUsage += chargeableUsage;
                        l_stepUsageRate = this.ProrateRangeStepRate(Converter.CastToInt(chargeableUsage), ref p_isProrated);
                    }
                    else if (l_remainingNegativeBillUsage > currentStepUsage)
                    {
                        chargeableUsage = l_remainingNegativeBillUsage - currentStepUsage;
                        l_totalUsage += chargeableUsage;
                        l_stepUsageRate = this.ProrateRangeStepRate(Converter.CastToInt(chargeableUsage), ref p_isProrated);
                    }
                }
                else
                {
                    if (currentStepUsage > 0 && step == 1)
                    {
                        l_remainingToBillUsage = l_remainingNegativeBillUsage - currentStepUsage;

                        l_totalUsage = l_remainingNegativeBillUsage - l_remainingToBillUsage;
                    }

                    chargeableUsage = l_remainingNegativeBillUsage - l_totalUsage;
                    l_stepUsageRate = this.ProrateRangeStepRate(Converter.CastToInt(chargeableUsage), ref p_isProrated);

                }

                // set charge for each step
                double singleStepCharge = this.RoundStep(l_stepUsageRate * currentStepRate);

                RateTableLogging.RateTableLogEntry(this, "Applying range consumption step {0}, Usage={1}, Rate={2}, Charge={3}",
                    step, chargeableUsage, currentStepRate, singleStepCharge);

                p_chargeAmount += singleStepCharge;

                // Reset stepUsageRate to zero before calling SetCalculationDetail.
                if (!l_isProrated)
                {
                    l_stepUsageRate = 0;
                }

                this.SetCalculationDetail(step, chargeableUsage, l_stepUsageRate, singleStepCharge);
            }

            RateTableLogging.RateTableLogEntry(this, "Total charge of steps={0}", p_chargeAmount);

            p_isProrated = l_isProrated;

            return l_Result;
        }

        /// <summary>
        /// Reads the steps from this object; the overload that takes a detail lets the percentage
        /// calculation read its unmodified copy instead.
        /// </summary>
        private void GetStepUsageAndRate(int p_step, out double p_stepUsage, out double p_stepRate)
        {
            this.GetStepUsageAndRate(this, p_step, out p_stepUsage, out p_stepRate);
        }

        /// <summary>
        /// Threshold of a step; a step number outside 1 to 10, such as the one after step 10,
        /// returns 0.
        /// </summary>
        public double GetStepUsage(int p_step)
        {
            double stepRate, stepUsage;
            this.GetStepUsageAndRate(p_step, out stepUsage, out stepRate);

            return stepUsage;
        }

        public double GetStepRate(int p_step)
        {
            double stepRate, stepUsage;
            this.GetStepUsageAndRate(p_step, out stepUsage, out stepRate);

            return stepRate;
        }

        /// <summary>
        /// Maps a step number to its threshold and rate. Numbers outside 1 to 10, including 0 and
        /// 11, give 0 for both. The percentage calculation relies on this for the lower end of step
        /// 1.
        /// </summary>
        private void GetStepUsageAndRate(IRateTableDetail p_objRateTableDetail, int p_step, out double p_stepUsage, out double p_stepRate)
        {
            p_stepUsage = 0.0;
            p_stepRate = 0.0;

            switch (p_step)
            {
                case 1:
                    p_stepUsage = p_objRateTableDetail.RateStep1;
                    p_stepRate = p_objRateTableDetail.RateForStep1;
                    break;

                case 2:
                    p_stepUsage = p_objRateTableDetail.RateStep2;
                    p_stepRate = p_objRateTableDetail.RateForStep2;
                    break;

                case 3:
                    p_stepUsage = p_objRateTableDetail.RateStep3;
                    p_stepRate = p_objRateTableDetail.RateForStep3;
                    break;

                case 4:
                    p_stepUsage = p_objRateTableDetail.RateStep4;
                    p_stepRate = p_objRateTableDetail.RateForStep4;
                    break;

                case 5:
                    p_stepUsage = p_objRateTableDetail.RateStep5;
                    p_stepRate = p_objRateTableDetail.RateForStep5;
                    break;

                case 6:
                    p_stepUsage = p_objRateTableDetail.RateStep6;
                    p_stepRate = p_objRateTableDetail.RateForStep6;
                    break;

                case 7:
                    p_stepUsage = p_objRateTableDetail.RateStep7;
                    p_stepRate = p_objRateTableDetail.RateForStep7;
                    break;

                case 8:
                    p_stepUsage = p_objRateTableDetail.RateStep8;
                    p_stepRate = p_objRateTableDetail.RateForStep8;
                    break;

                case 9:
                    p_stepUsage = p_objRateTableDetail.RateStep9;
                    p_stepRate = p_objRateTableDetail.RateForStep9;
                    break;

                case 10:
                    p_stepUsage = p_objRateTableDetail.RateStep10;
                    p_stepRate = p_objRateTableDetail.RateForStep10;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// On step 1 with a positive threshold, subtracts the threshold from usage as free units,
        /// floored at the double null default, and sets the amount still to bill to the same value.
        /// Other steps leave both values untouched.
        /// </summary>
        private void CheckFirstStepFreeUnits(double p_currentStepUsage, int p_step, ref double p_chargeableUsage, ref double p_remainingToBillUsage)
        {
            if (p_currentStepUsage > 0 && p_step == 1)
            {
                p_chargeableUsage = p_chargeableUsage - p_currentStepUsage;

                if (p_chargeableUsage < NullDefault.DoubleDefault)
                {
                    p_chargeableUsage = NullDefault.DoubleDefault;
                }
                p_remainingToBillUsage = p_chargeableUsage;
            }
        }

        /// <summary>
        /// Charges each step's rate once as a fixed amount for every step that receives usage,
        /// however much that is; usage is not unit-converted here. For example, thresholds 0, 10
        /// and 20 with rates 5, 7 and 9 and usage 15 bill 10 units in step 1 and 5 in step 2, for 5
        /// + 7 = 12.
        /// </summary>
        private Result CalculateRangeQuantity(out double p_chargeAmount)
        {
            Result l_Result = Result.Success;
            p_chargeAmount = 0;

            double l_remainingUsage = this.RangeBasedUnits;
            double l_remainingToBillUsage = l_remainingUsage;
            int l_chargeableStep = NullDefault.IntDefault;
            l_chargeableStep = 1;

            for (; l_chargeableStep <= this.NumberOfSteps; l_chargeableStep++)
            {
                double l_stepUsage = 0;
                double l_stepRate = 0;
                this.GetStepUsageAndRate(l_chargeableStep, out l_stepUsage, out l_stepRate);

                // get the charge for this step
                double l_chargeableUsage = 0;

                if (l_chargeableStep != this.NumberOfSteps)
                {
                    // this may be the exact maximum (which we won't charge for)
                    double l_maxStepUsage = this.GetStepUsage(l_chargeableStep + 1);
                    if (l_remainingUsage >= l_maxStepUsage)
                    {
                        l_chargeableUsage = l_maxStepUsage - l_stepUsage;
                    }
                    else
                    {
                        l_chargeableUsage = l_remainingToBillUsage;
                    }
                }
                else
                {
                    l_chargeableUsage = l_remainingToBillUsage;
                }

                // set charge for each step
                if (l_chargeableUsage > 0)
                {
                    // The step rate itself, rounded with the step setting, is the charge; steps
                    // that receive no usage add nothing and record nothing.
                    double l_chargeableAmount = this.RoundStep(l_stepRate);
                    p_chargeAmount += l_chargeableAmount;
                    this.SetCalculationDetail(l_chargeableStep, l_chargeableUsage, NullDefault.IntDefault, l_chargeableAmount);
                }

                l_remainingToBillUsage -= l_chargeableUsage;
            }
            return l_Result;
        }

        /// <summary>
        /// Restores thresholds 1 to 10 from the given detail; step rates are not touched.
        /// </summary>
        private void ResetStepRates(IRateTableDetail originalvalue)
        {
            this.RateStep1 = originalvalue.RateStep1;
            this.RateStep2 = originalvalue.RateStep2;
            this.RateStep3 = originalvalue.RateStep3;
            this.RateStep4 = originalvalue.RateStep4;
            this.RateStep5 = originalvalue.RateStep5;
            this.RateStep6 = originalvalue.RateStep6;
            this.RateStep7 = originalvalue.RateStep7;
            this.RateStep8 = originalvalue.RateStep8;
            this.RateStep9 = originalvalue.RateStep9;
            this.RateStep10 = originalvalue.RateStep10;
        }

        /// <summary>
        /// Writes p_iStep into the threshold of step p_stepCounter; counters outside 1 to 10 change
        /// nothing.
        /// </summary>
        private Result UpdateStepRates(IRateTableDetail p_objRateTableDetail, int p_stepCounter, int p_iStep, double p_stepRate)
        {
            Result l_Result = Result.Success;

            switch (p_stepCounter)
            {
                case 1:
                    p_objRateTableDetail.RateStep1 = p_iStep;
                    break;

                case 2:
                    p_objRateTableDetail.RateStep2 = p_iStep;
                    break;

                case 3:
                    p_objRateTableDetail.RateStep3 = p_iStep;
                    break;

                case 4:
                    p_objRateTableDetail.RateStep4 = p_iStep;
                    break;

                case 5:
                    p_objRateTableDetail.RateStep5 = p_iStep;
                    break;

                case 6:
                    p_objRateTableDetail.RateStep6 = p_iStep;
                    break;

                case 7:
                    p_objRateTableDetail.RateStep7 = p_iStep;
                    break;

                case 8:
                    p_objRateTableDetail.RateStep8 = p_iStep;
                    break;

                case 9:
                    p_objRateTableDetail.RateStep9 = p_iStep;
                    break;

                case 10:
                    p_objRateTableDetail.RateStep10 = p_iStep;
                    break;
                default:
                    break;
            }

            return l_Result;
        }

        /// <summary>
        /// Percentage pricing, where step thresholds are cumulative percentages of benchmark usage.
        /// It rewrites them on this object as usage units, runs tiered consumption pricing against
        /// them, and then restores the original thresholds from a copy. The percentage of benchmark
        /// reached is stored in RangePercentage. An exception becomes an error result.
        /// </summary>
        private Result CalculateRangePercentageInStep(out double chargeAmount, ref bool isProrated)
        {
            Result l_Result = Result.Success;
            // The copy keeps the original percentage thresholds. It supplies the widths while this
            // object's thresholds are rewritten, and the values restored afterwards.
            IRateTableDetail l_objRateTableDetailCalc = ServerApplication.NewComponent(_RATETABLEDETAILMoniker, this.UserInfo) as IRateTableDetail;
            chargeAmount = 0;

            try
            {
                int l_stepCounterCalc = NullDefault.IntDefault;
                double l_previousStepUsage = NullDefault.DoubleDefault;
                double l_previousStepRate = NullDefault.DoubleDefault;
                double l_currentStepUsage = NullDefault.DoubleDefault;
                double l_currentStepRate = NullDefault.DoubleDefault;
                int l_iStepCounter = NullDefault.IntDefault;
                int l_nextStep = NullDefault.IntDefault;
                double l_nextStepUsage = NullDefault.DoubleDefault;
                double l_nextStepRate = NullDefault.DoubleDefault;
                double l_hundred = 100;
                double l_loopStepValues = NullDefault.DoubleDefault;
                double l_currentStepValue = NullDefault.DoubleDefault;

                double lchargeableUsage = this.RangeBasedUnits;
                double lBenchMarkUsage = this.BenchMarkedUsage;


                // Usage and benchmark go through the same conversion, so the percentage and the
                // unit thresholds refer to the same unit.
                l_Result += this.ConvertToUOM(ref lchargeableUsage, this.ProcessUOM);
                l_Result += this.ConvertToUOM(ref lBenchMarkUsage, this.ProcessUOM);

                this.RangeBasedUnits = lchargeableUsage;
                this.BenchMarkedUsage = lBenchMarkUsage;

                // Get percent of consumption
                double consumptionPercentage = NullDefault.DoubleDefault;

                // For example, usage 450 against a benchmark of 300 gives 150 percent.
                if (lchargeableUsage > NullDefault.DoubleDefault && lBenchMarkUsage > NullDefault.DoubleDefault)
                {
                    consumptionPercentage = (lchargeableUsage / lBenchMarkUsage) * 100;
                    this.RangePercentage = consumptionPercentage;
                }

                double l_remainingPercentToBillUsage = lchargeableUsage;
                double l_stepTotal = NullDefault.DoubleDefault;

                decimal l_dFraction = NullDefault.DecimalDefault;
                decimal l_dReFraction = NullDefault.DecimalDefault;
                decimal l_dAdjustPercent = NullDefault.DecimalDefault;

                l_Result += l_objRateTableDetailCalc.CopyFrom(this, true);

                l_objRateTableDetailCalc.NumberOfSteps = this.NumberOfSteps;

                // Steps 1 to NumberOfSteps - 1 are converted here, and the last step after the
                // loop. Each step's width in percent, measured from the previous threshold (0
                // before step 1), becomes units of benchmark. The fraction is carried into the
                // next step, and the whole part adds to a running total that becomes the step's
                // threshold. For example, benchmark 333 with thresholds 0, 50 and 120: step 2 gets
                // 166.5, stored as 166 with 0.5 carried; step 3 gets 233.1 + 0.5 = 233.6, for a
                // total of 399.
                for (int l_step = 1; l_step < l_objRateTableDetailCalc.NumberOfSteps; l_step++)
                {
                    l_iStepCounter = l_step;

                    l_stepCounterCalc = l_iStepCounter - 1;

                    l_nextStep = l_iStepCounter + 1;

                    this.GetStepUsageAndRate(l_objRateTableDetailCalc, l_stepCounterCalc, out l_previousStepUsage, out l_previousStepRate);

                    this.GetStepUsageAndRate(l_objRateTableDetailCalc, l_iStepCounter, out l_currentStepUsage, out l_currentStepRate);

                    this.GetStepUsageAndRate(l_objRateTableDetailCalc, l_nextStep, out l_nextStepUsage, out l_nextStepRate);

                    l_loopStepValues = (l_currentStepUsage - l_previousStepUsage) / l_hundred * lBenchMarkUsage;

                    // sum of fraction in prev setup
                    l_loopStepValues += Convert.ToDouble(l_dAdjustPercent);

                    // l_dFraction hold the decimal value
                    l_dFraction = Convert.ToDecimal(l_loopStepValues);

                    // Get the decimal part
                    l_dReFraction = l_dFraction - decimal.Truncate(l_dFraction);

                    // Carry the decimal to next setup
                    l_dAdjustPercent = l_dReFraction;

                    // Casting to int drops the fraction that was already carried, so it is not
                    // counted twice.
                    l_currentStepValue = (int)(l_loopStepValues);

                    l_remainingPercentToBillUsage -= l_currentStepValue;

                    // Add value to the running step total
                    l_stepTotal += l_currentStepValue;

                    // Thresholds become whole units, because both the running total and the
                    // written value are integers.
                    l_Result += this.UpdateStepRates(this, l_iStepCounter, (int)l_stepTotal, l_currentStepRate);
                }

                // Add the remaining percent to the last step
                if (l_iStepCounter < l_objRateTableDetailCalc.NumberOfSteps)
                {
                    if (l_iStepCounter != 0)
                    {
                        // After the loop the counter holds the second-to-last step, so this
                        // reloads its original percentage as the lower end of the last step's
                        // width.
                        this.GetStepUsageAndRate(l_objRateTableDetailCalc, l_stepCounterCalc + 1, out l_previousStepUsage, out l_previousStepRate);
                    }

                    this.GetStepUsageAndRate(l_objRateTableDetailCalc, l_iStepCounter + 1, out l_currentStepUsage, out l_currentStepRate);

                    l_loopStepValues = (l_currentStepUsage - l_previousStepUsage) / l_hundred * lBenchMarkUsage;

                    l_loopStepValues += Convert.ToDouble(l_dAdjustPercent);

                    // l_dFraction hold the decimal value
                    l_dFraction = Convert.ToDecimal(l_loopStepValues);

                    // Get the decimal part
                    l_dReFraction = l_dFraction - decimal.Truncate(l_dFraction);

                    // Carry the decimal to next setup
                    l_dAdjustPercent = l_dReFraction;

                    l_currentStepValue = (int)(l_loopStepValues);

                    l_stepTotal += l_currentStepValue;

                    this.UpdateStepRates(this, (l_iStepCounter + 1), (int)l_stepTotal, l_currentStepRate);

                }

                ICalculationDetail l_CalcDetail = ServerApplication.NewComponent(_CALCULATIONDETAILSMoniker, this.UserInfo) as ICalculationDetail;

                // Tiered pricing runs on the rewritten unit thresholds with converted usage, and
                // the original thresholds are then restored so this object keeps its stored
                // percentages.
                l_Result += this.CalculateRangeConsumption(lchargeableUsage, ref l_CalcDetail, out chargeAmount, ref isProrated);

                // restore the original step values
                this.ResetStepRates(l_objRateTableDetailCalc);

            }
            catch (System.Exception exc)
            {
                l_Result += new Result(this, 6755992, ResultSeverity.Error, exc.Message);
            }

            return l_Result;
        }

        /// <summary>
        /// Bills the whole converted volume at the single rate of the step it falls in, not tier by
        /// tier. For example, thresholds 0, 100 and 500 with volume 250 select step 2 and charge
        /// 250 times that step's rate, rounded with the step setting.
        /// </summary>
        private Result CalculateRangePerUnit(out double p_dChargeAmount)
        {
            Result l_Result = Result.Success;
            int l_step = NullDefault.IntDefault;
            double l_stepRate = NullDefault.DoubleDefault;
            p_dChargeAmount = 0;
            double l_chargeableVolume = this.RangeBasedUnits;

            l_Result += this.ConvertToUOM(ref l_chargeableVolume, this.ProcessUOM);

            this.RangeBasedUnits = l_chargeableVolume;

            l_Result += this.ProcessStepsForRatePerUnitAndFlatRate(ref l_chargeableVolume, ref l_step, out l_stepRate);

            double l_stepCharge = RoundStep(l_chargeableVolume * l_stepRate);

            RateTableLogging.RateTableLogEntry(this, "Calculated Charge for Range per Unit, Chargeable Volume={0}, Step={1}, Rate={2}, Charge={3}", l_chargeableVolume, l_step, l_stepRate, l_stepCharge);
            
            p_dChargeAmount = l_stepCharge;
            this.SetCalculationDetail(l_step, l_chargeableVolume, NullDefault.IntDefault, l_stepCharge);

            return l_Result;
        }

        /// <summary>
        /// Same step selection as per-unit pricing, but the selected step's rate is the charge
        /// itself, whatever the volume.
        /// </summary>
        private Result CalculateRangeFlatRate(out double p_dChargeAmount)
        {
            Result l_Result = Result.Success;
            int l_step = NullDefault.IntDefault;
            double l_stepRate = NullDefault.DoubleDefault;
            p_dChargeAmount = 0;
            double l_chargeableVolume = this.RangeBasedUnits;

            l_Result += this.ConvertToUOM(ref l_chargeableVolume, this.ProcessUOM);

            this.RangeBasedUnits = l_chargeableVolume;

            l_Result += this.ProcessStepsForRatePerUnitAndFlatRate(ref l_chargeableVolume, ref l_step, out l_stepRate);

            double l_stepCharge = l_stepRate;

            p_dChargeAmount = l_stepCharge;
            this.SetCalculationDetail(l_step, l_chargeableVolume, NullDefault.IntDefault, l_stepCharge);

            return l_Result;
        }

        /// <summary>
        /// Finds the step whose range holds the volume. A step's range runs from its threshold up
        /// to, but not including, the next threshold; the last step takes anything at or above its
        /// threshold. Volume below the first threshold is set to the double null default and priced
        /// with step 1's rate. When step 1 matches and RangeValue is not set, a positive first
        /// threshold is subtracted as free units. p_step is left on the matching step, and the
        /// returned rate is rounded with the step setting.
        /// </summary>
        private Result ProcessStepsForRatePerUnitAndFlatRate(ref double p_chargeableVolume, ref int p_step, out double p_currentStepRate)
        {
            Result l_Result = Result.Success;

            double l_currentStepRate = 0;
            double l_currentStepUsage = 0;

            for (p_step = 1; p_step <= this.NumberOfSteps; p_step++)
            {
                this.GetStepUsageAndRate(p_step, out l_currentStepUsage, out l_currentStepRate);

                if (l_currentStepUsage > p_chargeableVolume && p_step == 1)
                {
                    p_chargeableVolume = NullDefault.DoubleDefault;
                    break;
                }

                double l_nextStepUsage = this.GetStepUsage(p_step + 1);

                if ((p_chargeableVolume >= l_currentStepUsage && p_chargeableVolume < l_nextStepUsage) || (p_chargeableVolume >= l_currentStepUsage && p_step == this.NumberOfSteps))
                {
                    if (l_currentStepUsage > 0 && p_step == 1 && !this.RangeValue)
                    {
                        p_chargeableVolume = p_chargeableVolume - l_currentStepUsage;
                        if (p_chargeableVolume < NullDefault.DoubleDefault)
                        {
                            p_chargeableVolume = NullDefault.DoubleDefault;
                        }
                    }
                    break;
                }
            }

            p_currentStepRate = this.RoundStep(l_currentStepRate);

            return l_Result;
        }

        private void SetCalculationDetail(int p_step, double p_stepUsage, double p_proratedStepUsage, double p_stepChargeAmount)
        {
            if (this.FieldValues != null)
            {
                string l_usageFieldName = "@RTUSG" + p_step;
                string l_chargeFieldName = "@RTCHG" + p_step;
                string l_proratedStepFieldName = "@RTPRORATESTEP" + p_step;

                this.FindParameterToSetValue(l_usageFieldName, p_stepUsage);
                this.FindParameterToSetValue(l_chargeFieldName, p_stepChargeAmount);
                this.FindParameterToSetValue(l_proratedStepFieldName, p_proratedStepUsage);
            }
            else if (this._calculationDetail != null)
            {
                this.SetCalculationDetailComponent(p_step, p_stepUsage, p_proratedStepUsage, p_stepChargeAmount, ref this._calculationDetail);
            }
        }

        /// <summary>
        /// Charges are cast to decimal for the component, and step numbers outside 1 to 10 are
        /// dropped.
        /// </summary>
        private void SetCalculationDetailComponent(int p_step, double p_stepUsage, double p_proratedStepUsage, double p_stepChargeAmount, ref ICalculationDetail p_calcDetail)
        {
            switch (p_step)
            {
                case 1:
                    p_calcDetail.FirstStepUsage = p_stepUsage;
                    p_calcDetail.FirstStepCharge = (decimal)p_stepChargeAmount;
                    p_calcDetail.ProratedFirstStepUnits = p_proratedStepUsage;
                    break;

                case 2:
                    p_calcDetail.SecondStepUsage = p_stepUsage;
                    p_calcDetail.SecondStepCharge = (decimal)p_stepChargeAmount;
                    p_calcDetail.ProratedSecondStepUnits = p_proratedStepUsage;
                    break;

                case 3:
                    p_calcDetail.ThirdStepUsage = p_stepUsage;
                    p_calcDetail.ThirdStepCharge = (decimal)p_stepChargeAmount;
                    p_calcDetail.ProratedThirdStepUnits = p_proratedStepUsage;
                    break;

                case 4:
                    p_calcDetail.FourthStepUsage = p_stepUsage;
                    p_calcDetail.FourthStepCharge = (decimal)p_stepChargeAmount;
                    p_calcDetail.ProratedFourthStepUnits = p_proratedStepUsage;
                    break;

                case 5:
                    p_calcDetail.FifthStepUsage = p_stepUsage;
                    p_calcDetail.FifthStepCharge = (decimal)p_stepChargeAmount;
                    p_calcDetail.ProratedFifthStepUnits = p_proratedStepUsage;
                    break;

                case 6:
                    p_calcDetail.SixthStepUsage = p_stepUsage;
                    p_calcDetail.SixthStepCharge = (decimal)p_stepChargeAmount;
                    p_calcDetail.ProratedSixthStepUnits = p_proratedStepUsage;
                    break;

                case 7:
                    p_calcDetail.SeventhStepUsage = p_stepUsage;
                    p_calcDetail.SeventhStepCharge = (decimal)p_stepChargeAmount;
                    p_calcDetail.ProratedSeventhStepUnits = p_proratedStepUsage;
                    break;

                case 8:
                    p_calcDetail.EighthStepUsage = p_stepUsage;
                    p_calcDetail.EighthStepCharge = (decimal)p_stepChargeAmount;
                    p_calcDetail.ProratedEighthStepUnits = p_proratedStepUsage;
                    break;

                case 9:
                    p_calcDetail.NinthStepUsage = p_stepUsage;
                    p_calcDetail.NinthStepCharge = (decimal)p_stepChargeAmount;
                    p_calcDetail.ProratedNinthStepUnits = p_proratedStepUsage;
                    break;

                case 10:
                    p_calcDetail.TenthStepUsage = p_stepUsage;
                    p_calcDetail.TenthStepCharge = (decimal)p_stepChargeAmount;
                    p_calcDetail.ProratedTenthStepUnits = p_proratedStepUsage;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Scales the amount by charge days over standard days when base proration is on and the
        /// period is shorter than standard, or longer with UseOverage. The unscaled amount goes
        /// into originalAmount. For example, 30 with 20 charge days of 30 gives 20 and an original
        /// of 30; 36 days of 30 with UseOverage gives 36.
        /// </summary>
        public void ProrateSingleChargeAmount(ref double originalAmount, ref double billedAmount)
        {
            if (this.IsProrateBase
                && (this.NumberChargeDays < this.NumberStandardDays || (this.NumberChargeDays > this.NumberStandardDays && this.UseOverage)))
            {
                originalAmount = billedAmount;
                billedAmount = (billedAmount * this.NumberChargeDays) / this.NumberStandardDays;
                RateTableLogging.RateTableLogEntry(this, "Prorated Single Charge Amount, Input={0}, Charge Days={1}, Standard Days={2}, Output={3}", originalAmount, NumberChargeDays, NumberStandardDays, billedAmount);
            }
        }

        /// <summary>
        /// Scales the amount by rate change days over total charge days. This happens only when
        /// proration is not disabled, the rate covers fewer days than the total, and charge days
        /// are positive. For example, 20 with 10 of 20 days gives 10, with an original of 20.
        /// </summary>
        public void ProrateRateChange(ref double originalAmount, ref double billedAmount)
        {
            if (!this.IsRateChangeProrationDisabled && NumberRateChangeDays < NumberRateTableTotalChargeDays && NumberChargeDays > 0)
            {
                originalAmount = billedAmount;
                billedAmount = (billedAmount * NumberRateChangeDays) / NumberRateTableTotalChargeDays;
                RateTableLogging.RateTableLogEntry(this, "Prorated Rate Change, Input={0}, Rate Change Days={1}, Charge Days={2}, Output={3}", originalAmount, NumberRateChangeDays, NumberRateTableTotalChargeDays, billedAmount);
            }
        }

        /// <summary>
        /// Steps are prorated when step rate days are below standard days, or above them with
        /// UseOverage; equal counts mean no step proration.
        /// </summary>
        private bool CanProrateSteps()
        {
            return (this.NumberStepRateDays < this.NumberStandardDays
                || (this.NumberStepRateDays > this.NumberStandardDays && this.UseOverage));
        }

        /// <summary>
        /// Scales a step threshold in up to two stages. When IsProrateSteps allows, it scales by
        /// step rate days over standard days. When IsProrateStepsOnRateChange is set, it then
        /// scales by rate change days over total charge days. This method only sets isProrated and
        /// never clears it, so once set it also makes later thresholds in the loop get rounded. For
        /// example, 1000 with 15 of 30 step days gives 500; with 10 of 30 rate days it becomes
        /// 166.6667, or 167 with IsRoundProrateSteps.
        /// </summary>
        private double ProrateRangeStepRate(double currentStepUsage, ref bool isProrated)
        {
            double stepUsage = currentStepUsage;

            if (this.IsProrateSteps)
            {
                // Overwrite
                if (!CanProrateSteps() && IsProrateCycleBills && !this.IsProrateStepsOnRateChange && isCalculatingCycleBill && this.NumberStepRateDays != this._numberRateChangeDays)
                {
                    // For cycle bills where steps would not otherwise be prorated, step rate days
                    // are replaced by rate change days, or by total charge days when those differ.
                    // This changes NumberStepRateDays on the object for the rest of the
                    // calculation and can make CanProrateSteps true just below.
                    this.NumberStepRateDays = this._numberRateChangeDays;
                    if (NumberRateChangeDays != NumberRateTableTotalChargeDays)
                    {
                        this.NumberStepRateDays = NumberRateTableTotalChargeDays;
                    }
                }

                if (CanProrateSteps())
                {
                    // The product is computed in decimal before the division; a negative result is
                    // floored at 0.
                    stepUsage = Converter.CastToDouble(((decimal)(currentStepUsage * this.NumberStepRateDays)) / this.NumberStandardDays);
                    isProrated = true;
                    if (stepUsage < 0)
                    {
                        stepUsage = 0;
                    }
                    RateTableLogging.RateTableLogEntry(this, "Prorated Range Step Rate, Input={0}, Step Rate Days={1}, Standard Days={2}, Output={3}", currentStepUsage, NumberStepRateDays, NumberStandardDays, stepUsage);
                }
            }

            if (this.IsProrateStepsOnRateChange)
            {
                double originalStepUsage = stepUsage;
                // Use Total Charge Days when prorating steps on rate change.
                if (this.IsProrateCycleBills)
                {
                    // With cycle bill proration, the total is pinned to standard days, which also
                    // ends the NumberChargeDays fallback of NumberRateTableTotalChargeDays.
                    this.NumberRateTableTotalChargeDays = this.NumberStandardDays;
                }
                stepUsage = Converter.CastToDouble(((decimal)(stepUsage * this.NumberRateChangeDays)) / this.NumberRateTableTotalChargeDays);

                // Number of days changed by prorating step on the rate change (not change to step rate).
                if (originalStepUsage != stepUsage)
                {
                    isProrated = true;
                    RateTableLogging.RateTableLogEntry(this, "Prorated Range Steps for Rate Change, Input={0}, Current Rate Days={1}, Total Rate Days={2}, Output={3}", originalStepUsage, NumberRateChangeDays, NumberRateTableTotalChargeDays, stepUsage);
                }
            }

            // After proration, thresholds are rounded to whole units, with midpoints going to even
            // (166.5 becomes 166), or otherwise to four decimals in decimal arithmetic.
            if (isProrated)
            {
                if (this.IsRoundProrateSteps)
                {
                    stepUsage = Converter.CastToInt(Math.Round(stepUsage));
                }
                else
                {
                    stepUsage = Converter.CastToDouble(System.Math.Round(((decimal)stepUsage), 4));
                }
            }

            return stepUsage;
        }

        /// <summary>
        /// Runs before every Add and Update. It recomputes ConversionFactor, derives the effective
        /// date on add, and pushes the date to child nodes on update. For recurring nodes it then
        /// moves both dates into the setup's year.
        /// </summary>
        private Result ValidateBeforeSave(bool p_isUpdate)
        {
            Result l_Result = Result.Success;

            l_Result += this.ValidateConversionFactor();

            if (l_Result.IsSuccess)
            {
                if (!p_isUpdate)
                {
                    this.EffectiveDate = this.NodeEffectiveDate();
                }
                else
                {
                    l_Result += this.SetChildDefaultNode();
                }
                if (l_Result.IsSuccess && this.IsRecurring)
                {
                    l_Result += this.ValidateRecurringDates();
                }
            }

            return l_Result;
        }

        private Result ValidateConversionFactor()
        {
            Result l_Result = Result.Success;

            // The factor is reset to 1 on every save, so a blank UOM or cubic feet ends with 1 and
            // any earlier value is discarded; a null UOM throws, which Add and Update turn into a
            // rolled-back error result.
            this.ConversionFactor = 1;

            // The cubic feet check ignores case, but the area lookup below matches UOM against the
            // dictionary keys exactly.
            if (this.UOM.Trim().Length > 0 && !this.UOM.ToLower().Equals("cubic feet"))
            {
                IDictionary l_Dictionary = ServerApplication.UnitsOfMeasureConfig.GetUnits("area");

                bool l_isAreaUnitType = NullDefault.BoolDefault;

                if (l_Dictionary.Count > 0)
                {
                    foreach (DictionaryEntry entry in l_Dictionary)
                    {
                        if (entry.Key.Equals(this.UOM))
                        {
                            l_isAreaUnitType = true;
                            break;
                        }
                    }
                }

                if (l_isAreaUnitType)
                {
                    // The factor is one square foot or one cubic foot expressed in UOM, so usage
                    // in the standard unit multiplied by it gives usage in UOM.
                    this.ConversionFactor = UnitOfMeasure.Convert(1, this._standardArea, ServerApplication.UnitsOfMeasureConfig.GetAreaUnit(this.UOM.ToLower()));
                }
                else
                {
                    this.ConversionFactor = UnitOfMeasure.Convert(1, this._standardVolume, ServerApplication.UnitsOfMeasureConfig.GetVolumeUnit(this.UOM.ToLower()));
                }
            }

            return l_Result;
        }

        /// <summary>
        /// This method will call the parent EffectiveDate. If the node is a sibling
        /// then is will return the EffectiveDate of the previous sibling
        /// If the same exact node is effective on the same exact day. it will add 1
        /// </summary>
        /// <returns>EffectiveDate</returns>
        private DateTime NodeEffectiveDate()
        {
            // Starts from the node's own date and raises it to the parent node's date, or to the
            // setup's date when the branch key is 1 or less. A same-named sibling whose latest
            // date is after today pushes the date to the day after it. With no such sibling, a
            // date that is unset or not today becomes the parent's date. If a sibling exists but
            // its latest date is not after today, the raised date is kept.
            DateTime l_effectiveDate = this.EffectiveDate;
            DateTime l_effBranch = this.Branch.EffectiveDate;
            if (this.Branch.RateTableDetailKey <= 1)
            {
                l_effBranch = this.RateTableSetup.EffectiveDate;
            }

            if (l_effectiveDate.Date.CompareTo(l_effBranch.Date) < 0)
            {
                l_effectiveDate = l_effBranch;
            }

            IRateTableDetailCollection l_rateTableDetailCol = ServerApplication.NewComponent<IRateTableDetailCollection>();
            // The loaded nodes are the children of this node's parent, so this node itself can be
            // among them when it already exists.
            l_rateTableDetailCol.LoadParentRateTableDetails(this.RateTableSetup.RateTableSetupKey, this.Branch.RateTableDetailKey).Assert();

            //Retrieving Latest effective date among the children.
            IRateTableDetail l_latestDetail = (from t in l_rateTableDetailCol.Cast<IRateTableDetail>()
                                            where t.NodeName == this.NodeName
                                            orderby t.EffectiveDate descending
                                            select t).FirstOrDefault();
            if (l_latestDetail != null)
            {
                if (l_latestDetail.EffectiveDate.Date.CompareTo(ServerApplication.GetDateToday().Date) > 0)
                {
                    l_effectiveDate = l_latestDetail.EffectiveDate.AddDays(1);
                }
            }
            else if (l_effectiveDate == NullDefault.DateTimeDefault || l_effectiveDate.CompareTo(DateTime.Today.Date) != 0)
            {
                l_effectiveDate = l_effBranch;
            }

            return l_effectiveDate;
        }

        /// <summary>
        /// Validate RatePerUnit property which checks the following:
        /// Running into a Divide-by-zero error
        /// Null value
        /// </summary>
        /// <returns></returns>
        private Result ValidateRatePerUnit()
        {
            Result l_Result = Result.Success;

            if (this.RatePerUnit < 1)
            {
                this.RatePerUnit = 1;
            }
            return l_Result;
        }

        /// <summary>
        /// Moves both recurring dates into the setup's year, keeping month and day. If the start
        /// then falls after the end, the start moves back one more year so the range spans the year
        /// boundary. For example, a start in November and an end in February become November of the
        /// prior year through February of the setup year.
        /// </summary>
        private Result ValidateRecurringDates()
        {
            Result l_Result = Result.Success;

            int l_setupYear;
            DateTime l_dateStamp;

            l_setupYear = RateTableSetup.EffectiveDate.Year;

            l_dateStamp = this.EffectiveDate.Date.AddYears(l_setupYear - this.EffectiveDate.Year);
            this.EffectiveDate = l_dateStamp;

            l_dateStamp = this.EffectiveToDate.Date.AddYears(l_setupYear - this.EffectiveToDate.Year);
            this.EffectiveToDate = l_dateStamp;
            int l_priorYear;
            DateTime l_priorYearDate;
            // When the start date comes after the end date set the start date one year prior
            if (this.EffectiveDate.Year== this.EffectiveToDate.Year && !(this.EffectiveDate.CompareTo(this.EffectiveToDate) <= 0 &&
                //two part recurring
                (this.EffectiveDate.Month != this.EffectiveToDate.Month || this.EffectiveDate.Day <= this.EffectiveToDate.Day ))) 
                
            {
                l_priorYear = l_setupYear - 1;
                l_priorYearDate = this.EffectiveDate.AddYears(l_priorYear - this.EffectiveDate.Year);
                this.EffectiveDate = l_priorYearDate;
            }
            return l_Result;
        }

        /// <summary>
        /// When this node has children, loads them and aligns their effective dates to this node's.
        /// The default node follows whenever its date differs, and other children follow only when
        /// they start before this node. Each changed child is saved through Update, which repeats
        /// this for its own children, so the change moves down the whole subtree.
        /// </summary>
        private Result SetChildDefaultNode()
        {
            Result l_Result = Result.Success;

            bool l_hasChild = false;

            l_Result += this.CheckForChildren(this.RateTableSetup.RateTableSetupKey, this.RateTableDetailKey, out l_hasChild);

            if (l_hasChild)
            {
                IRateTableDetailCollection l_RateTableDetailCol = ServerApplication.NewComponent(_RATETABLEDETAILSMoniker, this.UserInfo) as IRateTableDetailCollection;
                
                DateTime l_effectiveDate = this.EffectiveDate;
                if (l_RateTableDetailCol != null)
                {
                    // Setting Branch makes the collection load the nodes whose parent is this
                    // node.
                    l_RateTableDetailCol.Branch = this.RateTableDetailKey;
                    l_Result += l_RateTableDetailCol.Load();

                    foreach (IRateTableDetail l_RateTableDetail in l_RateTableDetailCol)
                    {
                        if ((l_effectiveDate.CompareTo(l_RateTableDetail.EffectiveDate) != 0
                            && l_RateTableDetail.NodeName.ToUpper().Equals(RateTableDetail._defaultNodeName.ToUpper()))
                        || (l_effectiveDate.CompareTo(l_RateTableDetail.EffectiveDate) > 0
                            && !l_RateTableDetail.NodeName.ToUpper().Equals(RateTableDetail._defaultNodeName.ToUpper())))
                        {
                            l_RateTableDetail.EffectiveDate = l_effectiveDate;
                            l_Result += l_RateTableDetail.Update();
                        }

                    }
                }
                else
                {
                    l_Result += new Result(this, 6755998, ResultSeverity.Error, "NULL RateTableDetailCollection in SetChildDefaultNode()");
                }
            }

            return l_Result;
        }

        /// <summary>
        /// Runs validation and the base insert inside the AddSavePoint savepoint. Success commits,
        /// and a failed insert or an exception rolls back.
        /// </summary>
        public override Result Add()
        {
            Result l_oResult = Result.Success;

            l_oResult = base.BeginTransaction(AddSavePoint);
            if (l_oResult.IsSuccess)
            {
                try
                {
                    l_oResult += this.ValidateBeforeSave(false);
                    if (l_oResult.IsSuccess)
                    {
                        this.AddedDateTime = NullDefault.DateTimeDefault;
                        l_oResult = base.AddInternal();
                        if (l_oResult.IsSuccess)
                        {
                            l_oResult = base.CommitTransaction(AddSavePoint);
                        }
                        else
                        {
                            l_oResult = l_oResult.Add(base.RollBackTransaction(AddSavePoint));
                        }
                    }
                }
                catch (Exception ex)
                {
                    l_oResult = l_oResult.Add(base.RollBackTransaction(AddSavePoint));
                    l_oResult = l_oResult.Add(new Result(2031, ResultSeverity.Error, ex));
                }
            }
            return l_oResult;
        }

        /// <summary>
        /// Validation can save child nodes through SetChildDefaultNode before the base update,
        /// inside this savepoint. A validation failure, a failed update or an exception rolls the
        /// savepoint back.
        /// </summary>
        public override Result Update()
        {
            Result l_oResult = Result.Success;

            l_oResult = base.BeginTransaction(UpdateSavePoint);
            if (l_oResult.IsSuccess)
            {
                try
                {
                    l_oResult += this.ValidateBeforeSave(true);
                    if (l_oResult.IsSuccess)
                    {
                        l_oResult = base.UpdateInternal();
                        if (l_oResult.IsSuccess)
                        {
                            l_oResult = base.CommitTransaction(UpdateSavePoint);
                        }
                        else
                        {
                            l_oResult = l_oResult.Add(base.RollBackTransaction(UpdateSavePoint));
                        }
                    }
                    else
                    {
                        l_oResult = l_oResult.Add(base.RollBackTransaction(UpdateSavePoint));
                    }
                }
                catch (Exception ex)
                {
                    l_oResult = l_oResult.Add(base.RollBackTransaction(UpdateSavePoint));
                    l_oResult = l_oResult.Add(new Result(2032, ResultSeverity.Error, ex));
                }
            }
            return l_oResult;
        }

        /// <summary>
        /// Deletes inside its own savepoint with no validation step; a failed delete or an
        /// exception rolls back and returns the combined result.
        /// </summary>
        public override Result Delete()
        {
            Result l_oResult = Result.Success;

            l_oResult = base.BeginTransaction(DeleteSavePoint);
            if (l_oResult.IsSuccess)
            {
                try
                {
                    l_oResult = base.DeleteInternal();
                    if (l_oResult.IsSuccess)
                    {
                        l_oResult = base.CommitTransaction(DeleteSavePoint);
                    }
                    else
                    {
                        l_oResult = l_oResult.Add(base.RollBackTransaction(DeleteSavePoint));
                    }
                }
                catch (Exception ex)
                {
                    l_oResult = l_oResult.Add(base.RollBackTransaction(DeleteSavePoint));
                    l_oResult = l_oResult.Add(new Result(2033, ResultSeverity.Error, ex));
                }
            }
            return l_oResult;
        }

        #endregion Methods
    }
}
