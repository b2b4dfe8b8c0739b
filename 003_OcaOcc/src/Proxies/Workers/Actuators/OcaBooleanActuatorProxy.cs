/*
 * Wraps a native OcaBooleanActuator proxy so managed code can set the actuator's boolean setting.
 * The public constructor validates its arguments, allocates and constructs the native counterpart
 * through Module1, and stores it in the inherited Native pointer. SetSetting and EndSetSetting
 * need that pointer, so they may only be called after construction. Each casts Native, forwards
 * its argument as a primitive and returns the native status as OcaStatus.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Oca.Occ.DataTypes;
using Oca.Occ.DataTypes.Framework;
using Oca.Ocf.Interfaces;


namespace Oca.Occ.Proxies.Workers.Actuators
    {
    /// <summary>
    /// <para>Proxy class for OcaBooleanActuator.</para>
    /// </summary>
    [SuppressMessage("StyleCop.CSharp.SpacingRules", "SA1001:CommasMustBeSpacedCorrectly", Justification = "False positive.")]
    public unsafe class OcaBooleanActuatorProxy : Oca.Occ.Proxies.Workers.Actuators.OcaBasicActuatorProxy
        {
        /// <summary>
        /// <para>Constructor.</para>
        /// <para>This constructor does NOT initialise the native pointer. Derived classes that use this constructor should set Native to the address of their own native counterpart.</para>
        /// </summary>
        protected OcaBooleanActuatorProxy(Oca.Ocf.Interfaces.IOcaCommandHandlerController controller)
            : base(controller)
            {
            }

        /// <summary>
        /// <para>Constructor.</para>
        /// </summary>
        public OcaBooleanActuatorProxy(Oca.Ocf.Interfaces.IOcaCommandHandlerController controller, Oca.Occ.DataTypes.Framework.OcaSessionID sessionID, Oca.Occ.DataTypes.Framework.OcaONo targetONo)
            : base(controller)
            {
            // init_succeeded is set only after every step has passed, so any exception leaves it
            // false and the outer finally disposes the partly built proxy.
            bool init_succeeded = false;
            
            try
                {
                // The argument checks run inside the outer try, so a rejected argument still
                // releases what the base constructor set up.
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
                // The byte count passed to Module1.@new must match the one passed to
                // Module1.delete below.
                global::OcaBooleanActuatorProxy* pNative_ = ((global::OcaBooleanActuatorProxy*)(Module1.@new(24ul)));
                bool construct_succeeded = false;
                global::OcaBooleanActuatorProxy* pConstructed_;
                try
                    {
                    // A null allocation skips construction and leaves pConstructed_ null.
                    if ((null != pNative_))
                        {
                        // sessionID and targetONo are narrowed to ushort and uint for the native
                        // call.
                        pConstructed_ = Module1.OcaBooleanActuatorProxyConstruct(pNative_, controller, ((ushort)(sessionID)), ((uint)(targetONo)));
                        }
                    else
                        {
                        pConstructed_ = null;
                        }
                    construct_succeeded = true;
                    }
                finally
                    {
                    // This is reached only if the native construct call throws, so the raw memory
                    // is freed with delete because no object exists yet.
                    if (!construct_succeeded)
                        {
                        Module1.delete(((void*)(pNative_)), 24ul);
                        }
                    }
                // Native is stored as the root proxy pointer type, and the methods below cast it
                // back.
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
        public OcaBooleanActuatorProxy(Oca.Occ.DataTypes.Framework.OcaSessionID sessionID, Oca.Occ.DataTypes.Framework.OcaONo targetONo)
            : this(Oca.Ocf.Interfaces.DirectorInstance.Director.CommandHandlerController, sessionID, targetONo)
            {
            }

        /// <summary>
        /// <para>Method proxy for SetSetting.</para>
        /// </summary>
        public Oca.Occ.DataTypes.Framework.OcaStatus SetSetting(Oca.Occ.DataTypes.OcaBoolean setting)
            {
            // The OcaBoolean setting is converted to bool for the native call, and the numeric
            // result is cast back to OcaStatus.
            Oca.Occ.DataTypes.Framework.OcaStatus ret = ((Oca.Occ.DataTypes.Framework.OcaStatus)(Module1.OcaBooleanActuatorProxySetSetting(((global::OcaBooleanActuatorProxy*)(Native)), ((bool)(setting)))));
            // This keeps the proxy reachable until the native call has returned.
            GC.KeepAlive(this);
            return ret;
            }

        /// <summary>
        /// <para>Method proxy for EndSetSetting.</para>
        /// </summary>
        public Oca.Occ.DataTypes.Framework.OcaStatus EndSetSetting(Oca.Occ.DataTypes.OcaUint32 handle)
            {
            // The handle is passed on as uint, and the native status is returned unchanged.
            Oca.Occ.DataTypes.Framework.OcaStatus ret = ((Oca.Occ.DataTypes.Framework.OcaStatus)(Module1.OcaBooleanActuatorProxyEndSetSetting(((global::OcaBooleanActuatorProxy*)(Native)), ((uint)(handle)))));
            GC.KeepAlive(this);
            return ret;
            }
        }
    }
