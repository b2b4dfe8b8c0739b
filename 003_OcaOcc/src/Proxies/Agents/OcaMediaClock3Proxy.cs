/*
 * Wraps a native media clock proxy so managed code can send commands to a remote object named by a
 * session ID and an object number. The main constructor checks its arguments, allocates a 24-byte
 * native block, constructs the native proxy in it and stores the pointer in the inherited Native
 * field. A failure at any step disposes the partly built base. Each Set method passes its
 * arguments to a native command function, each End method passes a handle to the matching native
 * end function, and every method returns the native status converted to OcaStatus. The obsolete
 * constructor takes its controller from the global director.
 */
using System;

namespace Oca.Occ.Proxies.Agents
{
using Oca.Occ.DataTypes;
using Oca.Occ.DataTypes.Clocking;
using Oca.Occ.DataTypes.Framework;
using Oca.Ocf.Interfaces;

    /// <summary>
    /// Class holds the base proxy for the OcaMediaClock3Proxy class in C++.
    /// </summary>
    public class OcaMediaClock3Proxy : OcaAgentProxy
    {
        /// <exclude />
        protected OcaMediaClock3Proxy(IOcaCommandHandlerController controller )
            :base(controller)
        { }

        /// <summary>
        /// Initializes a new instance of an OcaMediaClock3Proxy.
        /// </summary>
        /// <param name="controller">The controller for the direct connection to the OCC.</param>
        /// <param name="sessionID">The session ID of the remote OCA product.</param>
        /// <param name="targetONo">The object number of the remote instance.</param>
        public unsafe OcaMediaClock3Proxy(IOcaCommandHandlerController controller, OcaSessionID sessionID, OcaONo targetONo) : base(controller)
        {
            // Stays false until every step has succeeded, so the outer finally can tell a thrown
            // exception from a normal finish.
            bool allocationSuccessful = false;
            try
            {
                if (null == controller)
                    throw new ArgumentNullException("controller");
                if (OcaSessionID.Invalid == sessionID)
                    throw new ArgumentException("The session ID should not be invalid", "sessionID");
                if (OcaONo.Invalid == targetONo)
                    throw new ArgumentException("The target object number should not be invalid", "targetONo");

                // The 24-byte size must match the size given to delete below. If the allocation
                // returns null, nothing is thrown here: constructedObject becomes null and so does
                // Native.
                global::OcaMediaClock3Proxy* nativeObject = (global::OcaMediaClock3Proxy*)Module1.@new((UInt64)24);
                bool constructed = false;
                global::OcaMediaClock3Proxy* constructedObject;
                try
                {
                    // Constructs the native proxy inside the raw block. The controller's
                    // op_Implicit supplies its native pointer, and the session ID and object
                    // number are narrowed to 16 and 32 bits.
                    constructedObject = nativeObject != null ? Module1.Ocp1ConstructOcaMediaClock3ProxyProxyControllerSessionNo32ONo32(nativeObject, (global::IOcaCommandHandlerController*)controller.op_Implicit(), (UInt16)sessionID, (UInt32)targetONo) : null;
                    constructed = true;
                }
                finally
                {
                    // Reached only when the native constructor threw, so the raw block is freed
                    // here; on success the block stays alive as Native.
                    if (!constructed)
                    {
                        Module1.delete((void*)nativeObject, (UInt64)24);
                    }
                }

                Native = (global::OcaRootProxy*)constructedObject;

                // Keeps the controller and this reachable until the native calls above return, so
                // the garbage collector cannot finalize them while native code still uses their
                // pointers.
                GC.KeepAlive(controller);
                GC.KeepAlive(this);

                allocationSuccessful = true;
            }
            finally
            {
                // Undoes the base constructor's setup when validation or native construction
                // threw; the exception still propagates to the caller.
                if (!allocationSuccessful) base.Dispose(true);
            }
        }

