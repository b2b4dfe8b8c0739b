using System;
using System.Diagnostics.CodeAnalysis;
using Oca.Occ.DataTypes;
using Oca.Occ.DataTypes.Framework;
using Oca.Ocf.Interfaces;


namespace Oca.Occ.Proxies.Workers.Actuators
    {
    /// <summary>
    /// <para>Proxy class for OcaActuator.</para>
    /// </summary>
    [SuppressMessage("StyleCop.CSharp.SpacingRules", "SA1001:CommasMustBeSpacedCorrectly", Justification = "False positive.")]
    public unsafe class OcaActuatorProxy : Oca.Occ.Proxies.Workers.OcaWorkerProxy
        {
        /// <summary>
        /// <para>Constructor.</para>
        /// <para>This constructor does NOT initialise the native pointer. Derived classes that use this constructor should set Native to the address of their own native counterpart.</para>
        /// </summary>
        protected OcaActuatorProxy(Oca.Ocf.Interfaces.IOcaCommandHandlerController controller)
            : base(controller)
            {
            }

        /// <summary>
        /// <para>Constructor.</para>
        /// </summary>
        public OcaActuatorProxy(Oca.Ocf.Interfaces.IOcaCommandHandlerController controller, Oca.Occ.DataTypes.Framework.OcaSessionID sessionID, Oca.Occ.DataTypes.Framework.OcaONo targetONo)
            : base(controller)
            {
            // Stays false until every step has completed; the finally block uses it to tear down a
            // partly built proxy.
            bool init_succeeded = false;
            
            try
                {
                // Checked inside the try, so a rejected argument still runs the cleanup in the
                // finally block.
                if ((controller == null))
                    {
                    throw new System.ArgumentNullException("controller");
                    }
                // A session ID equal to OcaSessionID.Invalid is rejected before any native memory
                // is allocated.
                if ((Oca.Occ.DataTypes.Framework.OcaSessionID.Invalid == sessionID))
                    {
                    throw new System.ArgumentException("The session ID should not be invalid", "sessionID");
                    }
                if ((Oca.Occ.DataTypes.Framework.OcaONo.Invalid == targetONo))
                    {
                    throw new System.ArgumentException("The target object number should not be invalid", "targetONo");
                    }
                // Allocates 24 bytes of native storage for the native proxy; the delete call below
                // must pass the same size.
                global::OcaActuatorProxy* pNative_ = ((global::OcaActuatorProxy*)(Module1.@new(24ul)));
                // Stays false until the native construct call returns, so an exception during
                // construction frees the allocation.
                bool construct_succeeded = false;
                global::OcaActuatorProxy* pConstructed_;
                try
                    {
                    // If allocation returned null, the construct call is skipped and null is
                    // carried forward.
                    if ((null != pNative_))
                        {
                        pConstructed_ = Module1.OcaActuatorProxyConstruct(pNative_, controller, ((ushort)(sessionID)), ((uint)(targetONo)));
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
                        // Frees only the raw allocation with the same 24-byte size; reached only
                        // when construction threw.
                        Module1.delete(((void*)(pNative_)), 24ul);
                        }
                    }
                // Native takes ownership of the constructed object, so from here on the base
                // Dispose is responsible for it.
                Native = ((global::OcaRootProxy*)(pConstructed_));

                // Initialisation of this object succeeded, so keep it alive (because there are references to it inside the native module).
                GC.KeepAlive(controller);
                // Keeps this object reachable until initialisation is complete, because the native
                // side already refers to it.
                GC.KeepAlive(this);
                init_succeeded = true;
                }
            finally
                {
                if (!init_succeeded)
                    {
                    // Runs on any failure above, including argument checks, so the base can
                    // release whatever it already holds.
                    base.Dispose(true);
                    }
                }
            }

        /// <summary>
        /// <para>Constructor.</para>
        /// <para>This version of the constructor is obsolete. Use the version that requires the command handler controller object.</para>
        /// </summary>
        [Obsolete("Use the constructor version that accepts a controller instance.")]
        public OcaActuatorProxy(Oca.Occ.DataTypes.Framework.OcaSessionID sessionID, Oca.Occ.DataTypes.Framework.OcaONo targetONo)
            : this(Oca.Ocf.Interfaces.DirectorInstance.Director.CommandHandlerController, sessionID, targetONo)
            {
            }
        }
    }
