/*
 * Holds a set of CalculationDetail items and fills it with every detail tied to one rate table
 * detail key, using the inherited Load. It also holds a calculation table reference that callers
 * can get and set.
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
    using Welririx.Core.Exceptions;
	using Welririx.Core.Data.Paging;

    using Welririx.Extensibility;

	[Serializable]
	public class CalculationDetailCollection : CalculationDetailCollectionBase, ICalculationDetailCollection
	{
		ICalculationTable _calculationTableToAdd;

		const string _productFamily = "Resources.RateTable";
		public ICalculationTable CalculationTableToAdd
		{
			get { return _calculationTableToAdd; }
			set { _calculationTableToAdd = value; }
		}

		public CalculationDetailCollection()
			: base()
		{
		}

		public CalculationDetailCollection(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}

        #region DBOperative Implementations

        #region CalculationDetail

        /// <summary>
        /// Builds a single equality filter on the rate table detail key and hands it to Load. The
        /// outcome of Load is added onto Success and returned.
        /// </summary>
        public Result LoadRateTableDetailCalculationDetails(int p_rateTableDetailKey)
		{
			Result l_result = Result.Success;
			DBOperativeCollection l_where = new DBOperativeCollection();
			l_where.Add(new IDOperativeByCommonID(_productFamily, "CalculationDetail.RateTableDetail.RateTableDetailKey", ComparisonOperator.Equal, p_rateTableDetailKey));
			l_result += Load(l_where);
			return l_result;
		}

	#endregion

	#endregion
	
    }
}
