/*
 * Turns each row of a data reader into a read-only T mapped for the given user and pairs it with
 * that row's effuntildate, truncated to whole seconds. The list is filled completely before it is
 * returned. The reader is disposed on exit, even when mapping fails.
 */
namespace Welririx.Resources.RateTable
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using Core;
    using Core.AccessControl;
    using Core.Business;
    using Core.Data.Mapping;
    using Core.Extensions;

    public static class MappingUtils
    {
        internal static IEnumerable<DateBoundCacheObjectWrapper<T>> CreateCollectionFromReader<T>(IDataReader reader, IAccessUser user) where T : IComponent
        {
            var result = new List<DateBoundCacheObjectWrapper<T>>();

            using (reader)
            {
                while (reader.Read())
                {
                    T component = ServerApplication.NewReadOnlyComponent<T>(user);
                    DataReaderMapper.MapCurrentReaderPositionToComponent(reader, component, MappingScope.Current).Assert();

                    // Each row must carry a non-null effuntildate column, or the read fails.
                    DateTime effectiveUntil = reader.GetDateTime(reader.GetOrdinal("effuntildate")).RemoveMilliseconds();

                    result.Add(new DateBoundCacheObjectWrapper<T>(component, effectiveUntil));
                }
            }
            return result;
        }
    }
}
