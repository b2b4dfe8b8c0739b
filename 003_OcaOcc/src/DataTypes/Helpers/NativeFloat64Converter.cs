/*
 * Copies every double from a native list into a read-only managed collection, in index order.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
namespace Oca.Occ.DataTypes.Helpers {
	internal static class NativeFloat64Converter {
		unsafe public static ReadOnlyCollection<OcaFloat64> ConvertNativeToManaged(global::NativeFloat64List * native) {
			ushort i;
			List<OcaFloat64> managed = new List<OcaFloat64>();
			// The count is asked of the native list on each pass; an empty list returns an empty
			// collection.
			for (i = 0; (uint)i < (uint)global::Module1.NativeFloat64List_Count(native); ++i) {
				OcaFloat64 item = (OcaFloat64)(*global::Module1.NativeFloat64List_At(native, i));
				managed.Add(item);
			}
			return new ReadOnlyCollection<OcaFloat64>(managed);
		}
	}
}
