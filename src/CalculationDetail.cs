/*
 * Saves one calculation detail record and reads its per-step rate values. Add, Update and Delete
 * each work the same way: they begin a transaction under their own savepoint, run the matching
 * internal operation, then commit on success or roll back on failure. The rollback's result is
 * merged into the result that is returned. CheckForCalculationDetailChildren counts the
 * CalculationDetail rows that share this record's RateTableDetail key. The three step accessors
 * map step numbers 1 to 10 onto the ten step charge, usage and prorated-unit properties.
 */
namespace Welririx.Resources.RateTable
{
	using System;
	using System.Data.Common;
	using System.Xml.Serialization;
	using Welririx.Core;
	using Welririx.Core.Business;
	using Welririx.Core.Data;
	using Welririx.Core.Util;
	using Welririx.Core.Logging;
	using Welririx.Core.Security;

	using Welririx.Extensibility;

	[Serializable]
    public class CalculationDetail: CalculationDetailBase, ICalculationDetail
    {
        /// <summary>
        /// Each operation has its own savepoint name, and the same name goes to begin, commit and
        /// rollback so that all three act on the same transaction scope.
        /// </summary>
        const string AddSavePoint = @"A_1155_9323";
        const string UpdateSavePoint = @"U_1155_9323";
        const string DeleteSavePoint = @"D_1155_9323";
		/// <summary>
		/// Passed with every common ID so that schema and column lookups resolve inside this
		/// module.
		/// </summary>
		const string _productFamily = "Resources.RateTable";

		public CalculationDetail ()
			: base ()
		{
		}

