/*
 * Wraps a native OcaBitstringActuator proxy so managed code can set single bits or a whole
 * bitstring on a remote object. The public constructor checks its arguments, allocates and
 * constructs the native counterpart through Module1, and stores it in the inherited Native
 * pointer. Native must be set before any method is called, because each method casts Native and
 * forwards to a matching Module1 function. Each method then returns the native status as
 * OcaStatus.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Oca.Occ.DataTypes;
using Oca.Occ.DataTypes.Framework;
using Oca.Ocf.Interfaces;


namespace Oca.Occ.Proxies.Workers.Actuators
    {
    /// <summary>
    /// <para>Proxy class for OcaBitstringActuator.</para>
    /// </summary>
    [SuppressMessage("StyleCop.CSharp.SpacingRules", "SA1001:CommasMustBeSpacedCorrectly", Justification = "False positive.")]
    public unsafe class OcaBitstringActuatorProxy : Oca.Occ.Proxies.Workers.Actuators.OcaBasicActuatorProxy
        {
        /// <summary>
        /// <para>Constructor.</para>
        /// <para>This constructor does NOT initialise the native pointer. Derived classes that use this constructor should set Native to the address of their own native counterpart.</para>
        /// </summary>
        protected OcaBitstringActuatorProxy(Oca.Ocf.Interfaces.IOcaCommandHandlerController controller)
            : base(controller)
            {
            }

        /// <summary>
        /// <para>Constructor.</para>
        /// </summary>
        public OcaBitstringActuatorProxy(Oca.Ocf.Interfaces.IOcaCommandHandlerController controller, Oca.Occ.DataTypes.Framework.OcaSessionID sessionID, Oca.Occ.DataTypes.Framework.OcaONo targetONo)
            : base(controller)
            {
            // init_succeeded becomes true only at the very end of the try, so any throw from the
            // argument checks, the allocation or the native construction leaves it false and makes
            // the outer finally dispose the partly built proxy.
            bool init_succeeded = false;
            
            try
                {
                // These checks sit inside the outer try, so even an argument exception releases
                // what the base constructor already set up; they reject a null controller and an
                // Invalid session ID or target object number before any native memory is taken.
                if ((controller == null))
                    {
                    throw new System.ArgumentNullException("controller");
                    }
                if ((Oca.Occ.DataTypes.Framework.OcaSessionID.Invalid == sessionID))
                    {
                    throw new System.ArgumentException("The session ID should not be invalid", "sessionID");
                    }
                if ((Oca.Occ.DataTypes.Framework.OcaONo.Invalid == targetONo))
                    {
                    throw new System.ArgumentException("The target object number should not be invalid", "targetONo");
                    }
                // Raw memory comes from Module1.@new, and the same byte count is passed to
                // Module1.delete below, so any change here must be made in both places.
                global::OcaBitstringActuatorProxy* pNative_ = ((global::OcaBitstringActuatorProxy*)(Module1.@new(24ul)));
                // This flag guards only the inner finally and covers just the native construction
                // call.
                bool construct_succeeded = false;
                global::OcaBitstringActuatorProxy* pConstructed_;
                try
                    {
                    // If the allocation returned null, construction is skipped and pConstructed_
                    // stays null, which is then stored in Native.
                    if ((null != pNative_))
                        {
                        // The session ID and object number are narrowed to ushort and uint for the
                        // native call, while the controller is passed as the managed object.
                        pConstructed_ = Module1.OcaBitstringActuatorProxyConstruct(pNative_, controller, ((ushort)(sessionID)), ((uint)(targetONo)));
                        }
                    else
                        {
                        pConstructed_ = null;
                        }
                    construct_succeeded = true;
                    }
                finally
                    {
                    // This runs only when the native construct call throws: the memory was
                    // allocated but never became an object, so it is returned with delete rather
                    // than through Dispose.
                    if (!construct_succeeded)
                        {
                        Module1.delete(((void*)(pNative_)), 24ul);
                        }
                    }
                // Native has the root proxy pointer type, so each method below casts it back to
                // OcaBitstringActuatorProxy*.
                Native = ((global::OcaRootProxy*)(pConstructed_));

                // Initialisation of this object succeeded, so keep it alive (because there are references to it inside the native module).
                GC.KeepAlive(controller);
                GC.KeepAlive(this);
                init_succeeded = true;
                }
            finally
                {
                if (!init_succeeded)
                    {
                    base.Dispose(true);
                    }
                }
            }

        /// <summary>
        /// <para>Constructor.</para>
        /// <para>This version of the constructor is obsolete. Use the version that requires the command handler controller object.</para>
        /// </summary>
        [Obsolete("Use the constructor version that accepts a controller instance.")]
        public OcaBitstringActuatorProxy(Oca.Occ.DataTypes.Framework.OcaSessionID sessionID, Oca.Occ.DataTypes.Framework.OcaONo targetONo)
            : this(Oca.Ocf.Interfaces.DirectorInstance.Director.CommandHandlerController, sessionID, targetONo)
            {
            }

        /// <summary>
        /// <para>Method proxy for SetBit.</para>
        /// </summary>
        public Oca.Occ.DataTypes.Framework.OcaStatus SetBit(Oca.Occ.DataTypes.OcaUint16 bitNr, Oca.Occ.DataTypes.OcaBoolean value)
            {
            // bitNr goes to the native call as ushort and value as bool, and the numeric result is
            // cast back to OcaStatus.
            Oca.Occ.DataTypes.Framework.OcaStatus ret = ((Oca.Occ.DataTypes.Framework.OcaStatus)(Module1.OcaBitstringActuatorProxySetBit(((global::OcaBitstringActuatorProxy*)(Native)), ((ushort)(bitNr)), ((bool)(value)))));
            // GC.KeepAlive after the native call keeps this proxy reachable until that call has
            // returned.
            GC.KeepAlive(this);
            return ret;
            }

        /// <summary>
        /// <para>Method proxy for EndSetBit.</para>
        /// </summary>
        public Oca.Occ.DataTypes.Framework.OcaStatus EndSetBit(Oca.Occ.DataTypes.OcaUint32 handle)
            {
            Oca.Occ.DataTypes.Framework.OcaStatus ret = ((Oca.Occ.DataTypes.Framework.OcaStatus)(Module1.OcaBitstringActuatorProxyEndSetBit(((global::OcaBitstringActuatorProxy*)(Native)), ((uint)(handle)))));
            GC.KeepAlive(this);
            return ret;
            }

        /// <summary>
        /// <para>Method proxy for SetBitstring.</para>
        /// </summary>
        public Oca.Occ.DataTypes.Framework.OcaStatus SetBitstring(Oca.Occ.DataTypes.OcaBitstring bitString)
            {
            // bitString is handed to the native call as a managed object, not converted to a
            // primitive, so a null is rejected here.
            if ((bitString == null))
                {
                throw new System.ArgumentNullException("bitString");
                }
            Oca.Occ.DataTypes.Framework.OcaStatus ret = ((Oca.Occ.DataTypes.Framework.OcaStatus)(Module1.OcaBitstringActuatorProxySetBitstring(((global::OcaBitstringActuatorProxy*)(Native)), bitString)));
            // bitString is kept alive as well, so it stays reachable for the whole native call.
            GC.KeepAlive(bitString);
            GC.KeepAlive(this);
            return ret;
            }

        /// <summary>
        /// <para>Method proxy for EndSetBitstring.</para>
        /// </summary>
        public Oca.Occ.DataTypes.Framework.OcaStatus EndSetBitstring(Oca.Occ.DataTypes.OcaUint32 handle)
            {
            // Only the handle is forwarded, as uint, and the native status is returned unchanged.
            Oca.Occ.DataTypes.Framework.OcaStatus ret = ((Oca.Occ.DataTypes.Framework.OcaStatus)(Module1.OcaBitstringActuatorProxyEndSetBitstring(((global::OcaBitstringActuatorProxy*)(Native)), ((uint)(handle)))));
            GC.KeepAlive(this);
            return ret;
            }
        }
    }
