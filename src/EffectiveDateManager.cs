/*
 * Merges requested effective-date bounds into current ones. The minimum only moves earlier and the
 * maximum only moves later, with milliseconds dropped. The offset variants shift a requested bound
 * by the given offset when the cached date does not already cover it.
 */
namespace Welririx.Resources.RateTable
{
    using System;
    using Core.Extensions;

    public static class EffectiveDateManager
    {
        /// <summary>
        /// Lifted comparisons with null are false, so changed stays false when currentMin is null.
        /// A null request returns null, also with changed false.
        /// </summary>
        public static DateTime? GetMinEffectiveDate(DateTime? currentMin, DateTime? requestedMinEffective, out bool changed)
        {
            DateTime? newMin = GetEffectiveDate(currentMin, requestedMinEffective, false);
            if (newMin != null)
                newMin = newMin.Value.RemoveMilliseconds();
            changed = newMin < currentMin;

            return newMin;
        }

        public static DateTime? GetMaxEffectiveDate(DateTime? currentMax, DateTime? requestedMaxEffective, out bool changed)
        {
            DateTime? newMax = GetEffectiveDate(currentMax, requestedMaxEffective, true);
            if (newMax != null)
                newMax = newMax.Value.RemoveMilliseconds();
            changed = newMax > currentMax;

            return newMax;
        }

        /// <summary>
        /// A null request returns null whatever the current value is. Otherwise isFuture true keeps
        /// the later of the two dates and false keeps the earlier.
        /// </summary>
        public static DateTime? GetEffectiveDate(DateTime? currentEffective, DateTime? requestedEffective, bool isFuture)
        {
            if (requestedEffective == null)
                return null;

            if (currentEffective == null)
                return requestedEffective;

            if (isFuture)
            {
                if (requestedEffective > currentEffective)
                    return requestedEffective;

                return currentEffective;
            }

            if (requestedEffective < currentEffective)
                return requestedEffective;

            return currentEffective;
        }

        /// <summary>
        /// Example: cached Mar 5, requested Mar 1 and an offset of minus seven days give Feb 22. A
        /// cached Feb 28 already covers Mar 1 and is returned as is.
        /// </summary>
        public static DateTime? GetMinDateWithOffset(DateTime? cachedDate, DateTime? requestedMinEffective, TimeSpan offset)
        {
            if (requestedMinEffective == null)
                return cachedDate;

            if (cachedDate != null && cachedDate <= requestedMinEffective)
                return cachedDate;

            return requestedMinEffective.Value.Add(offset);
        }

        /// <summary>
        /// Mirror of the minimum case: a cached date on or after the request is kept; otherwise the
        /// request plus the offset is returned.
        /// </summary>
        public static DateTime? GetMaxDateWithOffset(DateTime? cachedDate, DateTime? requestedMaxEffective, TimeSpan offset)
        {
            if (requestedMaxEffective == null)
                return cachedDate;

            if (cachedDate != null && cachedDate >= requestedMaxEffective)
                return cachedDate;

            return requestedMaxEffective.Value.Add(offset);
        }
    }
}
