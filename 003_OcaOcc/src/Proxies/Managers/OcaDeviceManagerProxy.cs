/*
 * Wraps a native device-manager proxy object. The public constructor creates the native object
 * from a command handler controller and a session ID, and every method forwards to it through the
 * Native pointer from the base class. Most setters call a dedicated native function and return its
 * result cast to OcaStatus, and each has an End counterpart that passes a 32-bit handle to a
 * matching native function. Getters and SetResetKey instead go through the generic OcaProxyNative
 * helpers, naming the interface "OcaDeviceManager" and a method, and getters supply a lambda that
 * decodes the reply. Every call ends with GC.KeepAlive so the managed objects behind raw pointers
 * stay alive until native code returns.
 */
namespace Oca.Occ.Proxies.Managers
{
    using System;

    public partial class OcaDeviceManagerProxy : Oca.Occ.Proxies.Managers.OcaManagerProxy
    {
        /// <summary>
        /// Only passes the controller to the base and creates no native object, so a derived class
        /// must set up Native itself.
        /// </summary>
        protected OcaDeviceManagerProxy(global::Oca.Ocf.Interfaces.IOcaCommandHandlerController controller) :
            base(controller)
        {
        }

        /// <summary>
        /// Creates the native proxy for one session; throws on a null controller or an invalid
        /// session ID.
        /// </summary>
        public OcaDeviceManagerProxy(global::Oca.Ocf.Interfaces.IOcaCommandHandlerController controller, global::Oca.Occ.DataTypes.Framework.OcaSessionID sessionID) :
            base(controller)
        {
            // Stays false until the native object exists. If anything throws before that point,
            // the finally block disposes the base, which was already built by base(controller)
            // before these checks run.
            var constructionCallComplete = false;
            try
            {
                if (controller == null)
                    throw new ArgumentNullException(nameof(controller));
                // Rejects OcaSessionID.Invalid before any native call, so no native object is ever
                // made for an unusable session.
                if (sessionID == Oca.Occ.DataTypes.Framework.OcaSessionID.Invalid)
                    throw new ArgumentException("The session ID should not be invalid", nameof(sessionID));
                unsafe
                {
#pragma warning disable IDE0004
#pragma warning disable IDE0001
                    // Hands the controller's native pointer and the session ID, narrowed to
                    // ushort, to the native constructor, and stores the result as the root proxy
                    // pointer.
                    Native = (global::OcaRootProxy*) OcaDeviceManagerProxy_New((global::IOcaCommandHandlerController*)controller.op_Implicit(), (ushort)sessionID);
#pragma warning restore IDE0001
#pragma warning restore IDE0004
                }
                // The controller is used here only through its raw pointer, so without this the
                // collector could finalize it while the native constructor is still running.
                System.GC.KeepAlive(controller);
                System.GC.KeepAlive(this);
                // Set only after the native call returns, so a failure inside it still triggers
                // the cleanup in finally.
                constructionCallComplete = true;
            }
            finally
            {
                // Disposes only on a failed construction; after success the object owns its native
                // proxy until it is disposed normally.
                if (!constructionCallComplete)
                    base.Dispose(true);
            }
        }

        /// <summary>
        /// Use the constructor version that accepts a controller instance.
        /// </summary>
        [Obsolete("Use the constructor version that accepts a controller instance.", false)]
        public OcaDeviceManagerProxy(global::Oca.Occ.DataTypes.Framework.OcaSessionID sessionID) :
            this(global::Oca.Ocf.Interfaces.DirectorInstance.Director.CommandHandlerController, sessionID)
        {
        }

        /// <summary>
        /// Sends a new device name. A null name throws before any native call is made.
        /// </summary>
        public global::Oca.Occ.DataTypes.Framework.OcaStatus SetDeviceName(Oca.Occ.DataTypes.OcaString deviceName)
        {
            if (deviceName == null)
                throw new ArgumentNullException(nameof(deviceName));
            unsafe
            {
#pragma warning disable IDE0004
                // Passes the string's native pointer, and the native return value is cast directly
                // to OcaStatus with no further checks.
                Oca.Occ.DataTypes.Framework.OcaStatus returnedResult = (Oca.Occ.DataTypes.Framework.OcaStatus) OcaDeviceManagerProxy_SetDeviceName((global::OcaDeviceManagerProxy*)Native, (global::OcaString*)deviceName.op_Implicit());
#pragma warning restore IDE0004
                // Keeps the name alive until the call returns, because native code reads it
                // through a raw pointer.
                System.GC.KeepAlive(deviceName);
                System.GC.KeepAlive(this);
                return returnedResult;
            }
        }