        /// <summary>
        /// Initializes a new instance of an OcaMediaClock3Proxy.
        /// </summary>
        /// <param name="sessionID">The session ID of the remote OCA product.</param>
        /// <param name="targetONo">The object number of the remote instance.</param>
        [System.Obsolete("Use the constructor version that accepts a controller instance.")]
        public OcaMediaClock3Proxy(OcaSessionID sessionID, OcaONo targetONo)
            : this(Ocf.Interfaces.DirectorInstance.Director.CommandHandlerController, sessionID, targetONo )
        { }

        /// <summary>
        /// Method serves as the Ocp.1 proxy for SetAvailability(OcaMediaClockAvailability).
        /// </summary>
        /// <param name="availability">The availability parameter.</param>
        public unsafe OcaStatus SetAvailability(global::Oca.Occ.DataTypes.Clocking.OcaMediaClockAvailability availability)
        {
            global::OcaStatus result = Module1.Ocp1CommandOcaMediaClock3ProxySetAvailability((global::OcaMediaClock3Proxy*)Native, availability);
            GC.KeepAlive(this);
            // Narrows the native status to a byte and reinterprets it as the managed enum, so both
            // enums must share numeric values.
            return (Oca.Occ.DataTypes.Framework.OcaStatus)(Byte)result;
        }

        /// <summary>
        /// Passes the handle to the native end function for SetAvailability and converts its status
        /// in the same way.
        /// </summary>
        public unsafe OcaStatus EndSetAvailability(OcaUint32 handle)
        {
            global::OcaStatus result = Module1.Ocp1CommandOcaMediaClock3ProxyEndSetAvailability(
            (global::OcaMediaClock3Proxy*)Native,
            (UInt32)handle);
            GC.KeepAlive(this);
            return (Oca.Occ.DataTypes.Framework.OcaStatus)(Byte)result;
        }

        public unsafe OcaStatus SetCurrentRate(OcaMediaClockRate rate, OcaONo timeSourceONo)
        {
            // Checked first because rate.op_Implicit is called below to get the native pointer.
            if (null == rate)
                throw new ArgumentNullException("rate");

            global::OcaStatus result = Module1.Ocp1CommandOcaMediaClock3ProxySetCurrentRate(
            (global::OcaMediaClock3Proxy*)Native,
            (global::OcaMediaClockRate*)rate.op_Implicit(),
            (UInt32)timeSourceONo);
            // The native call reads rate's data through the pointer from op_Implicit, so rate must
            // stay reachable until that call returns.
            GC.KeepAlive(rate);
            GC.KeepAlive(this);
            return (Oca.Occ.DataTypes.Framework.OcaStatus)(Byte)result;
        }

        public unsafe OcaStatus EndSetCurrentRate(OcaUint32 handle)
        {
            global::OcaStatus result = Module1.Ocp1CommandOcaMediaClock3ProxyEndSetCurrentRate(
            (global::OcaMediaClock3Proxy*)Native,
            (UInt32)handle);
            GC.KeepAlive(this);
            return (Oca.Occ.DataTypes.Framework.OcaStatus)(Byte)result;
        }

        public unsafe OcaStatus SetOffset(OcaTimeOffset offset)
        {
            // Passes the offset to the native call as a raw 64-bit value, through an explicit
            // conversion.
            global::OcaStatus result = Module1.Ocp1CommandOcaMediaClock3ProxySetOffset((global::OcaMediaClock3Proxy*)Native, (UInt64)offset);
            GC.KeepAlive(this);
            return (Oca.Occ.DataTypes.Framework.OcaStatus)(Byte)result;
        }

        public unsafe OcaStatus EndSetOffset(OcaUint32 handle)
        {
            global::OcaStatus result = Module1.Ocp1CommandOcaMediaClock3ProxyEndSetOffset(
            (global::OcaMediaClock3Proxy*)Native,
            (UInt32)handle);
            GC.KeepAlive(this);
            return (Oca.Occ.DataTypes.Framework.OcaStatus)(Byte)result;
        }
    }
}
