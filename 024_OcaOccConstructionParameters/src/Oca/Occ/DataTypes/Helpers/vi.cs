/*
 * Reads the OcaPort array held for the native list, with null as empty, and wraps a shallow Clone
 * of it. Later changes to the stored array do not show through the collection, but the port
 * objects are shared.
 */
namespace Oca.Occ.DataTypes.Helpers
{
    /// <summary>Converts a native port list into a read-only collection of ports.</summary>
    internal static class vi
    {
        internal static unsafe System.Collections.ObjectModel.ReadOnlyCollection<global::Oca.Occ.DataTypes.BlockMatrix.OcaPort> ConvertNativeToManaged(global::OcaPortList* native)
        {
            var ports = NativeHeap.Get<global::Oca.Occ.DataTypes.BlockMatrix.OcaPort[]>(native) ?? new global::Oca.Occ.DataTypes.BlockMatrix.OcaPort[0];
            return new System.Collections.ObjectModel.ReadOnlyCollection<global::Oca.Occ.DataTypes.BlockMatrix.OcaPort>((global::Oca.Occ.DataTypes.BlockMatrix.OcaPort[])ports.Clone());
        }
    }
}
