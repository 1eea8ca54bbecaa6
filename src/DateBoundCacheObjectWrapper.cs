/*
 * Pairs a cached object with the last date it stays effective; both values are set once in the
 * constructor and are read-only afterwards.
 */
namespace Welririx.Resources.RateTable
{
    using System;

    internal class DateBoundCacheObjectWrapper<T>
    {
        internal T DateBoundObject { get; private set; } 
        internal DateTime EffectiveUntil { get; private set; }

        internal DateBoundCacheObjectWrapper(T obj, DateTime effectiveUntil)
        {
            DateBoundObject = obj;
            EffectiveUntil = effectiveUntil;
        }
    }
}
