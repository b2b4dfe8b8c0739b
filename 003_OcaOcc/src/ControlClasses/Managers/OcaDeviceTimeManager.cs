/*
 * Wraps the native device time manager as an abstract base. A static getter returns the manager's
 * object number from native code. Three setters forward a time source object number, an NTP time
 * or a PTP time to native functions and return their status as OcaStatus. Derived classes
 * construct it either over an existing native pointer or without one.
 */
using System;
using System.Runtime.CompilerServices;

namespace Oca.Occ.ControlClasses.Managers
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Clocking;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Worker;
    public unsafe abstract partial class OcaDeviceTimeManager : OcaManager, Oca.Ocf.Interfaces.IOcaDeviceTimeManager
    {
        public static OcaONo ObjectNumber
        {
            /// <summary>
            /// Gets the object number of the singleton instance.
            /// </summary>
            get
            {
                // Static, so it uses no Native pointer; the value is fetched from native code on
                // every read.
                return (OcaONo)Module1.ocaDeviceTimeManager_ObjectNumber_Get();
            }
        }

        [Obsolete("This method is no longer used since AES70-2018. It is retained for backwards compatibility.")]
        public OcaStatus SetDeviceTimeNTP(OcaTimeNTP deviceTime)
        {
            OcaStatus ret;
            // The NTP time is converted to its 64-bit unsigned form; no managed object besides
            // this needs to stay alive.
            ret = (OcaStatus)Module1.ocaDeviceTimeManager_SetDeviceTimeNTP_Cli((global::OcaDeviceTimeManager*) this.Native, (ulong)deviceTime);
            GC.KeepAlive(this);
            return ret;
        }

        public OcaStatus SetCurrentDeviceTimeSource(OcaONo timeSource)
        {
            OcaStatus ret;
            // Only the object number is passed; whether it names a usable time source is left to
            // the native function, whose answer comes back as the status.
            ret = (OcaStatus)Module1.ocaDeviceTimeManager_SetCurrentDeviceTimeSource_Cli((global::OcaDeviceTimeManager*) this.Native, (uint)timeSource);
            GC.KeepAlive(this);
            return ret;
        }

        public OcaStatus SetDeviceTimePTP(OcaTimePTP deviceTime)
        {
            OcaStatus ret;
            // The PTP time is a reference type, so null is rejected before its pointer conversion.
            if (null == deviceTime)
            {
                throw new ArgumentNullException("deviceTime");
            }
            // deviceTime is converted through an untyped pointer to the native OcaTimePTP pointer.
            // It is kept alive below because the native call uses the pointer obtained from it.
            ret = (OcaStatus)Module1.ocaDeviceTimeManager_SetDeviceTimePTP_Cli((global::OcaDeviceTimeManager*) this.Native, (global::OcaTimePTP*)(void*)deviceTime);
            GC.KeepAlive(deviceTime);
            GC.KeepAlive(this);
            return ret;
        }


        /// <summary>
        /// Protected constructor, as this class is abstract.
        /// </summary>
        private protected OcaDeviceTimeManager(global::OcaDeviceTimeManager* native) : base((global::OcaManager*) native)
        {
        }

        /// <summary>
        /// Protected constructor, as this class is abstract.
        /// </summary>
        protected OcaDeviceTimeManager()
        {
        }
    }
}
