/*
 * Wraps a natively allocated grouper parameter block so managed code can create, copy and edit it
 * through properties that read and write native fields directly. Each constructor allocates raw
 * native memory of the native type's size and runs a native construct routine into it. If that
 * routine throws, the memory is freed again. Otherwise the result is stored in the inherited
 * Native pointer as the root type, and every member casts it back to the grouper type. Property
 * accessors and GetHashCode call into native code on every access, and the two conversion members
 * move between raw pointers and this wrapper.
 */
namespace Oca.Occ.ConstructionParameters.Agents
{
	using System;

	[global::System.Serializable]
	public class OcaGrouperConstructionParameters : Oca.Occ.ConstructionParameters.Agents.OcaAgentConstructionParameters
	{
		/// <summary>
		/// Only forwards to the base serialization constructor; nothing is allocated here, so any
		/// Native value comes from the base.
		/// </summary>
		protected OcaGrouperConstructionParameters(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}

		/// <summary>
		/// Builds a new native object from the one at the given pointer, using the same construct
		/// routine as the copy constructor, so Native holds the construct result rather than the
		/// passed pointer.
		/// </summary>
		private protected unsafe OcaGrouperConstructionParameters (global::OcaGrouperConstructionParameters* native)
		{
			var memory = (global::OcaGrouperConstructionParameters*)global::NativeMethods.@new(unchecked((ulong)sizeof(global::OcaGrouperConstructionParameters)));
			// Becomes true only after the construct call returns, so an exception leaves it false
			// and the finally block frees the fresh memory; on success that memory belongs to the
			// new native object.
			bool constructed = false;
			global::OcaGrouperConstructionParameters* created;
			try {
				// When allocation returns null, no construct call is made and Native is set to
				// null.
				created = memory != null ? global::NativeMethods.ConstructGrouperConstructionParameters(memory, native) : null;
				constructed = true;
			} finally {
				if (!constructed)
					global::NativeMethods.delete((void*)memory, unchecked((ulong)sizeof(global::OcaGrouperConstructionParameters)));
			}
			this.Native = (global::OcaRootConstructionParameters*)created;
			global::System.GC.KeepAlive(this);
		}

		public unsafe OcaGrouperConstructionParameters (Oca.Occ.ConstructionParameters.Agents.OcaGrouperConstructionParameters source)
		{
			if (null == (object)source)
				throw new global::System.ArgumentNullException("source");
			var memory = (global::OcaGrouperConstructionParameters*)global::NativeMethods.@new(unchecked((ulong)sizeof(global::OcaGrouperConstructionParameters)));
			bool constructed = false;
			global::OcaGrouperConstructionParameters* created;
			try {
				created = memory != null ? global::NativeMethods.ConstructGrouperConstructionParameters(memory, (global::OcaGrouperConstructionParameters*)source.Native) : null;
				constructed = true;
			} finally {
				if (!constructed)
					global::NativeMethods.delete((void*)memory, unchecked((ulong)sizeof(global::OcaGrouperConstructionParameters)));
			}
			this.Native = (global::OcaRootConstructionParameters*)created;
			// Keeps source reachable because only its raw Native pointer is handed to native code,
			// and the garbage collector does not track raw pointers.
			global::System.GC.KeepAlive(source);
			global::System.GC.KeepAlive(this);
		}

		public unsafe OcaGrouperConstructionParameters ()
		{
			var memory = (global::OcaGrouperConstructionParameters*)global::NativeMethods.@new(unchecked((ulong)sizeof(global::OcaGrouperConstructionParameters)));
			bool constructed = false;
			global::OcaGrouperConstructionParameters* created;
			try {
				created = memory != null ? global::NativeMethods.ConstructGrouperConstructionParameters(memory) : null;
				constructed = true;
			} finally {
				if (!constructed)
					global::NativeMethods.delete((void*)memory, unchecked((ulong)sizeof(global::OcaGrouperConstructionParameters)));
			}
			this.Native = (global::OcaRootConstructionParameters*)created;
			global::System.GC.KeepAlive(this);
		}

		public unsafe Oca.Occ.DataTypes.OcaBoolean ActuatorOrSensor {
			get {
				// Each read is a new native call with no managed cache; the KeepAlive after it
				// holds the wrapper reachable until the call has returned.
				var __ret = (Oca.Occ.DataTypes.OcaBoolean)global::NativeMethods.GetGrouperActuatorOrSensor((global::OcaGrouperConstructionParameters*)this.Native);
				global::System.GC.KeepAlive(this);
				return __ret;
			}
			set {
				global::NativeMethods.SetGrouperActuatorOrSensor((global::OcaGrouperConstructionParameters*)this.Native, (bool)value);
				global::System.GC.KeepAlive(this);
			}
		}

		public unsafe Oca.Occ.DataTypes.OcaUint16 MaxGroupCount {
			get {
				var __ret = (Oca.Occ.DataTypes.OcaUint16)global::NativeMethods.GetGrouperMaxGroupCount((global::OcaGrouperConstructionParameters*)this.Native);
				global::System.GC.KeepAlive(this);
				return __ret;
			}
			set {
				// The managed value reaches native code through OcaUint16's explicit conversion to
				// ushort.
				global::NativeMethods.SetGrouperMaxGroupCount((global::OcaGrouperConstructionParameters*)this.Native, (ushort)value);
				global::System.GC.KeepAlive(this);
			}
		}

		public unsafe Oca.Occ.DataTypes.OcaUint16 MaxCitizenCount {
			get {
				var __ret = (Oca.Occ.DataTypes.OcaUint16)global::NativeMethods.GetGrouperMaxCitizenCount((global::OcaGrouperConstructionParameters*)this.Native);
				global::System.GC.KeepAlive(this);
				return __ret;
			}
			set {
				global::NativeMethods.SetGrouperMaxCitizenCount((global::OcaGrouperConstructionParameters*)this.Native, (ushort)value);
				global::System.GC.KeepAlive(this);
			}
		}

		public override int GetHashCode()
		{
			// XOR lets equal terms cancel: if MaxGroupCount and MaxCitizenCount hold the same
			// value, their hashes are equal and XOR to 0, leaving only the base hash and
			// ActuatorOrSensor.
			var __ret = base.GetHashCode() ^ MaxCitizenCount.GetHashCode() ^ MaxGroupCount.GetHashCode() ^ ActuatorOrSensor.GetHashCode();
			global::System.GC.KeepAlive(this);
			return __ret;
		}

		/// <summary>
		/// Goes through the private pointer constructor, so each conversion creates a separate
		/// native copy instead of wrapping the pointed-to object.
		/// </summary>
		public static unsafe explicit operator Oca.Occ.ConstructionParameters.Agents.OcaGrouperConstructionParameters (void* value)
		{
			return new Oca.Occ.ConstructionParameters.Agents.OcaGrouperConstructionParameters((global::OcaGrouperConstructionParameters*)value);
		}

		[global::System.Runtime.CompilerServices.SpecialName]
		internal unsafe global::OcaGrouperConstructionParameters* op_Implicit() {
			return (global::OcaGrouperConstructionParameters*)Native;
		}

	}
}
