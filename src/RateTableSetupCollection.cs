using System;
using System.Data;
using System.Data.Common;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Linq;
using Welririx.Core;
using Welririx.Core.Attributes;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.Logging;

namespace Welririx.Resources.RateTable
{
	/// <summary>
	/// RateTableSetupCollection subclasses RateTableSetupCollectionBase providing additional functionality.  This is the 
	/// default concrete type of the collection class.
	/// </summary>
	[Serializable()]
	public class RateTableSetupCollection : RateTableSetupCollectionBase, IRateTableSetupCollection
	{
        private const string sProductFamily = "Resources.RateTable";

		/// <summary>
		/// Constructor
		/// </summary>
		public RateTableSetupCollection()
		{
		}
		/// <summary>
		/// Serializable Constructor
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		public RateTableSetupCollection(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		/// <summary>
		/// Check whether there is an existing rate table with the same rate table key, rate code and effective date
		/// </summary>
		/// <remarks>For Edit mode, there should only be one occurence of the search result, while for Add New, there should 
		/// be no search result in the database</remarks>
		/// <param name="p_iRateTableSetupKey">The rate table key</param>
		/// <param name="p_sRateCode">The rate code</param>
		/// <param name="p_dEffectiveDate">The effective date</param>
		/// <param name="p_bAlreadyExists">The flag for whether there is an existing rate table in the database</param>
		/// <returns>Result</returns>
		public Result CheckRateCodeAndEffectiveDate(int p_iRateTableSetupKey, string p_sRateCode, DateTime p_dEffectiveDate, out bool p_bAlreadyExists)
		{
			Result _result = Result.Success;

            bool bExist = false;
            // The out flag is set before any work so it always holds a value on return.
            p_bAlreadyExists = false;

			DBOperativeCollection _idOperatives = new DBOperativeCollection();
			// Excluding the row's own key stops a record being edited from matching itself; for a
			// new record the key matches no stored row.
			_idOperatives.Add(new IDOperativeByCommonID(RateTableSetupCollection.sProductFamily, "RateTableSetup.RateTableSetupKey", ComparisonOperator.NotEqual, p_iRateTableSetupKey));
			// This filters on the rate code text through the parent rate code, unlike the
			// validation method below, which filters on the key.
			_idOperatives.Add(new IDOperativeByCommonID(RateTableSetupCollection.sProductFamily, "RateTableSetup.RateCode.RateCode", ComparisonOperator.Equal, p_sRateCode));
			// Reinitialize the collection and load it with the required data
			this.Clear();
			// If the load fails, the loop is skipped and the flag stays false, so callers must
			// check the result before trusting the flag.
			_result += this.Load(_idOperatives);
			if (_result.IsSuccess)
			{
				// The year is not compared, so 1 March 2020 matches a stored 1 March 2023; only
				// day and month decide a match.
				foreach (IRateTableSetup _rateTableSetup in this)
				{
					// Both day and month must be the same for an effective date to match
					if (p_dEffectiveDate.Day.Equals(_rateTableSetup.EffectiveDate.Day) && p_dEffectiveDate.Month.Equals(_rateTableSetup.EffectiveDate.Month))
					{
						bExist = true;
						break;
					}
				}
			}
            p_bAlreadyExists = bExist;

			return _result;
		}

        /// <summary>
        /// Loads the collection with the rate table setups by the key, then try to check for an existing rate code using the supplied data
        /// </summary>
        /// <remarks>All existing rate tables in the database must be loaded before user can validate it's effective date</remarks>
        /// <param name="p_rateTableSetupKey">Rate Table Setup key</param>
        /// <param name="p_rateCodeKey">Rate Code Key</param>
        /// <param name="p_effectiveDate">Effective Date</param>
        /// <param name="p_alreadyExists">whether an existing rate code of the same rate code and same effective date Exists in the database</param>
        /// <returns>The result of the successful loading of the collection</returns>
        public Result ValidateRateTableSetupEffectiveDate(int p_rateTableSetupKey, int p_rateCodeKey, DateTime p_effectiveDate, out bool p_alreadyExists)
        {
            Result _result = Result.Success;
            bool _bFound = false;

            DBOperativeCollection _idOperatives = new DBOperativeCollection();
            DBOperativeCollection _dbOperatives = new DBOperativeCollection();
            _idOperatives.Add(new IDOperativeByCommonID(RateTableSetupCollection.sProductFamily, "RateTableSetup"));
            // As above, the edited row's own key is excluded so it never counts as a duplicate of
            // itself.
            _dbOperatives.Add(new IDOperativeByCommonID(RateTableSetupCollection.sProductFamily, "RateTableSetup.RateTableSetupKey", ComparisonOperator.NotEqual, p_rateTableSetupKey));
            _dbOperatives.Add(new IDOperativeByCommonID(RateTableSetupCollection.sProductFamily, "RateTableSetup.RateCode", ComparisonOperator.Equal, p_rateCodeKey));

            // Reinitialize the collection and load it with all rate tables required for validation by searching for the rate code key
            this.Clear();
            _result += this.Load(_idOperatives, _dbOperatives);
            if (_result.IsSuccess)
            {
                // Now check for the effective date
                foreach (IRateTableSetup _rateTableSetup in this)
                {
                    // CompareTo needs the full value, time of day included, to be equal; 1 March
                    // 00:00 and 1 March 09:30 do not match.
                    if (p_effectiveDate.CompareTo(_rateTableSetup.EffectiveDate) == 0)
                    {
                        _bFound = true;
                        break;
                    }
                }
            }

            p_alreadyExists = _bFound;
            return _result;
        }

        /// <summary>
        /// Check whether there is an existing effective date before currently stored ones
        /// </summary>
        /// <param name="minEffective">Date to check collection against</param>
        /// <returns>True or False for whether there is an existing effective date before currently stored ones</returns>
        public bool StartsAfterFirstEffective(DateTime minEffective)
        {
            // True when any stored setup starts after the given date; an empty collection gives
            // false.
            return this.Cast<IRateTableSetup>().Any(x => minEffective < x.EffectiveDate);
        }
	}
}
