/*
 * Caches the rate table details of a single setup key as date-bound objects. Loading runs a query
 * that returns details whose effective span overlaps the requested range, works out each row's
 * effuntildate, and wraps every row with that date. Filtering narrows the cached entries to the
 * requested dates and orders them by SortOrder.
 */
namespace Welririx.Resources.RateTable
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using Core;
    using Core.AccessControl;
    using Core.Data;
    using Core.Extensions;

    public class RateTableDetailsCache : DateBoundObjectCache<IRateTableDetail>
    {
        public int RateTableSetupKey { get; private set; }

        readonly IRateTableSetup _rateTableSetup;

        /// <summary>
        /// Details loaded through this constructor get a null RateTableSetup, because
        /// _rateTableSetup is never set.
        /// </summary>
        public RateTableDetailsCache(int rateTableSetupKey)
        {
            RateTableSetupKey = rateTableSetupKey;
        }

        /// <summary>
        /// rateTableSetup must not be null, since the key is read from it.
        /// </summary>
        internal RateTableDetailsCache(IRateTableSetup rateTableSetup)
        {
            _rateTableSetup = rateTableSetup;
            // ReSharper disable once PossibleNullReferenceException
            RateTableSetupKey = rateTableSetup.RateTableSetupKey;
        }

        internal override IEnumerable<DateBoundCacheObjectWrapper<IRateTableDetail>> GetFilteredObjectsForDates(
            IAccessUser user,
            IEnumerable<DateBoundCacheObjectWrapper<IRateTableDetail>> cache,
            DateTime? minEffective,
            DateTime? maxEffective)
        {
            // Only calendar dates are compared. Example: EffectiveUntil Mar 31 23:00 against
            // minEffective Mar 31 08:00 is kept. A missing bound does not limit that side.
            var result = cache
                // return only entries with EffectiveUntil >= minEffective and EffectiveDate <= maxEffective
                // which identifies which objects of the cache are relevant
                .Where(detail => (!minEffective.HasValue || detail.EffectiveUntil.Date >= minEffective.Value.Date) && (!maxEffective.HasValue || detail.DateBoundObject.EffectiveDate.Date <= maxEffective.Value.Date))
                .OrderBy(detail => detail.DateBoundObject.SortOrder);

            return result;
        }

        internal override IEnumerable<DateBoundCacheObjectWrapper<IRateTableDetail>> LoadEffectiveObjectsForDates(
            IAccessUser user,
            DateTime? minEffective,
            DateTime? maxEffective,
            DateTime? minRequestedDate,
            DateTime? maxRequestedDate)
        {
            DBParameterCollection dbParameters = new DBParameterCollection();

            // Missing bounds become DateTime.MaxValue and Jan 1 1900, so the range is open on that
            // side.
            dbParameters.Add(new DBParameter("@maxDate", maxEffective ?? DateTime.MaxValue));
            dbParameters.Add(new DBParameter("@minDate", minEffective ?? new DateTime(1900, 1, 1)));
            dbParameters.Add(new DBParameter("@rateTableKey", RateTableSetupKey));

            IDataReader reader;
            // effuntildate is one day before the next later effective date of the same node name
            // under the same setup and branch. When there is no later row, when the node is named
            // 'OTHER', or when a later row is recurring, it is @maxDate instead. A detail is kept
            // when its effective date falls in the range or its span covers either bound. The
            // final join adds the rows branching from it, plus the detail itself when its
            // BranchKey is 1. Each joined row carries the matched detail's effuntildate, not its
            // own.
            Result result = DataServices.ExecSQL(user.GetProvider(), @"
SELECT effuntildate, details.*
FROM 
	(SELECT effrates.effuntildate,
		ratetbl.*
	FROM   (	SELECT (	SELECT ( CASE
										  WHEN Min(r2.effectivedate) IS NULL OR ( Max(r2.NodeName) = 'OTHER' ) OR ( Max(r2.RecurringFlag) = 'Y' ) THEN @maxDate
										  ELSE Min(r2.effectivedate) - 1
										END )
							FROM   resources_ratetable.RATETABLEDETAIL r2
							WHERE  r2.ratetablesetupkey = r1.ratetablesetupkey
								   AND r2.branchkey = r1.branchkey
								   AND ( r2.effectivedate > r1.effectivedate AND r2.NodeName = r1.NodeName ) 
						) effuntildate,
						  r1.effectivedate,
						  r1.ratetabledetailkey,
						  r1.NodeName,
						  r1.RecurringFlag,
						  r1.ratetablesetupkey,
						  r1.BranchKey
				 FROM   resources_ratetable.RATETABLEDETAIL r1
		  ) effrates
		 INNER JOIN resources_ratetable.RATETABLEDETAIL ratetbl
			ON ratetbl.ratetabledetailkey = effrates.ratetabledetailkey
	WHERE  ratetbl.ratetablesetupkey = @rateTableKey
		AND ( ( ratetbl.effectivedate BETWEEN @minDate AND @maxDate )
				 OR ( @minDate BETWEEN ratetbl.effectivedate AND effrates.effuntildate )
				 OR ( @maxDate BETWEEN ratetbl.effectivedate AND effrates.effuntildate ) 
			)
	) Main
	INNER JOIN resources_ratetable.RATETABLEDETAIL details 
		ON Main.RateTableDetailKey = details.BranchKey OR (Main.RateTableDetailKey = details.RateTableDetailKey AND Main.BranchKey = 1)
ORDER  BY details.SortOrder 
", dbParameters, out reader);
            // Runs before the reader is used, so a failed query is not mapped.
            result.Assert();

            // Disposes the reader once all rows are read.
            IEnumerable<DateBoundCacheObjectWrapper<IRateTableDetail>> rateTableDetails = MappingUtils.CreateCollectionFromReader<IRateTableDetail>(reader, user);

            // The wrappers sit in a fully built list, so setting RateTableSetup here changes the
            // objects that are returned.
            foreach (var item in rateTableDetails)
            {
                item.DateBoundObject.RateTableSetup = _rateTableSetup;
            }

            return rateTableDetails;
        }
    }
}