        /// <summary>
        /// Passes the handle to the native end call as a plain uint and returns its status.
        /// </summary>
        public global::Oca.Occ.DataTypes.Framework.OcaStatus EndSetDeviceName(Oca.Occ.DataTypes.OcaUint32 handle)
        {
            unsafe
            {
#pragma warning disable IDE0004
                Oca.Occ.DataTypes.Framework.OcaStatus returnedResult = (Oca.Occ.DataTypes.Framework.OcaStatus) OcaDeviceManagerProxy_EndSetDeviceName((global::OcaDeviceManagerProxy*)Native, (uint)handle);
#pragma warning restore IDE0004
                System.GC.KeepAlive(this);
                return returnedResult;
            }
        }
        /// <summary>
        /// Same pattern as SetDeviceName: null check, native call, then keep the argument alive.
        /// </summary>
        public global::Oca.Occ.DataTypes.Framework.OcaStatus SetDeviceRole(Oca.Occ.DataTypes.OcaString role)
        {
            if (role == null)
                throw new ArgumentNullException(nameof(role));
            unsafe
            {
#pragma warning disable IDE0004
                Oca.Occ.DataTypes.Framework.OcaStatus returnedResult = (Oca.Occ.DataTypes.Framework.OcaStatus) OcaDeviceManagerProxy_SetDeviceRole((global::OcaDeviceManagerProxy*)Native, (global::OcaString*)role.op_Implicit());
#pragma warning restore IDE0004
                System.GC.KeepAlive(role);
                System.GC.KeepAlive(this);
                return returnedResult;
            }
        }

        /// <summary>
        /// End counterpart for the role setter; only the handle crosses to native code.
        /// </summary>
        public global::Oca.Occ.DataTypes.Framework.OcaStatus EndSetDeviceRole(Oca.Occ.DataTypes.OcaUint32 handle)
        {
            unsafe
            {
#pragma warning disable IDE0004
                Oca.Occ.DataTypes.Framework.OcaStatus returnedResult = (Oca.Occ.DataTypes.Framework.OcaStatus) OcaDeviceManagerProxy_EndSetDeviceRole((global::OcaDeviceManagerProxy*)Native, (uint)handle);
#pragma warning restore IDE0004
                System.GC.KeepAlive(this);
                return returnedResult;
            }
        }
        /// <summary>
        /// Sends the user inventory code; null is rejected before the call.
        /// </summary>
        public global::Oca.Occ.DataTypes.Framework.OcaStatus SetUserInventoryCode(Oca.Occ.DataTypes.OcaString userInventoryCode)
        {
            if (userInventoryCode == null)
                throw new ArgumentNullException(nameof(userInventoryCode));
            unsafe
            {
#pragma warning disable IDE0004
                Oca.Occ.DataTypes.Framework.OcaStatus returnedResult = (Oca.Occ.DataTypes.Framework.OcaStatus) OcaDeviceManagerProxy_SetUserInventoryCode((global::OcaDeviceManagerProxy*)Native, (global::OcaString*)userInventoryCode.op_Implicit());
#pragma warning restore IDE0004
                System.GC.KeepAlive(userInventoryCode);
                System.GC.KeepAlive(this);
                return returnedResult;
            }
        }

        /// <summary>
        /// Passes the handle as uint to the inventory-code end function.
        /// </summary>
        public global::Oca.Occ.DataTypes.Framework.OcaStatus EndSetUserInventoryCode(Oca.Occ.DataTypes.OcaUint32 handle)
        {
            unsafe
            {
#pragma warning disable IDE0004
                Oca.Occ.DataTypes.Framework.OcaStatus returnedResult = (Oca.Occ.DataTypes.Framework.OcaStatus) OcaDeviceManagerProxy_EndSetUserInventoryCode((global::OcaDeviceManagerProxy*)Native, (uint)handle);
#pragma warning restore IDE0004
                System.GC.KeepAlive(this);
                return returnedResult;
            }
        }
        /// <summary>
        /// Converts the flag to a plain bool before the call, so no managed argument needs to be
        /// kept alive, only this.
        /// </summary>
        public global::Oca.Occ.DataTypes.Framework.OcaStatus SetEnabled(Oca.Occ.DataTypes.OcaBoolean enabled)
        {
            unsafe
            {
#pragma warning disable IDE0004
                Oca.Occ.DataTypes.Framework.OcaStatus returnedResult = (Oca.Occ.DataTypes.Framework.OcaStatus) OcaDeviceManagerProxy_SetEnabled((global::OcaDeviceManagerProxy*)Native, (bool)enabled);
#pragma warning restore IDE0004
                System.GC.KeepAlive(this);
                return returnedResult;
            }
        }

