/*
 * Wraps a native library parameter block that holds a volume data type and an access mode. Its
 * constructors follow the same pattern as the other agent parameter wrappers: allocate native
 * memory, construct into it, and free it if construction throws. Access crosses the boundary as a
 * plain enum cast, while DataType is a wrapped native structure that is passed by pointer.
 * GetHashCode reads both fields through their getters and combines them with the base hash.
 */
namespace Oca.Occ.ConstructionParameters.Agents
{
	using System;

	[global::System.Serializable]
	public partial class OcaLibraryConstructionParameters : Oca.Occ.ConstructionParameters.Agents.OcaAgentConstructionParameters
	{
		protected OcaLibraryConstructionParameters(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}

		/// <summary>
		/// Copies from the native object at the given pointer into newly allocated memory; in this
		/// file, only the explicit conversion from void* calls it.
		/// </summary>
		private protected unsafe OcaLibraryConstructionParameters (global::OcaLibraryConstructionParameters* native)
		{
			var memory = (global::OcaLibraryConstructionParameters*)global::NativeMethods.@new(unchecked((ulong)sizeof(global::OcaLibraryConstructionParameters)));
			bool constructed = false;
			global::OcaLibraryConstructionParameters* created;
			try {
				created = memory != null ? global::NativeMethods.ConstructLibraryConstructionParameters(memory, native) : null;
				// Set only after the construct call returns, so an exception leaves it false and
				// the finally block releases the memory.
				constructed = true;
			} finally {
				if (!constructed)
					global::NativeMethods.delete((void*)memory, unchecked((ulong)sizeof(global::OcaLibraryConstructionParameters)));
			}
			this.Native = (global::OcaRootConstructionParameters*)created;
			global::System.GC.KeepAlive(this);
		}

		public unsafe OcaLibraryConstructionParameters (Oca.Occ.ConstructionParameters.Agents.OcaLibraryConstructionParameters source)
		{
			if (null == (object)source)
				throw new global::System.ArgumentNullException("source");
			var memory = (global::OcaLibraryConstructionParameters*)global::NativeMethods.@new(unchecked((ulong)sizeof(global::OcaLibraryConstructionParameters)));
			bool constructed = false;
			global::OcaLibraryConstructionParameters* created;
			try {
				// Passes only the source's raw pointer, which is why source is kept alive
				// explicitly after the call.
				created = memory != null ? global::NativeMethods.ConstructLibraryConstructionParameters(memory, (global::OcaLibraryConstructionParameters*)source.Native) : null;
				constructed = true;
			} finally {
				if (!constructed)
					global::NativeMethods.delete((void*)memory, unchecked((ulong)sizeof(global::OcaLibraryConstructionParameters)));
			}
			this.Native = (global::OcaRootConstructionParameters*)created;
			global::System.GC.KeepAlive(source);
			global::System.GC.KeepAlive(this);
		}

		public unsafe OcaLibraryConstructionParameters ()
		{
			var memory = (global::OcaLibraryConstructionParameters*)global::NativeMethods.@new(unchecked((ulong)sizeof(global::OcaLibraryConstructionParameters)));
			bool constructed = false;
			global::OcaLibraryConstructionParameters* created;
			try {
				// A null allocation skips construction and leaves Native null.
				created = memory != null ? global::NativeMethods.ConstructLibraryConstructionParameters(memory) : null;
				constructed = true;
			} finally {
				if (!constructed)
					global::NativeMethods.delete((void*)memory, unchecked((ulong)sizeof(global::OcaLibraryConstructionParameters)));
			}
			this.Native = (global::OcaRootConstructionParameters*)created;
			global::System.GC.KeepAlive(this);
		}

		/// <summary>
		/// The native setter receives a pointer into the value's own storage, not a copy made here.
		/// </summary>
		public unsafe Oca.Occ.DataTypes.Library.OcaLibVolType DataType {
			get
			{
				// Turns the native result into a managed value through OcaLibVolType's explicit
				// conversion from void*.
				var result = (Oca.Occ.DataTypes.Library.OcaLibVolType)(void*)global::NativeMethods.GetLibraryDataType((global::OcaLibraryConstructionParameters*)Native);
				global::System.GC.KeepAlive(this);
				return result;
			}

			set {
				global::NativeMethods.SetLibraryDataType((global::OcaLibraryConstructionParameters*)this.Native, (global::OcaLibVolType*)value.op_Implicit());
				// Keeps value reachable until the native setter has finished reading through the
				// pointer taken from it.
				global::System.GC.KeepAlive((Oca.Occ.DataTypes.Library.OcaLibVolType)value);
				global::System.GC.KeepAlive(this);
			}
		}

		public unsafe Oca.Occ.DataTypes.Library.OcaLibAccess Access {
			get {
				var __ret = (Oca.Occ.DataTypes.Library.OcaLibAccess)global::NativeMethods.GetLibraryAccess((global::OcaLibraryConstructionParameters*)this.Native);
				global::System.GC.KeepAlive(this);
				return __ret;
			}
			set {
				// Access is written and read as a direct cast between the managed and native enum
				// types.
				global::NativeMethods.SetLibraryAccess((global::OcaLibraryConstructionParameters*)this.Native, (global::OcaLibAccess)value);
				global::System.GC.KeepAlive(this);
			}
		}

		public override int GetHashCode()
		{
			// Access is boxed to Enum before hashing, while DataType contributes the hash of the
			// value its getter returns.
			var __ret = base.GetHashCode() ^ DataType.GetHashCode() ^ ((global::System.Enum)Access).GetHashCode();
			global::System.GC.KeepAlive(this);
			return __ret;
		}

		/// <summary>
		/// Each conversion creates a new wrapper that owns its own native copy of the pointed-to
		/// object.
		/// </summary>
		public static unsafe explicit operator Oca.Occ.ConstructionParameters.Agents.OcaLibraryConstructionParameters (void* value)
		{
			return new Oca.Occ.ConstructionParameters.Agents.OcaLibraryConstructionParameters((global::OcaLibraryConstructionParameters*)value);
		}

		[global::System.Runtime.CompilerServices.SpecialName]
		internal unsafe global::OcaLibraryConstructionParameters* op_Implicit() {
			return (global::OcaLibraryConstructionParameters*)Native;
		}

	}
}
