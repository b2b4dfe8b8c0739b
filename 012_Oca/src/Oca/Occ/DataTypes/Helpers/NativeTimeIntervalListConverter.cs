/*
 * Copies a native list of time intervals into a new read-only managed collection, reading the
 * element count and each element through Module1 accessors.
 */
namespace Oca.Occ.DataTypes.Helpers
{
    using CxxForwarderType = global::System.Runtime.CompilerServices.NativeCppClassAttribute;
    using AccessedThroughPropertyAttribute = global::System.Runtime.CompilerServices.AccessedThroughPropertyAttribute;
    using CompilerGeneratedAttribute = global::System.Runtime.CompilerServices.CompilerGeneratedAttribute;
    
    internal static unsafe class NativeTimeIntervalListConverter
    {
        public static global::System.Collections.ObjectModel.ReadOnlyCollection<Oca.Occ.DataTypes.Worker.OcaTimeInterval> ConvertNativeToManaged(global::dh* native)
        {
            ushort num;
            global::System.Collections.Generic.List<Oca.Occ.DataTypes.Worker.OcaTimeInterval> generic_list_of_OcaTimeInterval_name = new global::System.Collections.Generic.List<Oca.Occ.DataTypes.Worker.OcaTimeInterval>();
            num = (ushort)0;
            // The count is checked before the first read, so an empty native list yields an empty
            // collection without calling the element accessor.
            if (num < (global::Module1.bil(native))) {
                while (true)
                {
                    generic_list_of_OcaTimeInterval_name.Add((global::Oca.Occ.DataTypes.Worker.OcaTimeInterval)(*global::Module1.bik(native, num)));
                    // The index is a ushort, and the count is fetched again on each pass. For
                    // example, with a count of 3 the loop reads indices 0, 1 and 2 and stops when
                    // num reaches 3.
                    num = (ushort)(unchecked((uint)(num) + 1));
                    if (num >= (global::Module1.bil(native))) break;
                    
                }
            }
            // The result wraps a fresh list that no other code holds, so callers cannot change its
            // contents.
            return new global::System.Collections.ObjectModel.ReadOnlyCollection<Oca.Occ.DataTypes.Worker.OcaTimeInterval>(generic_list_of_OcaTimeInterval_name);
        }
    }
}
