
/*
 * Copies a fixed-length native blob into a managed OcaBlobFixedLen, always reading BlobLength (16)
 * bytes from the native data pointer.
 */
namespace Oca.Occ.DataTypes.Helpers
{
	using Oca.Occ.DataTypes;

	internal static class NativeBlobConverter
	{
		private const ushort BlobLength = 16;

		public static unsafe OcaBlobFixedLen ConvertNativeToManaged(NativeFixedBlob* native)
		{
			byte* data = NativeMethods.fixed_blob_get_data(native);

			return new OcaBlobFixedLen((OcaUint16)BlobLength, BufferCopier.Copy(data, BlobLength));
		}
	}
}
