/*
 * Keeps one RateTableSetupCache per rate code key so that repeated lookups reuse loaded setups.
 * Every read and write of the dictionary is done under a lock on the dictionary itself.
 * GetRateTable creates an entry on the first request for a key, and Clear or RemoveRateTable drops
 * entries so the next request builds a fresh cache.
 */
using Welririx.Core;
using Welririx.Core.Data;
using System.Collections.Generic;
using Welririx.Core.AccessControl;
using Welririx.Core.Business.Queries;
using Welririx.Utility.Exceptions;
using System.Collections;
using Welririx.Core.Business;


namespace Welririx.Resources.RateTable
{
    public class RateCache
    {
        private readonly IDictionary<int, RateTableSetupCache> _rateCodeCache;
        /// <summary>
        /// Last code passed to GetRateTable(IRateCode); it is written outside the lock.
        /// </summary>
        private IRateCode _rateCode;

        public RateCache()
        {
            _rateCodeCache = new Dictionary<int, RateTableSetupCache>();
        }

        public void Clear()
        {
            lock (_rateCodeCache)
            {
                _rateCodeCache.Clear();
            }
        }

        public RateTableSetupCache GetRateTable(IRateCode code)
        {
            _rateCode = code;
            return GetRateTable(code.RateCodeKey);
        }

        public RateTableSetupCache GetRateTable(int rateCode)
        {
            // Keys of 1 or below are rejected by asserting an error Result before the dictionary
            // is touched.
            if (rateCode <= 1)
            {
                var result = new Result(-1L, ResultSeverity.Error, "Unable to get effective setups for the rate code of " + rateCode);
                result.Assert();
            }

            lock (_rateCodeCache)
            {
                if (!_rateCodeCache.ContainsKey(rateCode))
                {
                    // The code last handed in is used only when it is the one requested.
                    IRateCode code = _rateCode;
                    // Example: after GetRateTable for a code with key 5, GetRateTable(7) finds key
                    // 7 missing and builds a new IRateCode component with only its key set.
                    if (code == null || code.RateCodeKey != rateCode)
                    {
                        code = ServerApplication.NewComponent<IRateCode>();
                        code.RateCodeKey = rateCode;
                    }
                    _rateCodeCache.Add(rateCode, new RateTableSetupCache(code));
                }

                return _rateCodeCache[rateCode];
            }
        }

        public void RemoveRateTable(IRateCode code)
        {
            RemoveRateTable(code.RateCodeKey);
        }

        public void RemoveRateTable(int rateCode)
        {
            lock (_rateCodeCache)
            {
                // Removing a key that is not cached does nothing.
                if (_rateCodeCache.ContainsKey(rateCode))
                {
                    _rateCodeCache.Remove(rateCode);
                }
            }
        }
    }
}
