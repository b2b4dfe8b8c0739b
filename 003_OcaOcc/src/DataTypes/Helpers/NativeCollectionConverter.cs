using System.Collections.Generic;
using System.Collections.ObjectModel;
using Oca.Occ.DataTypes.Worker;

namespace Oca.Occ.DataTypes.Helpers
{
	/// <summary>
	/// Converts a native list of gain values into a read-only managed collection.
	/// </summary>
	internal static partial class NativeCollectionConverter
	{
		/// <summary>
		/// Copies every element, so the result stays valid after the native list is released.
		/// </summary>
		public static unsafe ReadOnlyCollection<OcaDBz> ConvertNativeToManaged(NativeList* native)
		{
			List<OcaDBz> values = new List<OcaDBz>();

			// The count is re-read each pass and the index is a ushort, so a list of 65536 or more
			// entries would never end.
			for (ushort index = 0; index < NativeList_GetCount(native); index++)
				values.Add((OcaDBz)(*NativeList_GetAt(native, index)));

			// An empty native list yields an empty read-only collection.
			return new ReadOnlyCollection<OcaDBz>(values);
		}
	}
}
