/*
 * Copies object numbers from a native list into a read-only managed collection, keeping their
 * order; an empty list gives an empty collection.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
namespace Oca.Occ.DataTypes.Helpers {
	internal static class NativeOcaNoConverter {
		unsafe public static ReadOnlyCollection<Oca.Occ.DataTypes.Framework.OcaONo> ConvertNativeToManaged(global::NativeOcaNoList * native) {
			ushort i;
			List<Oca.Occ.DataTypes.Framework.OcaONo> managed = new List<Oca.Occ.DataTypes.Framework.OcaONo>();
			for (i = 0; (uint)i < (uint)global::Module1.NativeOcaNoList_Count(native); ++i) {
				// Each element is read as a 32-bit unsigned value and converted to an object
				// number.
				Oca.Occ.DataTypes.Framework.OcaONo item = (Oca.Occ.DataTypes.Framework.OcaONo)(*(uint *) global::Module1.NativeOcaNoList_At(native, i));
				managed.Add(item);
			}
			return new ReadOnlyCollection<Oca.Occ.DataTypes.Framework.OcaONo>(managed);
		}
	}
}
