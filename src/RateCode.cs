using System;
using System.Data;
using System.Runtime.Serialization;
using Welririx.Core;
using Welririx.Core.AttributeClasses;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.Core.Attributes;

namespace Welririx.Resources.RateTable
{
    /// <summary>
    /// <para>Internal class that does the work of managing RateCode data.</para>
    /// </summary>
    /// <remarks>
    /// <para>Before you use this class you need to know how the class works and what it does. 
    /// If you don't do so, you may have unexpected errors or you might crash your application.</para>
    /// <para>This RateCode class is derived from RateCodeBase and provides additional properties and methods 
    /// to manage a RateCode component. Most of the attributes related to columns of the table "RATECODE" 
    /// are inherited from RateCodeBase.</para>
    /// <para>The UnderlyingDataStore is set to the RateCodeBase class.</para>
    /// <para>The RateCode has the following properties that are inherited from RateCodeBase: 
    /// RateCodeKey (primary key), CodeType, RateCode, Description, AddDttm, ModDttm, 
    /// AddBy, ModBy, RateCodeCategory (parent linkage), RateTables (child linkage).</para>
    /// <para>The class RateCode has the individual load function:LoadRateCode.</para>
    /// <para>The class RateCode has the additional functions:CheckForChildren,SearchByRateCode,SearchByDescription.</para>
    ///  <para> You can access the child collections from another component (parentComponent) like this: </para>
    /// <para> RateTableCollection childCollection = 
    /// (RateTableCollection)parentComponent.GetChildByCollectionName("RateTableCollection");</para>
    /// </remarks>
    [Serializable()]
    public class RateCode : RateCodeBase, IRateCode
    {
        // SavePoints used in transaction when operating on RateCode component.
        // These should be redefined as unique strings in the inheriting classes.
        private const string AddSavePoint = "A_1155_9324";
        private const string UpdateSavePoint = "U_1155_9324";
        private const string DeleteSavePoint = "D_1155_9324";
        /// <summary>
        /// Prefix for every common ID in these queries; it matches the ProductFamily of the
        /// RATECODE schema.
        /// </summary>
        private const string _productFamily = "Resources.RateTable";

        /// <summary>
        /// Parameterless constructor for the class that calls the base class.
        /// </summary>
        public RateCode()
            : base()
        {
        }

