/*
 * Caches date-bound objects loaded for a window of effective dates and serves filtered subsets of
 * them. GetEffectiveObjects first runs the requested bounds through GetMinEffectiveDate and
 * GetMaxEffectiveDate, which store the resulting window in _currentMinEffective and
 * _currentMaxEffective and report whether either bound changed. The subclass's
 * LoadEffectiveObjectsForDates reloads the whole cache when it is empty, when ForceLoad is set, or
 * when a bound changed. Every call then passes the cached wrappers and the caller's own dates to
 * the subclass's GetFilteredObjectsForDates and unwraps the objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Welririx.Core.AccessControl;

namespace Welririx.Resources.RateTable
{
    public abstract class DateBoundObjectCache<T>
    {
        public TimeSpan MinDateOffset { get; set; }

        public TimeSpan MaxDateOffset { get; set; }

        protected DateBoundObjectCache()
        {
            // Offsets handed to EffectiveDateManager when the bounds are computed: minus 90 days
            // on the lower bound and none on the upper.
            MinDateOffset = new TimeSpan(-90, 0, 0, 0);
            MaxDateOffset = new TimeSpan(0, 0, 0, 0);
        }

        /// <summary>
        /// Only subclasses can set this; while it is true, every request reloads from the source.
        /// </summary>
        public bool ForceLoad { get; protected set; }

        private IEnumerable<DateBoundCacheObjectWrapper<T>> _objectCache;

        /// <summary>
        /// Window the cache currently covers; null before the first request, and rewritten on every
        /// call whether or not it changed.
        /// </summary>
        protected DateTime? _currentMinEffective { get; private set; }

        protected DateTime? _currentMaxEffective { get; private set; }

        internal abstract IEnumerable<DateBoundCacheObjectWrapper<T>> LoadEffectiveObjectsForDates(IAccessUser user, DateTime? minEffective, DateTime? maxEffective, DateTime? minRequestedDate, DateTime? maxRequestedDate);

        internal abstract IEnumerable<DateBoundCacheObjectWrapper<T>> GetFilteredObjectsForDates(IAccessUser user, IEnumerable<DateBoundCacheObjectWrapper<T>> cache, DateTime? minEffective, DateTime? maxEffective);

        public virtual IEnumerable<T> GetEffectiveObjects(IAccessUser user, DateTime? minEffective, DateTime? maxEffective)
        {
            // effectiveUntil - this gets set by the loaders, and gets overwritten by the filter. When pulling objects out of the cache
            // when the cache already exists, we're always wanting to refilter anyway because we're very likely to have a subset of objects
            // so effectiveUntil being overwritten anyway isn't an issue.

            bool minChanged;
            bool maxChanged;
            // The caller's dates are kept apart from the computed window: the loader gets both,
            // and the filter gets only the caller's.
            var tempMinEffective = minEffective;
            var tempMaxEffective = maxEffective;
            // Both calls must run on every request, before the reload test, because each one
            // updates its stored bound and sets its changed flag.
            var minEffectiveDate = GetMinEffectiveDate(minEffective, out minChanged);
            var maxEffectiveDate = GetMaxEffectiveDate(maxEffective, out maxChanged);

            if (_objectCache == null || ForceLoad || minChanged || maxChanged)
            {
                try
                {
                    _objectCache = LoadEffectiveObjectsForDates(user, minEffectiveDate, maxEffectiveDate, tempMinEffective, tempMaxEffective);
                }
                catch
                {
                    // The bounds are already widened: drop the narrower cache so that the next request loads again.
                    _objectCache = null;
                    throw;
                }
            }

            // Filtering runs on cached and fresh data alike, so callers only receive objects that
            // match their own window, not the wider loaded one.
            return GetFilteredObjectsForDates(user, _objectCache, tempMinEffective, tempMaxEffective).Select(x => x.DateBoundObject);
        }

        protected virtual DateTime? GetMinEffectiveDate(DateTime? requestedMinEffective, out bool changed)
        {
            requestedMinEffective = EffectiveDateManager.GetMinDateWithOffset(_currentMinEffective, requestedMinEffective, MinDateOffset);
            var minDate = EffectiveDateManager.GetMinEffectiveDate(_currentMinEffective, requestedMinEffective, out changed);

            _currentMinEffective = minDate;

            return minDate;
        }

        protected virtual DateTime? GetMaxEffectiveDate(DateTime? requestedMaxEffective, out bool changed)
        {
            requestedMaxEffective = EffectiveDateManager.GetMaxDateWithOffset(_currentMaxEffective, requestedMaxEffective, MaxDateOffset);
            var maxDate = EffectiveDateManager.GetMaxEffectiveDate(_currentMaxEffective, requestedMaxEffective, out changed);

            _currentMaxEffective = maxDate;

            return maxDate;
        }
    }
}
