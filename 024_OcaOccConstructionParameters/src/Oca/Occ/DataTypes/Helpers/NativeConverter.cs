/*
 * Reads the PropertyModel array held for the list from NativeHeap, treating null as empty, and
 * builds one OcaProperty per model through NativeRecords.New, keeping the array order.
 */
using System.Collections.ObjectModel;
using System.Linq;

namespace Oca.Occ.DataTypes.Helpers
{
    using Oca.Occ.DataTypes.Framework;

    /// <summary>Converts a native property list into a read-only collection of properties.</summary>
    internal static class NativeConverter
    {
        internal static unsafe ReadOnlyCollection<OcaProperty> ConvertNativeToManaged(global::OcaPropertyList* native)
        {
            var properties = NativeHeap.Get<global::PropertyModel[]>(native) ?? new global::PropertyModel[0];
            return new ReadOnlyCollection<OcaProperty>(properties.Select(m => (OcaProperty)(void*)NativeRecords.New<global::OcaProperty>(m)).ToList());
        }
    }
}
