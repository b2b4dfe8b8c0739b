/*
 * Wraps native library agents whose volumes hold one of three data kinds, chosen by the generic
 * type argument. The public constructor checks its references, builds the matching native object
 * through CreateNativeObject and stores it as the native pointer, disposing the base if any step
 * throws. Volume methods go through private Execute helpers that test the type argument again and
 * call the native function for that kind, so the same kind governs creation and every later call.
 * A type argument outside the three kinds fails at construction with an ArgumentException, and the
 * shown Execute helpers fall back to a parameter error.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
namespace Oca.Occ.ControlClasses.Agents {
	public abstract unsafe class OcaLibraryBase: OcaAgent {
		/// <summary>
		/// The access value is passed to the native base object without a cast.
		/// </summary>
		unsafe public Oca.Occ.DataTypes.Framework.OcaStatus SetAccess(Oca.Occ.DataTypes.Library.OcaLibAccess access) {
			DataTypes.Framework.OcaStatus func_retval = (DataTypes.Framework.OcaStatus) global::Module1.OcaLibraryBase_SetAccess((global::OcaLibraryBase*) this.Native, access);
			GC.KeepAlive(this);
			return (Oca.Occ.DataTypes.Framework.OcaStatus) func_retval;
		}
		private protected unsafe OcaLibraryBase(global::OcaLibraryBase * native): base((global::OcaAgent*) native) {}
		protected OcaLibraryBase(): base() {}
	}
}
namespace Oca.Occ.ControlClasses.Agents {
	public partial class OcaLibrary<TLibVolClass>: OcaLibraryBase {
		unsafe public OcaLibrary(Oca.HostInterface.Interfaces.OcfHostInterface ocfHostInterface, Oca.Ocf.Interfaces.IOcaDirector director, Oca.Occ.DataTypes.Framework.OcaONo objectNumber, Oca.Occ.DataTypes.OcaBoolean lockable, Oca.Occ.DataTypes.OcaString role, Oca.Occ.DataTypes.Library.OcaLibVolType dataType, Oca.Occ.DataTypes.Library.OcaLibAccess access) {
			// Stays false until the native object is stored, so the finally block can tell a
			// failed construction from a good one.
			bool __isAllocSuccessful = false;
			try {
				if (Object.ReferenceEquals(null, ocfHostInterface)) {
					throw new ArgumentNullException("ocfHostInterface");
				}
				if (Object.ReferenceEquals(null, director)) {
					throw new ArgumentNullException("director");
				}
				if (Object.ReferenceEquals(null, role)) {
					throw new ArgumentNullException("role");
				}
				if (Object.ReferenceEquals(null, dataType)) {
					throw new ArgumentNullException("dataType");
				}
				// Every managed argument is turned into its native form here; the object number
				// and the lockable flag are cast to uint and bool.
				this.Native = (global::OcaRoot *) OcaLibrary<TLibVolClass>.CreateNativeObject(ocfHostInterface.op_Implicit(), director.op_Implicit(), (uint) objectNumber, (bool) lockable, role.op_Implicit(), dataType.op_Implicit(), access);
				GC.KeepAlive(ocfHostInterface);
				GC.KeepAlive(director);
				GC.KeepAlive(role);
				GC.KeepAlive(dataType);
				GC.KeepAlive(this);
				__isAllocSuccessful = true;
			} finally {
				if (__isAllocSuccessful == false) {
					// Runs when a null argument or the native build threw, so the partly built
					// wrapper is disposed before the exception leaves the constructor.
					base.Dispose(true);
				}
			}
		}
		protected OcaLibrary(): base() {}
		private protected unsafe OcaLibrary(global::OcaLibraryBase * native): base((global::OcaLibraryBase*) native) {}
		/// <summary>
		/// Picks the native class by comparing the generic argument with each supported data kind;
		/// for a match it allocates 216 bytes, constructs the native object in that block and
		/// returns it as a base pointer.
		/// </summary>
		unsafe static private global::OcaLibraryBase * CreateNativeObject(global::NativeOcfHostInterface * ocfHostInterface, global::IOcaDirector * director, uint objectNumber, [MarshalAs(UnmanagedType.U1)] bool lockable, global::OcaString * role, global::OcaLibVolType * dataType, Oca.Occ.DataTypes.Library.OcaLibAccess access) {
			if (typeof(Oca.Occ.DataTypes.Library.OcaLibVolData_ParamSet) == typeof(TLibVolClass)) {
				// The same byte count is given to delete below, so the two must change together.
				global::LibVolParamSetData * clrValue = (global::LibVolParamSetData *) global::Module1.@new(216ul);
				bool __isAllocSuccessful = false;
				global::LibVolParamSetData * __retval;
				try {
					// A null allocation skips construction and yields a null pointer instead of an
					// exception.
					__retval = ((clrValue != null)
					? global::Module1.LibVolParamSetData_Construct(clrValue, ocfHostInterface, director, objectNumber, lockable, role, dataType, access)
					: null);
					__isAllocSuccessful = true;
				} finally {
					// Reached only if Construct threw: the raw block is freed with the size it was
					// allocated with.
					if (!__isAllocSuccessful) {
						global::Module1.delete((void *) clrValue, 216ul);
					}
				}
				return (global::OcaLibraryBase *) __retval;
			}
			if (typeof(Oca.Occ.DataTypes.Library.OcaLibVolData_Patch) == typeof(TLibVolClass)) {
				global::LibVolPatchData * clrValue = (global::LibVolPatchData *) global::Module1.@new(216ul);
				bool __isAllocSuccessful = false;
				global::LibVolPatchData * __retval;
				try {
					__retval = ((clrValue != null)
					? global::Module1.LibVolPatchData_Construct(clrValue, ocfHostInterface, director, objectNumber, lockable, role, dataType, access)
					: null);
					__isAllocSuccessful = true;
				} finally {
					if (!__isAllocSuccessful) {
						global::Module1.delete((void *) clrValue, 216ul);
					}
				}
				return (global::OcaLibraryBase *) __retval;
			}
			if (typeof(Oca.Occ.DataTypes.Library.OcaLibVolData_Program) == typeof(TLibVolClass)) {
				global::LibVolProgramData * clrValue = (global::LibVolProgramData *) global::Module1.@new(216ul);
				bool __isAllocSuccessful = false;
				global::LibVolProgramData * __retval;
				try {
					__retval = ((clrValue != null)
					? global::Module1.LibVolProgramData_Construct(clrValue, ocfHostInterface, director, objectNumber, lockable, role, dataType, access)
					: null);
					__isAllocSuccessful = true;
				} finally {
					if (!__isAllocSuccessful) {
						global::Module1.delete((void *) clrValue, 216ul);
					}
				}
				return (global::OcaLibraryBase *) __retval;
			}
			// No supported kind matched, so construction fails; for example a TLibVolClass of
			// string puts that type's name in the message.
			throw new ArgumentException(String.Format(System.Globalization.CultureInfo.InvariantCulture, "Unsupported volume type ({0}) detected", typeof(TLibVolClass)));
		}
		/// <summary>
		/// Rejects a null volume before delegating to ExecuteReplaceVolume with the identifier cast
		/// to uint.
		/// </summary>
		public Oca.Occ.DataTypes.Framework.OcaStatus ReplaceVolume(Oca.Occ.DataTypes.Library.OcaLibVolID id, Oca.Occ.DataTypes.Library.OcaLibVol<TLibVolClass> volume) {
			if (Object.ReferenceEquals(null, volume)) {
				throw new ArgumentNullException("volume");
			}
			DataTypes.Framework.OcaStatus func_retval = (DataTypes.Framework.OcaStatus) ExecuteReplaceVolume((uint) id, volume);
			GC.KeepAlive(volume);
			GC.KeepAlive(this);
			return (Oca.Occ.DataTypes.Framework.OcaStatus) func_retval;
		}
		public Oca.Occ.DataTypes.Framework.OcaStatus DeleteVolume(Oca.Occ.DataTypes.Library.OcaLibVolID id) {
			DataTypes.Framework.OcaStatus func_retval = (DataTypes.Framework.OcaStatus) ExecuteDeleteVolume((uint) id);
			GC.KeepAlive(this);
			return (Oca.Occ.DataTypes.Framework.OcaStatus) func_retval;
		}
		unsafe private global::OcaStatus ExecuteDeleteVolume(uint id) {
			// Starts as a parameter error so an unmatched type argument returns it without calling
			// native code.
			global::OcaStatus func_retval = global::OcaStatus.ParameterError;
			if (typeof(Oca.Occ.DataTypes.Library.OcaLibVolData_ParamSet) == typeof(TLibVolClass)) {
				// The native pointer is cast to the class CreateNativeObject built for the same
				// type argument, so these branches must match that method's.
				func_retval = global::Module1.LibVolParamSetData_DeleteVolume((global::LibVolParamSetData *) this.Native, id);
			} else if (typeof(Oca.Occ.DataTypes.Library.OcaLibVolData_Patch) == typeof(TLibVolClass)) {
				func_retval = global::Module1.LibVolPatchData_DeleteVolume((global::LibVolPatchData *) this.Native, id);
			} else if (typeof(Oca.Occ.DataTypes.Library.OcaLibVolData_Program) == typeof(TLibVolClass)) {
				func_retval = global::Module1.LibVolProgramData_DeleteVolume((global::LibVolProgramData *) this.Native, id);
			}
			GC.KeepAlive(this);
			return func_retval;
		}
		unsafe public Oca.Occ.DataTypes.Framework.OcaStatus GetVolume(Oca.Occ.DataTypes.Library.OcaLibVolID id, out Oca.Occ.DataTypes.Library.OcaLibVol<TLibVolClass> volume) {
			// Delegates to ExecuteGetVolume, which fills the volume through the out parameter.
			volume = null;
			DataTypes.Framework.OcaStatus func_retval = (DataTypes.Framework.OcaStatus) ExecuteGetVolume((uint) id, out volume);
			GC.KeepAlive(this);
			return (Oca.Occ.DataTypes.Framework.OcaStatus) func_retval;
		}
		/// <summary>
		/// Writes the number of volumes through the caller's pointer, which must point to writable
		/// memory; with no matching kind the pointer is left untouched and a parameter error comes
		/// back.
		/// </summary>
		unsafe private global::OcaStatus ExecuteGetVolumeCount(ushort * cnt) {
			global::OcaStatus func_retval = global::OcaStatus.ParameterError;
			if (typeof(Oca.Occ.DataTypes.Library.OcaLibVolData_ParamSet) == typeof(TLibVolClass)) {
				func_retval = global::Module1.LibVolParamSetData_GetVolumeCount((global::LibVolParamSetData *) this.Native, cnt);
			} else if (typeof(Oca.Occ.DataTypes.Library.OcaLibVolData_Patch) == typeof(TLibVolClass)) {
				func_retval = global::Module1.LibVolPatchData_GetVolumeCount((global::LibVolPatchData *) this.Native, cnt);
			} else if (typeof(Oca.Occ.DataTypes.Library.OcaLibVolData_Program) == typeof(TLibVolClass)) {
				func_retval = global::Module1.LibVolProgramData_GetVolumeCount((global::LibVolProgramData *) this.Native, cnt);
			}
			GC.KeepAlive(this);
			return func_retval;
		}
		unsafe public Oca.Occ.DataTypes.Framework.OcaStatus GetVolumes(out IDictionary<Oca.Occ.DataTypes.Library.OcaLibVolID, Oca.Occ.DataTypes.Library.OcaLibVol<TLibVolClass>> volumes) {
			// Delegates to ExecuteGetVolumes, which supplies the dictionary of volumes keyed by
			// identifier.
			volumes = null;
			DataTypes.Framework.OcaStatus func_retval = (DataTypes.Framework.OcaStatus) ExecuteGetVolumes(out volumes);
			GC.KeepAlive(this);
			return (Oca.Occ.DataTypes.Framework.OcaStatus) func_retval;
		}
	}
}
