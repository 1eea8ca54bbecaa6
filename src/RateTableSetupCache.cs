/*
 * Caches the rate table setups of one rate code, loading them by SQL for a date window and letting
 * the base class filter them per request. It also owns a RateTableDetailsCache for the same key,
 * which GetEffectiveSetupDetails passes its requests to. Each loaded setup is given the rate code
 * object from the constructor.
 */
using Welririx.Core;
using Welririx.Core.AccessControl;
using Welririx.Core.Business;
using Welririx.Core.Business.Queries;
using Welririx.Core.Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Welririx.Resources.RateTable
{
    public class RateTableSetupCache : DateBoundObjectCache<IRateTableSetup>
    {
        private const string SelectRateTableRangeSql =
            "\r\nSELECT ratetbl.*, effrates.effuntildate\r\n" +
            "FROM   (SELECT (SELECT ( CASE\r\n" +
            "                           WHEN MIN(r2.effdate) IS NULL THEN @maxDate\r\n" +
            "                           ELSE MIN(r2.effdate) - 1\r\n" +
            "                         END )\r\n" +
            "                FROM   resources_ratetable.ratetbl r2\r\n" +
            "                WHERE  r2.ratecodekey = r1.ratecodekey\r\n" +
            "                       AND r2.effdate > r1.effdate) effuntildate,\r\n" +
            "               r1.ratetblkey\r\n" +
            "        FROM   resources_ratetable.ratetbl r1\r\n" +
            ") effrates\r\n" +
            "INNER JOIN resources_ratetable.ratetbl ratetbl\r\n" +
            " ON ratetbl.ratetblkey = effrates.ratetblkey\r\n" +
            "WHERE  ( ( ratetbl.effdate BETWEEN @minDate AND @maxDate )\r\n" +
            "          OR ( @minDate BETWEEN ratetbl.effdate AND effrates.effuntildate )\r\n" +
            "          OR ( @maxDate BETWEEN ratetbl.effdate AND effrates.effuntildate ) ) \r\n" +
            "       AND ratetbl.ratecodekey = @rateCode\r\n" +
            "ORDER BY ratetbl.effdate DESC\r\n";

        private readonly IRateCode _rateCode;

        public RateTableDetailsCache RateTableDetailsCache { get; private set; }

        public RateTableSetupCache(IRateCode rateCode)
        {
            _rateCode = rateCode;

            RateCodeKey = rateCode.RateCodeKey;

            RateTableDetailsCache = new RateTableDetailsCache(RateCodeKey);
        }

        public int RateCodeKey { get; private set; }

        public IEnumerable<IRateTableDetail> GetEffectiveSetupDetails(IAccessUser user, DateTime? minEffective, DateTime? maxEffective)
        {
            return RateTableDetailsCache.GetEffectiveObjects(user, minEffective, maxEffective);
        }

        internal override IEnumerable<DateBoundCacheObjectWrapper<IRateTableSetup>> GetFilteredObjectsForDates(IAccessUser user, IEnumerable<DateBoundCacheObjectWrapper<IRateTableSetup>> cache, DateTime? minEffective, DateTime? maxEffective)
        {
            // Keeps setups whose range overlaps the window, comparing dates without time; a null
            // bound does not restrict that side.
            return cache.Where(x => (!minEffective.HasValue || x.EffectiveUntil.Date >= minEffective.Value.Date) && (!maxEffective.HasValue || x.DateBoundObject.EffectiveDate.Date <= maxEffective.Value.Date));
        }

        internal override IEnumerable<DateBoundCacheObjectWrapper<IRateTableSetup>> LoadEffectiveObjectsForDates(IAccessUser user, DateTime? minEffective, DateTime? maxEffective, DateTime? minRequestedDate, DateTime? maxRequestedDate)
        {
            IEnumerable<DateBoundCacheObjectWrapper<IRateTableSetup>> rts = null;
            IDataReader reader;
            // Null bounds are replaced with DateTime.MaxValue and 1900-01-01, so the query always
            // receives a complete range.
            var parameters = new DBParameterCollection
            {
                new DBParameter("@maxDate", maxEffective ?? DateTime.MaxValue),
                new DBParameter("@minDate", minEffective ?? new DateTime(1900, 01, 01)),
                new DBParameter("@rateCode", RateCodeKey)
            };

            var result = DataServices.ExecSQL(((IReadOnlyComponent)user).GetProvider(), SelectRateTableRangeSql, parameters, out reader);
            if (result.IsSuccess)
            {
                rts = MappingUtils.CreateCollectionFromReader<IRateTableSetup>(reader, user);
            }

            // A failed query or an empty result raises the same error through Assert.
            if (rts == null || !rts.Any())
            {
                result += new Result(this, 2073998L, ResultSeverity.Error, "No RateTable(s) found for RateCodeKey=" + RateCodeKey);
            }
            result.Assert();

            // When even the earliest setup starts after the requested start date, nothing covers
            // the start of the request, so this is also an error. Example: setups from Mar 1 and a
            // request from Feb 15.
            if (minRequestedDate.HasValue && rts.All(x => minRequestedDate < x.DateBoundObject.EffectiveDate))
            {
                result += new Result(this, 2073998L, ResultSeverity.Error, "No RateTable(s) found for RateCodeKey=" + RateCodeKey);
            }
            result.Assert();

            // Every setup gets the rate code object passed to the constructor.
            foreach (var rateTableSetup in rts)
            {
                rateTableSetup.DateBoundObject.RateCode = _rateCode;
            }

            return rts;
        }
    }
}
