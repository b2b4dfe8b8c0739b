/*
 * Wraps a native time source proxy for one session and one target object. It lets callers set the
 * protocol, SDP parameters, reference type and reference ID, or reset the source. Each of these
 * has an End... method that takes an OcaUint32 handle. Construction follows the same validate,
 * allocate, construct and dispose-on-failure sequence as the other agent proxies. Every command
 * casts Native to the time source type and returns the native result as OcaStatus.
 */
using System;

namespace Oca.Occ.Proxies.Agents
{
using Oca.Occ.DataTypes.Clocking;
using Oca.Occ.DataTypes.Framework;
using Oca.Occ.DataTypes.Network.MediaCoding;
using Oca.Occ.DataTypes;
using Oca.Ocf.Interfaces;

    public class OcaTimeSourceProxy : OcaAgentProxy
    {
		
		protected OcaTimeSourceProxy(IOcaCommandHandlerController controller) : base(controller)
		{
		}


		/// <summary>
		/// Same construction sequence as OcaStreamNetworkIxlatoProxy. The controller, session and
		/// target are validated first, a 24-byte native block is freed only if its constructor
		/// throws, and the base is disposed on any failure.
		/// </summary>
		public unsafe OcaTimeSourceProxy(IOcaCommandHandlerController controller, OcaSessionID sessionID, OcaONo targetONo) : base(controller)
		{
			bool constructed = false;
			try {
				if (null == (object) controller) {
					throw new ArgumentNullException ("controller");
				}

				if (OcaSessionID.Invalid == sessionID) {
					throw new System.ArgumentException ("The session ID should not be invalid", "sessionID");
				}

				if (OcaONo.Invalid == targetONo) {
					throw new System.ArgumentException ("The target object number should not be invalid", "targetONo");
				}
				global::OcaTimeSourceProxy* nativeMemory = (global::OcaTimeSourceProxy*) Module1.@new (24ul);
				bool nativeConstructed = false;
				global::OcaTimeSourceProxy* nativeProxy;
				try {
					if (nativeMemory != null) {
						nativeProxy = Module1.OcaTimeSourceProxy_Construct (nativeMemory, (global::IOcaCommandHandlerController*) controller.op_Implicit (), (ushort) sessionID, (uint) targetONo);
					} else {
						nativeProxy = null;
					}
					nativeConstructed = true;
				} finally {
					if (!nativeConstructed) {
						Module1.delete ((void*) nativeMemory, 24ul);
					}
				}
				Native = (global::OcaRootProxy*) nativeProxy;
				GC.KeepAlive (controller);
				GC.KeepAlive (this);
				constructed = true;
			} finally {
				if (!constructed) {
					base.Dispose (true);
				}
			}
		}
		[System.Obsolete("Use the constructor version that accepts a controller instance.")]
		public OcaTimeSourceProxy(OcaSessionID sessionID, OcaONo targetONo) : this(DirectorInstance.Director.CommandHandlerController, sessionID, targetONo)
		{
		}


		/// <summary>
		/// The protocol enum goes to native code without a cast, unlike the handle and
		/// object-number arguments elsewhere.
		/// </summary>
		public unsafe OcaStatus SetProtocol(OcaTimeProtocol protocol)
		{
			var result = Module1.OcaTimeSourceProxy_SetProtocol((global::OcaTimeSourceProxy*) Native, protocol);
			GC.KeepAlive (this);
			return (OcaStatus) result;
		}


		public unsafe OcaStatus EndSetProtocol(OcaUint32 handle)
		{
			var result = Module1.OcaTimeSourceProxy_EndSetProtocol((global::OcaTimeSourceProxy*) Native, (uint) handle);
			GC.KeepAlive (this);
			return (OcaStatus) result;
		}


		/// <summary>
		/// Throws ArgumentNullException for a null parameters value. Its native pointer comes from
		/// op_Implicit, and GC.KeepAlive(parameters) holds the managed wrapper until the native
		/// call has returned.
		/// </summary>
		public unsafe OcaStatus SetParameters(OcaSDPString parameters)
		{
			if (null == (object) parameters) {
					throw new System.ArgumentNullException ("parameters");
			}
			var result = Module1.OcaTimeSourceProxy_SetParameters((global::OcaTimeSourceProxy*) Native, (global::OcaSDPString*) parameters.op_Implicit ());
			GC.KeepAlive (parameters);
			GC.KeepAlive (this);
			return (OcaStatus) result;
		}


		public unsafe OcaStatus EndSetParameters(OcaUint32 handle)
		{
			var result = Module1.OcaTimeSourceProxy_EndSetParameters((global::OcaTimeSourceProxy*) Native, (uint) handle);
			GC.KeepAlive (this);
			return (OcaStatus) result;
		}


		/// <summary>
		/// Like SetProtocol, the reference type enum is passed to native code as it is.
		/// </summary>
		public unsafe OcaStatus SetReferenceType(OcaTimeReferenceType referenceType)
		{
			var result = Module1.OcaTimeSourceProxy_SetReferenceType((global::OcaTimeSourceProxy*) Native, referenceType);
			GC.KeepAlive (this);
			return (OcaStatus) result;
		}


		public unsafe OcaStatus EndSetReferenceType(OcaUint32 handle)
		{
			var result = Module1.OcaTimeSourceProxy_EndSetReferenceType((global::OcaTimeSourceProxy*) Native, (uint) handle);
			GC.KeepAlive (this);
			return (OcaStatus) result;
		}


		/// <summary>
		/// Same null check and KeepAlive pattern as SetParameters, applied to the OcaString id.
		/// </summary>
		public unsafe OcaStatus SetReferenceID(OcaString id)
		{
			if (null == (object) id) {
					throw new System.ArgumentNullException ("id");
			}
			var result = Module1.OcaTimeSourceProxy_SetReferenceID((global::OcaTimeSourceProxy*) Native, (global::OcaString*) id.op_Implicit ());
			GC.KeepAlive (id);
			GC.KeepAlive (this);
			return (OcaStatus) result;
		}


		public unsafe OcaStatus EndSetReferenceID(OcaUint32 handle)
		{
			var result = Module1.OcaTimeSourceProxy_EndSetReferenceID((global::OcaTimeSourceProxy*) Native, (uint) handle);
			GC.KeepAlive (this);
			return (OcaStatus) result;
		}


		/// <summary>
		/// Takes no arguments. It sends only the proxy pointer and returns the native status.
		/// </summary>
		public unsafe OcaStatus Reset()
		{
			var result = Module1.OcaTimeSourceProxy_Reset((global::OcaTimeSourceProxy*) Native);
			GC.KeepAlive (this);
			return (OcaStatus) result;
		}


		/// <summary>
		/// Like the other End... methods, it converts the handle to uint and also keeps this object
		/// alive across the call.
		/// </summary>
		public unsafe OcaStatus EndReset(OcaUint32 handle)
		{
			var result = Module1.OcaTimeSourceProxy_EndReset((global::OcaTimeSourceProxy*) Native, (uint) handle);
			GC.KeepAlive (this);
			return (OcaStatus) result;
		}
    }
}
