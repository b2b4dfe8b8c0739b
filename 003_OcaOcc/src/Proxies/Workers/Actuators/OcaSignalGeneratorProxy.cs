/*
 * Wraps a native signal-generator proxy. The public constructor checks its arguments, allocates
 * and builds the native object through Module1, and stores the pointer in the base class's Native.
 * Each command casts Native to the native proxy type, converts the managed OCA values to
 * primitives (float, uint, bool), calls the matching Module1 function and returns its result as
 * OcaStatus. Commands come in pairs, X and EndX, where EndX passes an OcaUint32 handle through as
 * uint. GC.KeepAlive(this) after each native call keeps the proxy reachable until the call has
 * returned.
 */
using System;
namespace Oca.Occ.Proxies.Workers.Actuators {
	using Oca.HostInterface.Interfaces;
	using Oca.Ocf.Interfaces;
	using Oca.Occ.Proxies.Workers.Actuators;
	using Oca.Occ.DataTypes.Framework;
	using Oca.Occ.DataTypes.Worker;
	using Oca.Occ.DataTypes;
	using Oca.Occ.DataTypes.EventSubscription;
	/// <summary>
	/// Extends OcaActuatorProxy. Every command here goes through the Native pointer that the base
	/// class holds.
	/// </summary>
	public class OcaSignalGeneratorProxy : OcaActuatorProxy {
		/// <summary>
		/// Runs only the base constructor, so no native signal-generator object is created here.
		/// </summary>
		protected OcaSignalGeneratorProxy(IOcaCommandHandlerController controller)
			: base(controller) {
		}
		public unsafe OcaSignalGeneratorProxy(IOcaCommandHandlerController controller, OcaSessionID sessionID, OcaONo targetONo)
			: base(controller) {
			// Stays false until the end of the try block. Any exception before then, including the
			// argument checks, makes the finally call base.Dispose(true).
			bool constructed = false;
			try {
				// These checks run after base(controller) has already been called, so the base
				// constructor sees a null controller before this throws.
				if (null == controller)
					throw new ArgumentNullException("controller");
				if (OcaSessionID.Invalid == sessionID)
					throw new ArgumentException("The session ID should not be invalid", "sessionID");
				if (OcaONo.Invalid == targetONo)
					throw new ArgumentException("The target object number should not be invalid", "targetONo");

				// The size 24 passed here must match the size given to Module1.delete below, or
				// the release would not match the allocation.
				var memory = (global::OcaSignalGeneratorProxy*)Module1.@new(24ul);
				global::OcaSignalGeneratorProxy* nativeProxy = null;
				// Set only after SignalGeneratorProxy_Construct returns. If that call throws, the
				// finally releases the raw memory. After success, the block belongs to
				// nativeProxy.
				bool initialized = false;
				try {
					// When the allocation returns null, construction is skipped and nativeProxy
					// stays null.
					if (memory != null)
						nativeProxy = Module1.SignalGeneratorProxy_Construct(memory, (global::IOcaCommandHandlerController*)controller.op_Implicit(), (ushort)sessionID, (uint)targetONo);
					initialized = true;
				} finally {
					if (!initialized)
						Module1.delete((void*)memory, 24ul);
				}
				// Stores the native pointer as the root proxy type, and each command casts it back
				// to the signal-generator type.
				Native = (global::OcaRootProxy*)nativeProxy;

				// Keeps the controller reachable until after its op_Implicit result has been used
				// by the native constructor.
				GC.KeepAlive(controller);
				GC.KeepAlive(this);
				constructed = true;
			} finally {
				if (!constructed)
					base.Dispose(true);
			}
		}
		/// <summary>
		/// Uses the command handler controller from the static DirectorInstance.Director.
		/// </summary>
		[Obsolete("Use the constructor version that accepts a controller instance.")]
		public OcaSignalGeneratorProxy(OcaSessionID sessionID, OcaONo targetONo)
			: this(DirectorInstance.Director.CommandHandlerController, sessionID, targetONo) {
		}
		/// <summary>
		/// The frequency is converted to float, and the native return value is cast to OcaStatus
		/// unchanged.
		/// </summary>
		public unsafe OcaStatus SetFrequency1(OcaFrequency frequency) {
			var retVal = Module1.SignalGeneratorProxy_SetFrequency1((global::OcaSignalGeneratorProxy*)Native, (float)frequency);
			GC.KeepAlive(this);
			return (OcaStatus)retVal;
		}
		/// <summary>
		/// The handle is passed through as a uint. This method has no other input.
		/// </summary>
		public unsafe OcaStatus EndSetFrequency1(OcaUint32 handle) {
			var retVal = Module1.SignalGeneratorProxy_EndSetFrequency1((global::OcaSignalGeneratorProxy*)Native, (uint)handle);
			GC.KeepAlive(this);
			return (OcaStatus)retVal;
		}
		public unsafe OcaStatus SetFrequency2(OcaFrequency frequency) {
			var retVal = Module1.SignalGeneratorProxy_SetFrequency2((global::OcaSignalGeneratorProxy*)Native, (float)frequency);
			GC.KeepAlive(this);
			return (OcaStatus)retVal;
		}
		public unsafe OcaStatus EndSetFrequency2(OcaUint32 handle) {
			var retVal = Module1.SignalGeneratorProxy_EndSetFrequency2((global::OcaSignalGeneratorProxy*)Native, (uint)handle);
			GC.KeepAlive(this);
			return (OcaStatus)retVal;
		}
		/// <summary>
		/// Converts the OcaDBz level to float before the native call.
		/// </summary>
		public unsafe OcaStatus SetLevel(OcaDBz level) {
			var retVal = Module1.SignalGeneratorProxy_SetLevel((global::OcaSignalGeneratorProxy*)Native, (float)level);
			GC.KeepAlive(this);
			return (OcaStatus)retVal;
		}
		public unsafe OcaStatus EndSetLevel(OcaUint32 handle) {
			var retVal = Module1.SignalGeneratorProxy_EndSetLevel((global::OcaSignalGeneratorProxy*)Native, (uint)handle);
			GC.KeepAlive(this);
			return (OcaStatus)retVal;
		}
		/// <summary>
		/// The waveform enum goes to the native call without a cast.
		/// </summary>
		public unsafe OcaStatus SetWaveform(OcaWaveformType waveform) {
			var retVal = Module1.SignalGeneratorProxy_SetWaveform((global::OcaSignalGeneratorProxy*)Native, waveform);
			GC.KeepAlive(this);
			return (OcaStatus)retVal;
		}
		public unsafe OcaStatus EndSetWaveform(OcaUint32 handle) {
			var retVal = Module1.SignalGeneratorProxy_EndSetWaveform((global::OcaSignalGeneratorProxy*)Native, (uint)handle);
			GC.KeepAlive(this);
			return (OcaStatus)retVal;
		}
		public unsafe OcaStatus SetSweepType(OcaSweepType sweepType) {
			var retVal = Module1.SignalGeneratorProxy_SetSweepType((global::OcaSignalGeneratorProxy*)Native, sweepType);
			GC.KeepAlive(this);
			return (OcaStatus)retVal;
		}
		public unsafe OcaStatus EndSetSweepType(OcaUint32 handle) {
			var retVal = Module1.SignalGeneratorProxy_EndSetSweepType((global::OcaSignalGeneratorProxy*)Native, (uint)handle);
			GC.KeepAlive(this);
			return (OcaStatus)retVal;
		}
		/// <summary>
		/// The sweep time is sent as float.
		/// </summary>
		public unsafe OcaStatus SetSweepTime(OcaTimeInterval sweepTime) {
			var retVal = Module1.SignalGeneratorProxy_SetSweepTime((global::OcaSignalGeneratorProxy*)Native, (float)sweepTime);
			GC.KeepAlive(this);
			return (OcaStatus)retVal;
		}
		public unsafe OcaStatus EndSetSweepTime(OcaUint32 handle) {
			var retVal = Module1.SignalGeneratorProxy_EndSetSweepTime((global::OcaSignalGeneratorProxy*)Native, (uint)handle);
			GC.KeepAlive(this);
			return (OcaStatus)retVal;
		}
		/// <summary>
		/// The OcaBoolean is converted to bool for the native call.
		/// </summary>
		public unsafe OcaStatus SetSweepRepeat(OcaBoolean sweepRepeat) {
			var retVal = Module1.SignalGeneratorProxy_SetSweepRepeat((global::OcaSignalGeneratorProxy*)Native, (bool)sweepRepeat);
			GC.KeepAlive(this);
			return (OcaStatus)retVal;
		}
		public unsafe OcaStatus EndSetSweepRepeat(OcaUint32 handle) {
			var retVal = Module1.SignalGeneratorProxy_EndSetSweepRepeat((global::OcaSignalGeneratorProxy*)Native, (uint)handle);
			GC.KeepAlive(this);
			return (OcaStatus)retVal;
		}
		/// <summary>
		/// Takes no arguments and only forwards to the native Start.
		/// </summary>
		public unsafe OcaStatus Start() {
			var retVal = Module1.SignalGeneratorProxy_Start((global::OcaSignalGeneratorProxy*)Native);
			GC.KeepAlive(this);
			return (OcaStatus)retVal;
		}
		public unsafe OcaStatus EndStart(OcaUint32 handle) {
			var retVal = Module1.SignalGeneratorProxy_EndStart((global::OcaSignalGeneratorProxy*)Native, (uint)handle);
			GC.KeepAlive(this);
			return (OcaStatus)retVal;
		}
		/// <summary>
		/// Same shape as Start, forwarding to the native Stop.
		/// </summary>
		public unsafe OcaStatus Stop() {
			var retVal = Module1.SignalGeneratorProxy_Stop((global::OcaSignalGeneratorProxy*)Native);
			GC.KeepAlive(this);
			return (OcaStatus)retVal;
		}
		public unsafe OcaStatus EndStop(OcaUint32 handle) {
			var retVal = Module1.SignalGeneratorProxy_EndStop((global::OcaSignalGeneratorProxy*)Native, (uint)handle);
			GC.KeepAlive(this);
			return (OcaStatus)retVal;
		}
		/// <summary>
		/// Every value is converted and passed on whatever mask holds, so callers must supply all
		/// eight arguments even for fields the mask does not select.
		/// </summary>
		public unsafe OcaStatus SetMultiple(OcaParameterMask mask, OcaFrequency frequency1, OcaFrequency frequency2, OcaDBz level, OcaWaveformType waveform, OcaSweepType sweepType, OcaTimeInterval sweepTime, OcaBoolean sweepRepeat) {
			var retVal = Module1.SignalGeneratorProxy_SetMultiple((global::OcaSignalGeneratorProxy*)Native, mask, (float)frequency1, (float)frequency2, (float)level, waveform, sweepType, (float)sweepTime, (bool)sweepRepeat);
			GC.KeepAlive(this);
			return (OcaStatus)retVal;
		}
		/// <summary>
		/// Handle pass-through that pairs with SetMultiple.
		/// </summary>
		public unsafe OcaStatus EndSetMultiple(OcaUint32 handle) {
			var retVal = Module1.SignalGeneratorProxy_EndSetMultiple((global::OcaSignalGeneratorProxy*)Native, (uint)handle);
			GC.KeepAlive(this);
			return (OcaStatus)retVal;
		}
	} // OcaSignalGeneratorProxy
}
