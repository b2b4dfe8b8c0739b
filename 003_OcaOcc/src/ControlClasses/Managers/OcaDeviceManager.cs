/*
 * Wraps the native device manager and, unlike the abstract manager wrappers, can create its own
 * native object from a host interface and a director. Instance members read and write native state
 * (error flag, operational state, busy flag) and forward setters and actions to Module1 functions,
 * keeping the wrapper alive until each call returns. Static members give the object number from
 * native code, a fixed reset key length and an obsolete lookup through the registered director.
 * Instance members pass the Native pointer, so it must be set, by a constructor, before they are
 * used.
 */
using System;
using System.Runtime.CompilerServices;

namespace Oca.Occ.ControlClasses.Managers
{
    using Oca.HostInterface.Interfaces;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes;
    public unsafe class OcaDeviceManager : OcaManager, Oca.Ocf.Interfaces.IOcaDeviceManager
    {
        /// <summary>
        /// Wraps an existing native device manager pointer; being internal, only code in this
        /// assembly can use it.
        /// </summary>
        internal OcaDeviceManager(global::OcaDeviceManager* native) : base((global::OcaManager*) native)
        {
        }

        /// <summary>
        /// Sets no native pointer, leaving Native for a subclass to assign.
        /// </summary>
        protected OcaDeviceManager()
        {
        }

        public OcaDeviceManager(OcfHostInterface ocfHostInterface, Oca.Ocf.Interfaces.IOcaDirector director)
        {
            // This flag is set only after Native is assigned, so any exception before that point
            // leaves it false. That includes the two argument checks.
            bool succeeded = false;

            try
            {
                if (null == ocfHostInterface)
                {
                    throw new ArgumentNullException("ocfHostInterface");
                }
                if (null == director)
                {
                    throw new ArgumentNullException("director");
                }
                // The native object is created from the native forms of both arguments, and its
                // pointer becomes this wrapper's Native.
                Native = (global::OcaRoot*) Module1.ocaDeviceManager_NewPascal_Cli((global::NativeOcfHostInterface*) ocfHostInterface.op_Implicit(), (global::IOcaDirector*) director.op_Implicit());
                GC.KeepAlive(ocfHostInterface);
                GC.KeepAlive(director);
                // Both arguments and this are kept reachable until the native creation call has
                // returned.
                GC.KeepAlive(this);
                succeeded = true;
            }
            finally
            {
                // For example, with director null, ArgumentNullException is thrown at the check
                // and succeeded stays false. Dispose(true) then runs here before the exception
                // continues to the caller.
                if (!succeeded)
                {
                    Dispose(true);
                }
            }
        }

        public static OcaONo ObjectNumber
        {
            /// <summary>
            /// Gets the object number of the singleton instance.
            /// </summary>
            get
            {
                // Static, so it needs no Native pointer or KeepAlive; each read calls into native
                // code again.
                return (OcaONo)Module1.ocaDeviceManager_ObjectNumber_Get();
            }
        }

        public static OcaUint16 ResetKeyLength
        {
            /// <summary>
            /// The length of the reset key in octets.
            /// </summary>
            get
            {
                // Returned as a constant without a native call, so no instance is needed.
                return (OcaUint16)(ushort)16;
            }
        }

        [Obsolete("Use the OcaDirector to retrieve the manager instance.")]
        public new static OcaDeviceManager Instance
        {
            /// <summary>
            /// Gets the singleton instance.
            /// </summary>
            get
            {
                // Reads the static DirectorInstance.Director; a null value leads to the exception
                // below.
                Oca.Ocf.Interfaces.IOcaDirector director = Oca.Ocf.Interfaces.DirectorInstance.Director;
                if (null == director)
                {
                    throw new InvalidOperationException("An instance should first be created via an OcaDirector");
                }
                // The as cast gives null rather than throwing when the director's DeviceManager is
                // not an OcaDeviceManager.
                return director.DeviceManager as OcaDeviceManager;
            }
        }

        public OcaBoolean ErrorState
        {
            get
            {
                OcaBoolean ret;
                // Both get and set go straight to the native object with no managed copy, so a
                // read reflects the latest native value.
                ret = (OcaBoolean)Module1.ocaDeviceManager_ErrorState_Get((global::OcaDeviceManager*) this.Native);
                GC.KeepAlive(this);
                return ret;
            }
            set
            {
                Module1.ocaDeviceManager_ErrorState_Set((global::OcaDeviceManager*) this.Native, (bool)value);
                GC.KeepAlive(this);
            }
        }

        public Oca.Ocf.Interfaces.IOcaDeviceManager.OperationalState OperationalDeviceState
        {
            get
            {
                Oca.Ocf.Interfaces.IOcaDeviceManager.OperationalState ret;
                ret = (Oca.Ocf.Interfaces.IOcaDeviceManager.OperationalState)Module1.ocaDeviceManager_OperationalDeviceState_Get((global::OcaDeviceManager*) this.Native);
                GC.KeepAlive(this);
                return ret;
            }
            set
            {
                // The operational state enum passes unchanged in both directions.
                Module1.ocaDeviceManager_OperationalDeviceState_Set((global::OcaDeviceManager*) this.Native, value);
                GC.KeepAlive(this);
            }
        }