        /// <summary>
        /// Constructor that supports serialization and deserialization.
        /// This constructor is required for serialization and deserialization.
        /// </summary>
        /// <param name="info">The SerializationInfo object.</param>
        /// <param name="context">The StreamingContext object.</param>
        public RateCode(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// <para>Load the component data using the rate code.</para>
        /// </summary>
        /// <param name="p_rateCode">RateCode</param>
        /// <returns>Result indicating success or failure of the function.  If failure, returned Result contains error details.</returns>
        public Result LoadRateCode(string p_rateCode)
        {
            Result result = Result.Success;
            DBOperativeCollection key = new DBOperativeCollection();

            if (result.IsSuccess)
            {
                // RateCode is the unique column in the schema, so this key matches at most one
                // row.
                key.Add(new IDOperativeByCommonID(_productFamily, "RateCode.RateCode", ComparisonOperator.Equals, p_rateCode));
                result += Load(key);
            }

            return result;
        }

        /// <summary>
        /// Checks if any RateCodes of the given code type exist
        /// </summary>
        /// <param name="p_codeType">The code type to look for</param>
        /// <param name="p_hasChildren">True if at least one RateCode of this type exists, false otherwise</param>
        /// <returns>Result</returns>
        public Result CheckForChildren(RateCodeType p_codeType, out bool p_hasChildren)
        {
            Result result = Result.Success;
            int count = NullDefault.IntDefault;
            bool hasChildren = false;

            DBOperativeCollection key = new DBOperativeCollection();
            DBOperativeCollection search = new DBOperativeCollection();

            // Counts rows by RateCodeKey where CodeType equals p_codeType.
            key.Add(new IDOperativeByCommonID(_productFamily, "RateCode.RateCodeKey"));
            search.Add(new IDOperativeByCommonID(_productFamily, "RateCode.CodeType", ComparisonOperator.Equals, p_codeType));

            SchemaLoader loader = new SchemaLoader(UserInfo.GetProvider());
            CDBSchema schema = new CDBSchema();
            DataSource datasource = new DataSource();

            // Builds a separate data source from the schema. Each step runs only if the previous
            // one succeeded.
            result += loader.GenerateSchemaByCommonID(_productFamily, "RateCode", ref schema);
            if (result.IsSuccess)
                result += datasource.Init(schema, UserInfo.GetProvider());
            
            if (result.IsSuccess)
            {
                result += datasource.SelectCount(key, search, out count);
            }

            // On any failure p_hasChildren stays false, so callers must check the result before
            // trusting the flag.
            if (result.IsSuccess && count > 0)
                hasChildren = true;

            // Assigned on every path, including failures.
            p_hasChildren = hasChildren;
            return result;
        }

        /// <summary>
        /// Search By RateCode 
        /// </summary>
        public Result SearchByRateCode(string p_keyword, out DataSet p_ds)
        {
            Result result = Result.Success;
            DataSet ds = new DataSet();
            try
            {
                DBOperativeCollection select = new DBOperativeCollection();
                select.Add(new IDOperativeByCommonID(_productFamily, "RateCode.RateCodeKey"));
                select.Add(new IDOperativeByCommonID(_productFamily, "RateCode.RateCodeCategory"));
                select.Add(new IDOperativeByCommonID(_productFamily, "RateCode.CodeType"));

                DBOperativeCollection search = new DBOperativeCollection();

                // A keyword containing % is matched with LIKE. Otherwise the match is exact,
                // ignoring case, so an underscore alone is not a wildcard. A null keyword throws
                // here and comes back as error 6755997 with an empty DataSet.
                if (p_keyword.Contains("%"))
                {
                    search.Add(new IDOperativeByCommonID(_productFamily, "RateCode.RateCode", ComparisonOperator.Like, p_keyword));
                }
                else
                {
                    search.Add(new IDOperativeByCommonID(_productFamily, "RateCode.RateCode", ComparisonOperator.EqualsCaseInsensitive, p_keyword));
                }
                // Replaces the initial success rather than adding to it.
                result = DataSrc.Select(select, search, null, out ds);
            }
            catch (Exception e)
            {
                result += new Result(6755997, ResultSeverity.ErrorDisplay, e.Message, e);
            }
            // Always set; the DataSet is empty when the select threw.
            p_ds = ds;
            return result;
        }

        /// <summary>
        /// Search by Description 
        /// </summary>
        public Result SearchByDescription(string p_keyword, out DataSet p_ds)
        {
            Result result = Result.Success;
            DataSet ds = new DataSet();
            try
            {
                DBOperativeCollection select = new DBOperativeCollection();
                select.Add(new IDOperativeByCommonID(_productFamily, "RateCode.RateCodeKey"));
                select.Add(new IDOperativeByCommonID(_productFamily, "RateCode.RateCodeCategory"));
                select.Add(new IDOperativeByCommonID(_productFamily, "RateCode.CodeType"));

                DBOperativeCollection search = new DBOperativeCollection();

                // Same matching rules as SearchByRateCode, applied to Description; a null keyword
                // likewise ends as error 6755997.
                if (p_keyword.Contains("%"))
                {
                    search.Add(new IDOperativeByCommonID(_productFamily, "RateCode.Description", ComparisonOperator.Like, p_keyword));
                }
                else
                {
                    search.Add(new IDOperativeByCommonID(_productFamily, "RateCode.Description", ComparisonOperator.EqualsCaseInsensitive, p_keyword));
                }
                result = DataSrc.Select(select, search, null, out ds);
            }
            catch (Exception e)
            {
                result += new Result(6755997, ResultSeverity.ErrorDisplay, e.Message, e);
            }
            p_ds = ds;
            return result;
        }

        /// <summary>
        /// <para>Add the data in this component to the underlying data source.</para> 
        /// </summary>
        /// <returns>Result</returns>
        public override Result Add()
        {
            Result result = Result.Success;
            // The begin result replaces Success. If the savepoint cannot be started, nothing is
            // written and that error is returned.
            result = BeginTransaction(AddSavePoint);
            if (result.IsSuccess)
            {
                try
                {
                    
                    // A failed AddInternal is rolled back, and the rollback result is joined to
                    // the failure.
                    result = base.AddInternal();
                    if (result.IsSuccess)
                        result = CommitTransaction(AddSavePoint);
                    else
                        result = result.Add(RollBackTransaction(AddSavePoint));
                }
                catch (Exception e)
                {
                    // After an exception the rollback runs first, then error 2031 carrying the
                    // exception is appended.
                    result = result.Add(RollBackTransaction(AddSavePoint));
                    result = result.Add(new Result(2031, Welririx.Core.ResultSeverity.ErrorDisplay, e));
                }
            }
            return result;
        }
        /// <summary>
        /// <para>Update the data in this component in the underlying data source.</para> 
        /// </summary>
        /// <returns>Result</returns>
        public override Result Update()
        {
            Result result = Result.Success;
            // If the savepoint cannot be started, nothing is written and that error is returned.
            result = BeginTransaction(UpdateSavePoint);
            if (result.IsSuccess)
            {
                try
                {
                    
                    result = base.UpdateInternal();
                    if (result.IsSuccess)
                        result = CommitTransaction(UpdateSavePoint);
                    else
                        result = result.Add(RollBackTransaction(UpdateSavePoint));
                }

                catch (Exception e)
                {
                    // After an exception the rollback runs first, then error 2032 carrying the
                    // exception is appended.
                    result = result.Add(RollBackTransaction(UpdateSavePoint));
                    result = result.Add(new Result(2032, Welririx.Core.ResultSeverity.ErrorDisplay, e));
                }
            }
            return result;
        }
        /// <summary>
        /// <para>Delete the data in this component from the underlying data source.</para> 
        /// </summary>
        /// <returns>Result</returns>
        public override Result Delete()
        {
            Result result = Result.Success;
            // If the savepoint cannot be started, nothing is written and that error is returned.
            result = BeginTransaction(DeleteSavePoint);
            if (result.IsSuccess)
            {
                try
                {

                    result = base.DeleteInternal();
                    if (result.IsSuccess)
                        result = CommitTransaction(DeleteSavePoint);
                    else
                        result = result.Add(RollBackTransaction(DeleteSavePoint));
                }
                catch (Exception e)
                {
                    // After an exception the rollback runs first, then error 2033 carrying the
                    // exception is appended.
                    result = result.Add(RollBackTransaction(DeleteSavePoint));
                    result = result.Add(new Result(2033, Welririx.Core.ResultSeverity.ErrorDisplay, e));
                }
            }
            return result;
        }
    }
}
