/*
 * Converts one byte into an OcaUint8 through that type's explicit cast.
 */
namespace Oca.Occ.DataTypes.Helpers {

	using global::System;

	static partial class ByteArrayCasts {

		static OcaUint8 CastValue(byte value) {

			return (OcaUint8)value;}}}