        public OcaBoolean Busy
        {
            get
            {
                OcaBoolean ret;
                // Same direct native get and set as ErrorState, converting through bool.
                ret = (OcaBoolean)Module1.ocaDeviceManager_Busy_Get((global::OcaDeviceManager*) this.Native);
                GC.KeepAlive(this);
                return ret;
            }
            set
            {
                Module1.ocaDeviceManager_Busy_Set((global::OcaDeviceManager*) this.Native, (bool)value);
                GC.KeepAlive(this);
            }
        }

        public OcaStatus SetDeviceName(OcaString deviceName)
        {
            OcaStatus ret;
            // The string setters here share one pattern. A null argument throws
            // ArgumentNullException; otherwise op_Implicit gives a native OcaString pointer and
            // the argument is kept alive until the native call returns.
            if (null == deviceName)
            {
                throw new ArgumentNullException("deviceName");
            }
            ret = (OcaStatus)Module1.ocaDeviceManager_SetDeviceName_Cli((global::OcaDeviceManager*) this.Native, (global::OcaString*) deviceName.op_Implicit());
            GC.KeepAlive(deviceName);
            GC.KeepAlive(this);
            return ret;
        }

        public OcaStatus SetDeviceRole(OcaString role)
        {
            OcaStatus ret;
            if (null == role)
            {
                throw new ArgumentNullException("role");
            }
            ret = (OcaStatus)Module1.ocaDeviceManager_SetDeviceRole_Cli((global::OcaDeviceManager*) this.Native, (global::OcaString*) role.op_Implicit());
            GC.KeepAlive(role);
            GC.KeepAlive(this);
            return ret;
        }

        public OcaStatus SetUserInventoryCode(OcaString userInventoryCode)
        {
            OcaStatus ret;
            if (null == userInventoryCode)
            {
                throw new ArgumentNullException("userInventoryCode");
            }
            ret = (OcaStatus)Module1.ocaDeviceManager_SetUserInventoryCode_Cli((global::OcaDeviceManager*) this.Native, (global::OcaString*) userInventoryCode.op_Implicit());
            GC.KeepAlive(userInventoryCode);
            GC.KeepAlive(this);
            return ret;
        }

        public OcaStatus SetEnabled(OcaBoolean enabled)
        {
            OcaStatus ret;
            // OcaBoolean is converted to bool for the native call.
            ret = (OcaStatus)Module1.ocaDeviceManager_SetEnabled_Cli((global::OcaDeviceManager*) this.Native, (bool)enabled);
            GC.KeepAlive(this);
            return ret;
        }

        public OcaStatus ClearResetCause()
        {
            OcaStatus ret;
            // Needs no argument beyond the native pointer.
            ret = (OcaStatus)Module1.ocaDeviceManager_ClearResetCause_Cli((global::OcaDeviceManager*) this.Native);
            GC.KeepAlive(this);
            return ret;
        }

        public OcaStatus SetMessage(OcaString message)
        {
            OcaStatus ret;
            if (null == message)
            {
                throw new ArgumentNullException("message");
            }
            ret = (OcaStatus)Module1.ocaDeviceManager_SetMessage_Cli((global::OcaDeviceManager*) this.Native, (global::OcaString*) message.op_Implicit());
            GC.KeepAlive(message);
            GC.KeepAlive(this);
            return ret;
        }

        public void SetErrorAndOperationalState(OcaBoolean error, Oca.Ocf.Interfaces.IOcaDeviceManager.OperationalState state)
        {
            // Sets the error flag and the operational state in one native call rather than through
            // the two property setters. It returns nothing, so the caller gets no status.
            Module1.ocaDeviceManager_SetErrorAndOperationalState_Cli((global::OcaDeviceManager*) this.Native, (bool)error, state);
            GC.KeepAlive(this);
        }

        public void ResetDevice()
        {
            // Returns void, so no status comes back from the native reset call.
            Module1.ocaDeviceManager_ResetDevice_Cli((global::OcaDeviceManager*) this.Native);
            GC.KeepAlive(this);
        }

        public OcaBoolean SetDeviceRevisionID(OcaString revisionID)
        {
            OcaBoolean ret;
            if (null == revisionID)
            {
                throw new ArgumentNullException("revisionID");
            }
            // Unlike the other setters, this returns the native result as an OcaBoolean instead of
            // an OcaStatus.
            ret = (OcaBoolean)Module1.ocaDeviceManager_SetDeviceRevisionID_Cli((global::OcaDeviceManager*) this.Native, (global::OcaString*) revisionID.op_Implicit());
            GC.KeepAlive(revisionID);
            GC.KeepAlive(this);
            return ret;
        }
    }
}