		public CalculationDetail (System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base (info, context)
		{
		}

		public override Welririx.Core.Result Add()
		{
			Result l_result = Result.Success;
			// If the transaction cannot begin, AddInternal is never called and the begin failure
			// is returned unchanged.
			l_result = BeginTransaction(AddSavePoint);			
			if (l_result.IsSuccess)
			{
				try
				{
					l_result = AddInternal();
					if (l_result.IsSuccess)
					{
						l_result = CommitTransaction(AddSavePoint);
					}
                    else
                    {
                        // Add merges the rollback outcome into the failed result instead of
                        // replacing it, so the caller sees the original failure and any rollback
                        // problem together.
                        l_result = l_result.Add(RollBackTransaction(AddSavePoint));
                    }
				}
				catch (Exception ex)
				{
					// On an exception the code rolls back first, then appends error 2031 wrapping
					// the exception to whatever result was last assigned.
					l_result = l_result.Add(RollBackTransaction(AddSavePoint));
					l_result = l_result.Add(new Result(2031L, ResultSeverity.Error, ex));
				}
			}

			return l_result;
		}

		public override Welririx.Core.Result Update()
		{
			Result l_result = Result.Success;
			// Works like Add but uses the update savepoint, and an exception is reported as error
			// 2032.
			l_result = BeginTransaction(UpdateSavePoint);			
			if (l_result.IsSuccess)
			{
				try
				{
					l_result = UpdateInternal();
					if (l_result.IsSuccess)
					{
						l_result = CommitTransaction(UpdateSavePoint);
					}
                    else
                    {
                        l_result = l_result.Add(RollBackTransaction(UpdateSavePoint));
                    }
				}
				catch (Exception ex)
				{
					l_result = l_result.Add(RollBackTransaction(UpdateSavePoint));
					l_result = l_result.Add(new Result(2032L, ResultSeverity.Error, ex));
				}
			}

			return l_result;
		}

		public override Welririx.Core.Result Delete()
		{
			Result l_result = Result.Success;
			// Works like Add but uses the delete savepoint, and an exception is reported as error
			// 2033.
			l_result = BeginTransaction(DeleteSavePoint);			
			if (l_result.IsSuccess)
			{
				try
				{
					l_result = DeleteInternal();
					if (l_result.IsSuccess)
					{
						l_result = CommitTransaction(DeleteSavePoint);
					}
                    else
                    {
                        l_result = l_result.Add(RollBackTransaction(DeleteSavePoint));
                    }
				}
				catch (Exception ex)
				{
					l_result = l_result.Add(RollBackTransaction(DeleteSavePoint));
					l_result = l_result.Add(new Result(2033L, ResultSeverity.Error, ex));
				}
			}

			return l_result;
		}
        
        #region DBOperative implementations

        # region CalculationDetail

        /// <summary>
        /// Sets p_hasChildren to true only when the count succeeds and finds at least one matching
        /// row. The out value is false whenever any step fails, so check the returned Result before
        /// relying on it.
        /// </summary>
        public Result CheckForCalculationDetailChildren(out bool p_hasChildren)
        {
            Result l_result = Result.Success;
            int l_records = NullDefault.IntDefault;            
            bool l_hasChildren = false;
            DBOperativeCollection l_select = new DBOperativeCollection();
            DBOperativeCollection l_where = new DBOperativeCollection();
            l_select.Add(new IDOperativeByCommonID( _productFamily, "CalculationDetail.CalculationDetailKey"));
            // The filter uses the RateTableDetailKey of this record's RateTableDetail, so that
            // property must be set before the call.
            l_where.Add(new IDOperativeByCommonID(_productFamily, "CalculationDetail.RateTableDetail.RateTableDetailKey", ComparisonOperator.Equal, RateTableDetail.RateTableDetailKey));            
            CDBSchema l_schema = new CDBSchema();
            DataSource l_datasource = new DataSource();
            SchemaLoader l_loader = new SchemaLoader(UserInfo.GetProvider());
            // Loading the schema, initialising the data source and counting run in this order.
            // Each step runs only if every earlier step succeeded, and failures accumulate in
            // l_result through +=.
            l_result += l_loader.GenerateSchemaByCommonID(_productFamily, "CalculationDetail.RateTableDetail", ref l_schema);
            if (l_result.IsSuccess)
            {
                l_result += l_datasource.Init(l_schema, UserInfo.GetProvider());
            }
            if (l_result.IsSuccess)
            {
                l_result += l_datasource.SelectCount(l_select, l_where, ref l_records);                
            }
            // For example, two matching rows give l_records = 2 and the flag becomes true. Zero
            // rows, or a failure at any step, leave it false.
            if (l_result.IsSuccess && l_records > 0)
            {
                l_hasChildren = true;
            }            
            p_hasChildren = l_hasChildren;            
            return l_result;
        }

        #endregion

        #endregion

        #region Custom Methods       

        /// <summary>
        /// Gets the StepChargeAmount given the Step
        /// </summary>
        /// <param name="step">Step number</param>
        /// <returns>StepChargeAmount</returns>
        public decimal GetStepChargeAmount(int step)
        {
            // Each step number maps to one field; for example, step 3 returns ThirdStepCharge.
            // Step 0, 11 or a negative step returns 0 without throwing, so a caller cannot tell an
            // out-of-range step from a zero charge.
            switch (step)
            {
                case 1:
                    return this.FirstStepCharge;
                case 2:
                    return this.SecondStepCharge;
                case 3:
                    return this.ThirdStepCharge;
                case 4:
                    return this.FourthStepCharge;
                case 5:
                    return this.FifthStepCharge;
                case 6:
                    return this.SixthStepCharge;
                case 7:
                    return this.SeventhStepCharge;
                case 8:
                    return this.EighthStepCharge;
                case 9:
                    return this.NinthStepCharge;
                case 10:
                    return this.TenthStepCharge;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Gets the StepUsage given the Step number
        /// </summary>
        /// <param name="step">Step number</param>
        /// <returns>StepUsage</returns>
        public double GetStepUsage(int step)
        {
            // Uses the same step-to-field mapping as the charge lookup, and returns 0 for any step
            // outside 1 to 10.
            switch (step)
            {
                case 1:
                    return this.FirstStepUsage;
                case 2:
                    return this.SecondStepUsage;
                case 3:
                    return this.ThirdStepUsage;
                case 4:
                    return this.FourthStepUsage;
                case 5:
                    return this.FifthStepUsage;
                case 6:
                    return this.SixthStepUsage;
                case 7:
                    return this.SeventhStepUsage;
                case 8:
                    return this.EighthStepUsage;
                case 9:
                    return this.NinthStepUsage;
                case 10:
                    return this.TenthStepUsage;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Gets the prorated units given the Step Number
        /// </summary>
        /// <param name="step">Step Number</param>
        /// <returns>Prorated Step units</returns>
        public double GetProratedStepUnits(int step)
        {
            // Uses the same mapping over the prorated step unit fields, with 0 for any step
            // outside 1 to 10.
            switch (step)
            {
                case 1:
                    return this.ProratedFirstStepUnits;
                case 2:
                    return this.ProratedSecondStepUnits;
                case 3:
                    return this.ProratedThirdStepUnits;
                case 4:
                    return this.ProratedFourthStepUnits;
                case 5:
                    return this.ProratedFifthStepUnits;
                case 6:
                    return this.ProratedSixthStepUnits;
                case 7:
                    return this.ProratedSeventhStepUnits;
                case 8:
                    return this.ProratedEighthStepUnits;
                case 9:
                    return this.ProratedNinthStepUnits;
                case 10:
                    return this.ProratedTenthStepUnits;
                default:
                    return 0;
            }
        }

        #endregion
   }
    

}