        /// <summary>
        /// End counterpart of SetEnabled; it takes only a handle.
        /// </summary>
        public global::Oca.Occ.DataTypes.Framework.OcaStatus EndSetEnabled(Oca.Occ.DataTypes.OcaUint32 handle)
        {
            unsafe
            {
#pragma warning disable IDE0004
                Oca.Occ.DataTypes.Framework.OcaStatus returnedResult = (Oca.Occ.DataTypes.Framework.OcaStatus) OcaDeviceManagerProxy_EndSetEnabled((global::OcaDeviceManagerProxy*)Native, (uint)handle);
#pragma warning restore IDE0004
                System.GC.KeepAlive(this);
                return returnedResult;
            }
        }
        /// <summary>
        /// Ends a reset-key request. Its start, SetResetKey, uses OcaProxyNative.Call rather than a
        /// dedicated native function.
        /// </summary>
        public global::Oca.Occ.DataTypes.Framework.OcaStatus EndSetResetKey(Oca.Occ.DataTypes.OcaUint32 handle)
        {
            unsafe
            {
#pragma warning disable IDE0004
                Oca.Occ.DataTypes.Framework.OcaStatus returnedResult = (Oca.Occ.DataTypes.Framework.OcaStatus) OcaDeviceManagerProxy_EndSetResetKey((global::OcaDeviceManagerProxy*)Native, (uint)handle);
#pragma warning restore IDE0004
                System.GC.KeepAlive(this);
                return returnedResult;
            }
        }
        /// <summary>
        /// Takes no arguments and sends only the native proxy pointer.
        /// </summary>
        public global::Oca.Occ.DataTypes.Framework.OcaStatus ClearResetCause()
        {
            unsafe
            {
#pragma warning disable IDE0004
                Oca.Occ.DataTypes.Framework.OcaStatus returnedResult = (Oca.Occ.DataTypes.Framework.OcaStatus) OcaDeviceManagerProxy_ClearResetCause((global::OcaDeviceManagerProxy*)Native);
#pragma warning restore IDE0004
                System.GC.KeepAlive(this);
                return returnedResult;
            }
        }

        /// <summary>
        /// Passes the handle as uint to the native end call for ClearResetCause.
        /// </summary>
        public global::Oca.Occ.DataTypes.Framework.OcaStatus EndClearResetCause(Oca.Occ.DataTypes.OcaUint32 handle)
        {
            unsafe
            {
#pragma warning disable IDE0004
                Oca.Occ.DataTypes.Framework.OcaStatus returnedResult = (Oca.Occ.DataTypes.Framework.OcaStatus) OcaDeviceManagerProxy_EndClearResetCause((global::OcaDeviceManagerProxy*)Native, (uint)handle);
#pragma warning restore IDE0004
                System.GC.KeepAlive(this);
                return returnedResult;
            }
        }
        /// <summary>
        /// Sends a message string, after rejecting null as the other string setters do.
        /// </summary>
        public global::Oca.Occ.DataTypes.Framework.OcaStatus SetMessage(Oca.Occ.DataTypes.OcaString message)
        {
            if (message == null)
                throw new ArgumentNullException(nameof(message));
            unsafe
            {
#pragma warning disable IDE0004
                Oca.Occ.DataTypes.Framework.OcaStatus returnedResult = (Oca.Occ.DataTypes.Framework.OcaStatus) OcaDeviceManagerProxy_SetMessage((global::OcaDeviceManagerProxy*)Native, (global::OcaString*)message.op_Implicit());
#pragma warning restore IDE0004
                System.GC.KeepAlive(message);
                System.GC.KeepAlive(this);
                return returnedResult;
            }
        }

        /// <summary>
        /// End counterpart of SetMessage.
        /// </summary>
        public global::Oca.Occ.DataTypes.Framework.OcaStatus EndSetMessage(Oca.Occ.DataTypes.OcaUint32 handle)
        {
            unsafe
            {
#pragma warning disable IDE0004
                Oca.Occ.DataTypes.Framework.OcaStatus returnedResult = (Oca.Occ.DataTypes.Framework.OcaStatus) OcaDeviceManagerProxy_EndSetMessage((global::OcaDeviceManagerProxy*)Native, (uint)handle);
#pragma warning restore IDE0004
                System.GC.KeepAlive(this);
                return returnedResult;
            }
        }

