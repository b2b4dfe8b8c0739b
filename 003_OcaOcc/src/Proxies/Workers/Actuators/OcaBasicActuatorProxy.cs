using System;
using System.Diagnostics.CodeAnalysis;
using Oca.Occ.DataTypes;
using Oca.Occ.DataTypes.Framework;
using Oca.Ocf.Interfaces;


namespace Oca.Occ.Proxies.Workers.Actuators
    {
    /// <summary>
    /// <para>Proxy class for OcaBasicActuator.</para>
    /// </summary>
    [SuppressMessage("StyleCop.CSharp.SpacingRules", "SA1001:CommasMustBeSpacedCorrectly", Justification = "False positive.")]
    public unsafe class OcaBasicActuatorProxy : Oca.Occ.Proxies.Workers.Actuators.OcaActuatorProxy
        {
        /// <summary>
        /// <para>Constructor.</para>
        /// <para>This constructor does NOT initialise the native pointer. Derived classes that use this constructor should set Native to the address of their own native counterpart.</para>
        /// </summary>
        protected OcaBasicActuatorProxy(Oca.Ocf.Interfaces.IOcaCommandHandlerController controller)
            : base(controller)
            {
            }

        /// <summary>
        /// <para>Constructor.</para>
        /// </summary>
        public OcaBasicActuatorProxy(Oca.Ocf.Interfaces.IOcaCommandHandlerController controller, Oca.Occ.DataTypes.Framework.OcaSessionID sessionID, Oca.Occ.DataTypes.Framework.OcaONo targetONo)
            : base(controller)
            {
            // Stays false until every step has completed; the finally block uses it to dispose a
            // partly built proxy.
            bool init_succeeded = false;
            
            try
                {
                // Checked inside the try, so a rejected argument still runs the cleanup below.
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
                // Allocates 24 bytes of native storage; the matching delete call uses the same
                // size.
                global::OcaBasicActuatorProxy* pNative_ = ((global::OcaBasicActuatorProxy*)(Module1.@new(24ul)));
                // Guards the raw allocation: it is freed only if the construct call throws.
                bool construct_succeeded = false;
                global::OcaBasicActuatorProxy* pConstructed_;
                try
                    {
                    // On a null allocation the construct call is skipped and null is carried
                    // forward.
                    if ((null != pNative_))
                        {
                        pConstructed_ = Module1.OcaBasicActuatorProxyConstruct(pNative_, controller, ((ushort)(sessionID)), ((uint)(targetONo)));
                        }
                    else
                        {
                        pConstructed_ = null;
                        }
                    construct_succeeded = true;
                    }
                finally
                    {
                    if (!construct_succeeded)
                        {
                        // Frees the raw block with the same 24-byte size when construction failed.
                        Module1.delete(((void*)(pNative_)), 24ul);
                        }
                    }
                // From here on the base class owns the native object and releases it on Dispose.
                Native = ((global::OcaRootProxy*)(pConstructed_));

                // Initialisation of this object succeeded, so keep it alive (because there are references to it inside the native module).
                GC.KeepAlive(controller);
                // Keeps this object alive through the end of initialisation, because native code
                // already holds a reference to it.
                GC.KeepAlive(this);
                init_succeeded = true;
                }
            finally
                {
                if (!init_succeeded)
                    {
                    // Undoes any partial setup when an argument check or a native step threw.
                    base.Dispose(true);
                    }
                }
            }

        /// <summary>
        /// <para>Constructor.</para>
        /// <para>This version of the constructor is obsolete. Use the version that requires the command handler controller object.</para>
        /// </summary>
        [Obsolete("Use the constructor version that accepts a controller instance.")]
        public OcaBasicActuatorProxy(Oca.Occ.DataTypes.Framework.OcaSessionID sessionID, Oca.Occ.DataTypes.Framework.OcaONo targetONo)
            : this(Oca.Ocf.Interfaces.DirectorInstance.Director.CommandHandlerController, sessionID, targetONo)
            {
            }
        }
    }
