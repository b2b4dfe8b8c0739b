/*
 * Converts one float into an OcaFloat32 through that type's explicit cast.
 */
namespace Oca.Occ.DataTypes.Helpers {

	using global::System;

	static partial class FloatArrayCasts {

		static OcaFloat32 CastValue(float value) {

			return (OcaFloat32)value;}}}
