using System;
using System.Runtime.Serialization;
using Welririx.Core;
using Welririx.Core.AttributeClasses;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.Core.Attributes;

namespace Welririx.Resources.RateTable
{
    /// <summary>
    /// <para>Internal class that does the work of managing a collection of RateCode data.</para>
    /// </summary> 
    ///<remarks>
    /// <para>Before you use this class you need to know how the class works and what it does. 
    /// If you don't do so, you may have unexpected errors or you might crash your application.</para>
    /// <para>An object of type RateCodeBase.RateCodeBaseData is held in the RateCodeCollection object. 
    /// A RateCodeBase.RateCodeBaseData instance is held in the RateCode object and returned by the 
    /// RateCode.UnderlyingDataStore method as well as the RateCode.DataStore method. This gives you 
    /// access to the underlying data store area in memory for the component (see the Components 
    /// topic for more details about data stores). </para>
    /// <para>This RateCodeCollection class is derived from RateCodeCollectionBase and provides additional properties 
    /// and methods to manage a collection of RateCode components.</para>
    /// <para>RateCodeCollection class collects the RateCode records for the table "RATECODE". 
    /// The RateCodeCollection contains the RateCodeBase.RateCodeBaseData class.</para>
    /// <para>The RateCodeCollection class inherits the following properties from the RateCodeCollectionBase: 
    /// RateCodeCategory,RateCodeKey.</para>
    /// <para> The collection class can be accessed from a higher level component (lets call this parentComponent). 
    /// You can access the child collections of parentComponent as follows: </para>
    /// <para>RateCodeCollection childCollection = (RateCodeCollection)parentComponent.GetChildByCollectionName("RateCodeCollection");</para>
    /// </remarks>
    [Serializable()]
    public class RateCodeCollection : RateCodeCollectionBase, IRateCodeCollection
    {
        /// <summary>
        /// This product family is passed to every search, select and order operative built in this
        /// class.
        /// </summary>
        private const string _productFamily = "Resources.RateTable";

        /// <summary> 
        /// <para>Initializes a new instance of the RateCodeCollection class. (initialize as a collection) </para> 
        /// </summary> 
        public RateCodeCollection()
            : base()
        {
        }

        /// <summary>
        /// <para>Constructor used to instantiate a RateCodeCollection object from serialized data.</para>
        /// </summary>
        /// <exception cref="Welririx.Core.Exceptions.ConstructionException">Raised when there is an error related to construction of a component or component collection.</exception>
        /// <param name="info">SerializationInfo</param>
        /// <param name="context">StreamingContext</param>
        public RateCodeCollection(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// <para>Load RateCodes that match the given RateCode but have a different RateCodeKey.</para>
        /// </summary>
        /// <param name="p_rateCodeKey">RateCodeKey to exclude</param>
        /// <param name="p_rateCode">RateCode</param>
        /// <returns>Result indicating success or failure of the function.  If failure, returned Result contains error details.</returns>
        public Result LoadRateCodes(Int32 p_rateCodeKey, String p_rateCode)
        {
            Result result = Result.Success;
            DBOperativeCollection search = new DBOperativeCollection();

            // Excludes the record with the given key, so only other records with a matching code
            // are returned.
            search.Add(new IDOperativeByCommonID(RateCodeCollection._productFamily, "RateCode.RateCodeKey", ComparisonOperator.NotEquals, p_rateCodeKey));
            // Uses a Like comparison with the value passed as is; this method adds no wildcards,
            // so the caller's string decides how broad the match is.
            search.Add(new IDOperativeByCommonID(RateCodeCollection._productFamily, "RateCode.RateCode", ComparisonOperator.Like, p_rateCode));
            // Clears the collection first so that, after loading, it holds only the records found
            // by this search.
            this.Clear();
            // Adding Load's result to Success lets any failure and its details reach the caller.
            result += this.Load(search);
            return result;
        }

        /// <summary>
        /// <para>Load RateCodes based on Code Type and Category Key</para>
        /// </summary>
        public Result LoadRateCodes(RateCodeType p_codeType, Int32 p_rateCodeCategoryKey)
        {
            Result result = Result.Success;
            DBOperativeCollection select = new DBOperativeCollection();
            DBOperativeCollection search = new DBOperativeCollection();
            DBOperativeCollection order = new DBOperativeCollection();

            select.Add(new IDOperativeByCommonID(RateCodeCollection._productFamily, "RateCode"));
            search.Add(new IDOperativeByCommonID(RateCodeCollection._productFamily, "RateCode.CodeType", ComparisonOperator.Equals, p_codeType));
            search.Add(new IDOperativeByCommonID(RateCodeCollection._productFamily, "RateCode.RateCodeCategory", ComparisonOperator.Equals, p_rateCodeCategoryKey));
            order.Add(new IDOperativeByCommonID(RateCodeCollection._productFamily, "RateCode.RateCode", OrderByDirection.Ascending));
            // Index 0 is the single RateCode sort added above, so inserting another order entry
            // before it would move this flag. Case-insensitive ordering keeps codes that differ
            // only in case next to each other.
            order[0].IsCaseInsensitive = true;
            this.Clear();
            // Unlike the other overload, this passes select and order lists to Load along with the
            // search.
            result += this.Load(select, search, order);
            return result;
        }
    }
}