        /// <summary>
        /// The decoder reads a record through Rec with OcaModelGUIDModel as the wire model, then
        /// converts the resulting pointer to OcaModelGUID with an explicit cast through void*.
        /// </summary>
        public unsafe global::Oca.Occ.DataTypes.Framework.OcaStatus GetModelGUID(out global::Oca.Occ.DataTypes.Management.OcaModelGUID modelGUID)
        {
            global::Oca.Occ.DataTypes.Framework.OcaStatus status = OcaProxyNative.Get(Native, "OcaDeviceManager", "GetModelGUID", io => OcaProxyNative.Rec<OcaModelGUIDModel, global::Oca.Occ.DataTypes.Management.OcaModelGUID>(io, p => (global::Oca.Occ.DataTypes.Management.OcaModelGUID)(void*)p), out modelGUID);
            System.GC.KeepAlive(this);
            return status;
        }

        /// <summary>
        /// The four string getters differ only in the method name they pass to GetString.
        /// </summary>
        public unsafe global::Oca.Occ.DataTypes.Framework.OcaStatus GetSerialNumber(out Oca.Occ.DataTypes.OcaString serialNumber) { return GetString("GetSerialNumber", out serialNumber); }

        public unsafe global::Oca.Occ.DataTypes.Framework.OcaStatus GetDeviceName(out Oca.Occ.DataTypes.OcaString name) { return GetString("GetDeviceName", out name); }

        public unsafe global::Oca.Occ.DataTypes.Framework.OcaStatus GetDeviceRole(out Oca.Occ.DataTypes.OcaString role) { return GetString("GetDeviceRole", out role); }

        public unsafe global::Oca.Occ.DataTypes.Framework.OcaStatus GetUserInventoryCode(out Oca.Occ.DataTypes.OcaString code) { return GetString("GetUserInventoryCode", out code); }

        /// <summary>
        /// Shared by all string getters. OcaProxyNative.Get sends the named method, and the lambda
        /// turns the reply into a new OcaString built from Str(io).
        /// </summary>
        private unsafe global::Oca.Occ.DataTypes.Framework.OcaStatus GetString(string method, out Oca.Occ.DataTypes.OcaString value)
        {
            global::Oca.Occ.DataTypes.Framework.OcaStatus status = OcaProxyNative.Get(Native, "OcaDeviceManager", method, io => new Oca.Occ.DataTypes.OcaString(OcaProxyNative.Str(io)), out value);
            System.GC.KeepAlive(this);
            return status;
        }

        /// <summary>
        /// Decodes the reply as a record with OcaModelDescriptionModel as its wire model, in the
        /// same way as GetModelGUID.
        /// </summary>
        public unsafe global::Oca.Occ.DataTypes.Framework.OcaStatus GetModelDescription(out global::Oca.Occ.DataTypes.Management.OcaModelDescription description)
        {
            global::Oca.Occ.DataTypes.Framework.OcaStatus status = OcaProxyNative.Get(Native, "OcaDeviceManager", "GetModelDescription", io => OcaProxyNative.Rec<OcaModelDescriptionModel, global::Oca.Occ.DataTypes.Management.OcaModelDescription>(io, p => (global::Oca.Occ.DataTypes.Management.OcaModelDescription)(void*)p), out description);
            System.GC.KeepAlive(this);
            return status;
        }

        public unsafe global::Oca.Occ.DataTypes.Framework.OcaStatus GetState(out global::Oca.Occ.DataTypes.Management.OcaDeviceState state)
        {
            // The decoder starts v at 0, reads 16 bits into it and casts the result. For example,
            // a reply value of 2 becomes (OcaDeviceState)2, even when no named enum member has
            // that value.
            global::Oca.Occ.DataTypes.Framework.OcaStatus status = OcaProxyNative.Get(Native, "OcaDeviceManager", "GetState", io => { ushort v = 0; io.U16(ref v); return (global::Oca.Occ.DataTypes.Management.OcaDeviceState)v; }, out state);
            System.GC.KeepAlive(this);
            return status;
        }

        /// <summary>Sets the key (and the address it comes from) that a reset message must carry.</summary>
        public unsafe global::Oca.Occ.DataTypes.Framework.OcaStatus SetResetKey(Oca.Occ.DataTypes.OcaBlobFixedLen key, global::Oca.Occ.DataTypes.Network.OcaNetworkAddress address)
        {
            // Both arguments are checked before anything is sent, so a null key or address throws
            // instead of sending a partial request.
            if (key == null)
                throw new ArgumentNullException(nameof(key));
            if (address == null)
                throw new ArgumentNullException(nameof(address));
            // Passes the key and address as objects to the generic Call helper, together with the
            // interface and method names, and returns the status it produces.
            global::Oca.Occ.DataTypes.Framework.OcaStatus status = OcaProxyNative.Call(Native, "OcaDeviceManager", "SetResetKey", key, address);
            System.GC.KeepAlive(this);
            return status;
        }
    }
}
