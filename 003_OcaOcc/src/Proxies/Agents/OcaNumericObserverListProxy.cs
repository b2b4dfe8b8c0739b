using System;

namespace Oca.Occ.Proxies.Agents
{
using Oca.Occ.DataTypes;
using Oca.Occ.DataTypes.Agent;
using Oca.Occ.DataTypes.Framework;
using Oca.Occ.DataTypes.Worker;
using Oca.Ocf.Interfaces;
using Oca.Occ.Proxies.Agents;
    /// <remarks>
    /// The Daemon ONo is <see cref="Oca.Occ.DataTypes.Framework.OcaMethodDescriptorDefines.OcaMD_observed.ONo">OcaMD_observed::ONo</see> 
    /// <para>
    /// The Properties roles are: 
    /// <see cref="Oca.Occ.DataTypes.Framework.OcaPropertyDescriptorDefines.OcaPD_observedProperties.Role">OcaPD_observedProperties.Role</see> 
    /// <see cref="Oca.Occ.DataTypes.Framework.OcaPropertyDescriptorDefines.OcaPD_threshold.Role">OcaPD_threshold.Role</see> 
    /// <see cref="Oca.Occ.DataTypes.Framework.OcaPropertyDescriptorDefines.OcaPD_operator.Role">OcaPD_operator.Role</see> 
    /// <see cref="Oca.Occ.DataTypes.Framework.OcaPropertyDescriptorDefines.OcaPD_twoWay.Role">OcaPD_twoWay.Role</see> 
    /// <see cref="Oca.Occ.DataTypes.Framework.OcaPropertyDescriptorDefines.OcaPD_hysteresis.Role">OcaPD_hysteresis.Role</see> 
    /// <see cref="Oca.Occ.DataTypes.Framework.OcaPropertyDescriptorDefines.OcaPD_period.Role">OcaPD_period.Role</see> 
    /// </para>
    /// <para>
    /// The Events roles are: 
    /// <see cref="Oca.Occ.DataTypes.Framework.OcaEventDescriptorDefines.OcaED_observed.Role">OcaED_observed.Role</see> 
    /// <see cref="Oca.Occ.DataTypes.Framework.OcaEventDescriptorDefines.OcaED_observations.Role">OcaED_observations.Role</see> 
    /// </para>
    /// <para>
    /// The Methods roles are: 
    /// <see cref="Oca.Occ.DataTypes.Framework.OcaMethodDescriptorDefines.OcaMD_setObservedProperties.Role">OcaMD_setObservedProperties.Role</see> 
    /// <see cref="Oca.Occ.DataTypes.Framework.OcaMethodDescriptorDefines.OcaMD_setThreshold.Role">OcaMD_setThreshold.Role</see> 
    /// <see cref="Oca.Occ.DataTypes.Framework.OcaMethodDescriptorDefines.OcaMD_setOperator.Role">OcaMD_setOperator.Role</see> 
    /// <see cref="Oca.Occ.DataTypes.Framework.OcaMethodDescriptorDefines.OcaMD_setTwoWay.Role">OcaMD_setTwoWay.Role</see> 
    /// <see cref="Oca.Occ.DataTypes.Framework.OcaMethodDescriptorDefines.OcaMD_setHysteresis.Role">OcaMD_setHysteresis.Role</see> 
    /// <see cref="Oca.Occ.DataTypes.Framework.OcaMethodDescriptorDefines.OcaMD_setPeriod.Role">OcaMD_setPeriod.Role</see> 
    /// </para>
    /// </remarks>
    public partial class OcaNumericObserverListProxy : OcaAgentProxy
    {
#region Proxy instance constructors

        /// <summary>
        /// Initializes a new proxy instance. This constructor may only
        /// be used by proxies to require proxies. This constructor will
        /// not create any native object.
        /// </summary>
        /// <param name="controller">The <see cref="Oca.Ocf.Interfaces.IOcaCommandHandlerController"/> to be used by the new proxy instance.</param>
        ///  <remarks>
        /// <para><pre style="text-align: left">
        /// OperationalClasses referenced: 
        /// OcaNumericObserverList</pre>
        /// </para>
        /// <para><pre style="text-align: left">
        /// Class Hierarchy: 
        /// OcaRoot->OcaRoot::OcaRoot::OcaWorker->OcaRoot::OcaRoot::OcaWorker::OcaAgent->OcaRoot::OcaRoot::OcaWorker::OcaAgent::OcaNumericObserverList</pre>
        /// </para>
        /// </remarks>
        protected OcaNumericObserverListProxy(IOcaCommandHandlerController controller)
            : base(controller) { }


        /// <summary>
        /// Initializes a new instance of this class.
        /// </summary>
        /// <param name="controller">The <see cref="Oca.Ocf.Interfaces.IOcaCommandHandlerController"/> to be used by the new proxy instance.</param>
        /// <param name="sessionID">Identifies the session context the object shall be constructed within.</param>
        /// <param name="targetONo">Identifies the object number the object shall have. Must not be Oca.Occ.DataTypes.Framework.OcaONo.Invalid.</param>
        /// <remarks>
        /// <para><pre style="text-align: left">
        /// OperationalClasses referenced: 
        /// OcaNumericObserverList</pre>
        /// </para>
        /// </remarks>
        public unsafe OcaNumericObserverListProxy(IOcaCommandHandlerController controller, OcaSessionID sessionID, OcaONo targetONo)
                : base(controller)
        {
            // Stays false until every check and the native setup have finished, so the finally
            // block can tell a half-built proxy from a finished one.
            bool initSucceeded = false;

            // Any exception thrown below, whether from argument checks or native setup, ends in
            // the finally block, which disposes the base so a failed constructor leaves nothing
            // behind.
            try
            {
              // The base constructor has already been handed this controller, so this check only
              // stops the native setup from getting a null controller.
              if(null == controller)
              {
                throw new System.ArgumentNullException("controller");
              }

              // An invalid session or object number is refused before any native memory is
              // allocated, so these failures never need a deallocation.
              if (OcaSessionID.Invalid == sessionID)
              {
                  throw new System.ArgumentException("The session ID should not be invalid", "sessionID");
              }

              if (OcaONo.Invalid == targetONo)
              {
                  throw new System.ArgumentException("The target object number should not be invalid", "targetONo");
              }

              // The native struct takes 24 bytes, and the same size must be passed to Deallocate;
              // if the struct layout changes, both figures must change together.
              OcaNumericObserverListProxy.NativeMethods.OcaNumericObserverListProxyStruct* pNative = (OcaNumericObserverListProxy.NativeMethods.OcaNumericObserverListProxyStruct*)NativeMethods.Allocate(24ul);

              // If setup throws after allocation, the block is freed here, because Native was
              // never assigned and the dispose path cannot reach it.
              try
              {
                  // Native stays null when the allocation returns null, so a failed allocation
                  // leaves a proxy with no native object rather than throwing here.
                  Native = (global::OcaRootProxy*)(pNative != null ? OcaNumericObserverListProxy.NativeMethods.OcaNumericObserverListProxyStructSetup(pNative, controller.op_Implicit(), (ushort)sessionID, (uint)targetONo) : (byte*)null);
              }
              catch
              {
                  if (pNative != null)
                  {
                      NativeMethods.Deallocate(pNative, 24ul);
                  }
                  // Rethrowing keeps the original exception for the caller and lets the outer
                  // finally run the base dispose.
                  throw;
              }

              // Keeps the controller and this proxy reachable until the native call has returned,
              // so neither is finalized while native code still uses them.
              GC.KeepAlive(controller);
              GC.KeepAlive(this);

              // Set last, so that a failure at any earlier step leads to the base dispose.
              initSucceeded = true;
            }
            finally
            {
              if (!initSucceeded)
              {
                  // Only the base is disposed here; the native block was already freed by the
                  // inner catch when setup failed.
                  base.Dispose(true);
              }
            }

        }

        /// <summary>
        /// Initializes a new instance of this class. This constructor is obsolete.
        /// </summary>
        /// <param name="sessionID">Session ID to thread through all transactions.</param>
        /// <param name="targetONo">ONo of target device object.</param>
        /// <remarks>
        /// <para><pre style="text-align: left">
        /// OperationalClasses referenced: 
        /// OcaNumericObserverList</pre>
        /// </para>
        /// </remarks>
        [System.Obsolete("Use the constructor version that accepts a controller instance.")]
        public OcaNumericObserverListProxy(OcaSessionID sessionID, OcaONo targetONo)
            : this(Oca.Ocf.Interfaces.DirectorInstance.Director.CommandHandlerController, sessionID, targetONo) { }


#endregion Proxy instance constructors

#region Proxy methods

        /// <summary>
        /// Complete a call to Oca.Occ.Agents.OcaNumericObserverList.SetObservedProperties.
        /// </summary>
        /// <param name="handle">Asynchronous completion handle.</param>
        /// <returns>Execution status of referenced method.</returns>
        /// <remarks>
        /// <para><pre style="text-align: left">OperationalClass: OcaNumericObserverList</pre></para>
        /// <para><pre style="text-align: left">Method Descriptor: <see cref="Oca.Occ.DataTypes.Framework.OcaMethodDescriptorDefines.OcaMD_setObservedProperties">OcaMD_setObservedProperties OHD:2.4.2.1</see></pre></para>
        /// </remarks>
        public unsafe OcaStatus EndSetObservedProperties(OcaUint32 handle)
        {
            // The handle must be one returned by the matching asynchronous begin call for
            // SetObservedProperties; the status from the device is passed back unchanged.
            OcaStatus ret = OcaNumericObserverListProxy.NativeMethods.OcaNumericObserverListProxyEndSetObservedProperties((byte*)Native
            , (uint)handle
            );

            // Without this, the proxy could be collected and finalized while the native call still
            // reads Native, after the last managed use of this.
            GC.KeepAlive(this);

            return ret;
        }

        /// <summary>
        /// Synchronous mainline for the Oca.Occ.Agents.OcaNumericObserverList.SetThreshold method.
        /// </summary>
        /// <param name="threshold">Numeric value to compare against the input to decide whether to notify.</param>
        /// <returns>Execution status of referenced method.</returns>
        /// <remarks>
        /// <para><pre style="text-align: left">OperationalClass: OcaNumericObserverList</pre></para>
        /// <para><pre style="text-align: left">Method Descriptor: <see cref="Oca.Occ.DataTypes.Framework.OcaMethodDescriptorDefines.OcaMD_setThreshold">OcaMD_setThreshold OHD:2.4.2.2</see></pre></para>
        /// </remarks>
        public unsafe OcaStatus SetThreshold(OcaFloat64 threshold)
        {
            // The threshold is sent as a plain double; any checking of its range is left to the
            // device, and the result arrives in the returned status.
            OcaStatus ret = OcaNumericObserverListProxy.NativeMethods.OcaNumericObserverListProxySetThreshold((byte*)Native
            , (double)threshold
            );

            // Keeps the proxy alive until the native call has returned, for the same reason as in
            // the other calls.
            GC.KeepAlive(this);

            return ret;
        }

        /// <summary>
        /// Complete a call to Oca.Occ.Agents.OcaNumericObserverList.SetThreshold.
        /// </summary>
        /// <param name="handle">Asynchronous completion handle.</param>
        /// <returns>Execution status of referenced method.</returns>
        /// <remarks>
        /// <para><pre style="text-align: left">OperationalClass: OcaNumericObserverList</pre></para>
        /// <para><pre style="text-align: left">Method Descriptor: <see cref="Oca.Occ.DataTypes.Framework.OcaMethodDescriptorDefines.OcaMD_setThreshold">OcaMD_setThreshold OHD:2.4.2.2</see></pre></para>
        /// </remarks>
        public unsafe OcaStatus EndSetThreshold(OcaUint32 handle)
        {
            OcaStatus ret = OcaNumericObserverListProxy.NativeMethods.OcaNumericObserverListProxyEndSetThreshold((byte*)Native
            , (uint)handle
            );

            GC.KeepAlive(this);

            return ret;
        }

        /// <summary>
        /// Synchronous mainline for the Oca.Occ.Agents.OcaNumericObserverList.SetOperator method.
        /// </summary>
        /// <param name="oper">Relational operator used to compare observed inputs against threshold.</param>
        /// <returns>Execution status of referenced method.</returns>
        /// <remarks>
        /// <para><pre style="text-align: left">OperationalClass: OcaNumericObserverList</pre></para>
        /// <para><pre style="text-align: left">Method Descriptor: <see cref="Oca.Occ.DataTypes.Framework.OcaMethodDescriptorDefines.OcaMD_setOperator">OcaMD_setOperator OHD:2.4.2.3</see></pre></para>
        /// </remarks>
        public unsafe OcaStatus SetOperator(OcaRelationalOperator oper)
        {
            // The operator enum is passed to native code unconverted, so its underlying values
            // must stay in step with the native definition.
            OcaStatus ret = OcaNumericObserverListProxy.NativeMethods.OcaNumericObserverListProxySetOperator((byte*)Native
            , oper
            );

            GC.KeepAlive(this);

            return ret;
        }

        /// <summary>
        /// Complete a call to Oca.Occ.Agents.OcaNumericObserverList.SetOperator.
        /// </summary>
        /// <param name="handle">Asynchronous completion handle.</param>
        /// <returns>Execution status of referenced method.</returns>
        /// <remarks>
        /// <para><pre style="text-align: left">OperationalClass: OcaNumericObserverList</pre></para>
        /// <para><pre style="text-align: left">Method Descriptor: <see cref="Oca.Occ.DataTypes.Framework.OcaMethodDescriptorDefines.OcaMD_setOperator">OcaMD_setOperator OHD:2.4.2.3</see></pre></para>
        /// </remarks>
        public unsafe OcaStatus EndSetOperator(OcaUint32 handle)
        {
            OcaStatus ret = OcaNumericObserverListProxy.NativeMethods.OcaNumericObserverListProxyEndSetOperator((byte*)Native
            , (uint)handle
            );

            GC.KeepAlive(this);

            return ret;
        }

        /// <summary>
        /// Synchronous mainline for the Oca.Occ.Agents.OcaNumericObserverList.SetTwoWay method.
        /// </summary>
        /// <param name="twoWay">Whether notification should occur on both rising and falling edges of the threshold or just the rising edge.</param>
        /// <returns>Execution status of referenced method.</returns>
        /// <remarks>
        /// <para><pre style="text-align: left">OperationalClass: OcaNumericObserverList</pre></para>
        /// <para><pre style="text-align: left">Method Descriptor: <see cref="Oca.Occ.DataTypes.Framework.OcaMethodDescriptorDefines.OcaMD_setTwoWay">OcaMD_setTwoWay OHD:2.4.2.4</see></pre></para>
        /// </remarks>
        public unsafe OcaStatus SetTwoWay(OcaBoolean twoWay)
        {
            // The boolean is cast before the native call; the proxy does not check the value.
            OcaStatus ret = OcaNumericObserverListProxy.NativeMethods.OcaNumericObserverListProxySetTwoWay((byte*)Native
            , (bool)twoWay
            );

            GC.KeepAlive(this);

            return ret;
        }

        /// <summary>
        /// Complete a call to Oca.Occ.Agents.OcaNumericObserverList.SetTwoWay.
        /// </summary>
        /// <param name="handle">Asynchronous completion handle.</param>
        /// <returns>Execution status of referenced method.</returns>
        /// <remarks>
        /// <para><pre style="text-align: left">OperationalClass: OcaNumericObserverList</pre></para>
        /// <para><pre style="text-align: left">Method Descriptor: <see cref="Oca.Occ.DataTypes.Framework.OcaMethodDescriptorDefines.OcaMD_setTwoWay">OcaMD_setTwoWay OHD:2.4.2.4</see></pre></para>
        /// </remarks>
        public unsafe OcaStatus EndSetTwoWay(OcaUint32 handle)
        {
            OcaStatus ret = OcaNumericObserverListProxy.NativeMethods.OcaNumericObserverListProxyEndSetTwoWay((byte*)Native
            , (uint)handle
            );

            GC.KeepAlive(this);

            return ret;
        }

        /// <summary>
        /// Synchronous mainline for the Oca.Occ.Agents.OcaNumericObserverList.SetHysteresis method.
        /// </summary>
        /// <param name="hysteresis">Buffer zone around the threshold. Typically used to avoid notification buildups around noisy edges. Must be &gt;= 0.0.</param>
        /// <returns>Execution status of referenced method.</returns>
        /// <remarks>
        /// <para><pre style="text-align: left">OperationalClass: OcaNumericObserverList</pre></para>
        /// <para><pre style="text-align: left">Method Descriptor: <see cref="Oca.Occ.DataTypes.Framework.OcaMethodDescriptorDefines.OcaMD_setHysteresis">OcaMD_setHysteresis OHD:2.4.2.5</see></pre></para>
        /// </remarks>
        public unsafe OcaStatus SetHysteresis(OcaFloat64 hysteresis)
        {
            // The documented rule that hysteresis must be at least 0.0 is not checked here; a
            // negative value is sent as it is and only the returned status shows a rejection.
            OcaStatus ret = OcaNumericObserverListProxy.NativeMethods.OcaNumericObserverListProxySetHysteresis((byte*)Native
            , (double)hysteresis
            );

            GC.KeepAlive(this);

            return ret;
        }

        /// <summary>
        /// Complete a call to Oca.Occ.Agents.OcaNumericObserverList.SetHysteresis.
        /// </summary>
        /// <param name="handle">Asynchronous completion handle.</param>
        /// <returns>Execution status of referenced method.</returns>
        /// <remarks>
        /// <para><pre style="text-align: left">OperationalClass: OcaNumericObserverList</pre></para>
        /// <para><pre style="text-align: left">Method Descriptor: <see cref="Oca.Occ.DataTypes.Framework.OcaMethodDescriptorDefines.OcaMD_setHysteresis">OcaMD_setHysteresis OHD:2.4.2.5</see></pre></para>
        /// </remarks>
        public unsafe OcaStatus EndSetHysteresis(OcaUint32 handle)
        {
            OcaStatus ret = OcaNumericObserverListProxy.NativeMethods.OcaNumericObserverListProxyEndSetHysteresis((byte*)Native
            , (uint)handle
            );

            GC.KeepAlive(this);

            return ret;
        }

        /// <summary>
        /// Synchronous mainline for the Oca.Occ.Agents.OcaNumericObserverList.SetPeriod method.
        /// </summary>
        /// <param name="period">Period at which the threshold should be applied to incoming data.</param>
        /// <returns>Execution status of referenced method.</returns>
        /// <remarks>
        /// <para><pre style="text-align: left">OperationalClass: OcaNumericObserverList</pre></para>
        /// <para><pre style="text-align: left">Method Descriptor: <see cref="Oca.Occ.DataTypes.Framework.OcaMethodDescriptorDefines.OcaMD_setPeriod">OcaMD_setPeriod OHD:2.4.2.6</see></pre></para>
        /// </remarks>
        public unsafe OcaStatus SetPeriod(OcaTimeInterval period)
        {
            // The period is narrowed to a float, so a value needing double precision loses digits
            // before it is sent.
            OcaStatus ret = OcaNumericObserverListProxy.NativeMethods.OcaNumericObserverListProxySetPeriod((byte*)Native
            , (float)period
            );

            GC.KeepAlive(this);

            return ret;
        }

        /// <summary>
        /// Complete a call to Oca.Occ.Agents.OcaNumericObserverList.SetPeriod.
        /// </summary>
        /// <param name="handle">Asynchronous completion handle.</param>
        /// <returns>Execution status of referenced method.</returns>
        /// <remarks>
        /// <para><pre style="text-align: left">OperationalClass: OcaNumericObserverList</pre></para>
        /// <para><pre style="text-align: left">Method Descriptor: <see cref="Oca.Occ.DataTypes.Framework.OcaMethodDescriptorDefines.OcaMD_setPeriod">OcaMD_setPeriod OHD:2.4.2.6</see></pre></para>
        /// </remarks>
        public unsafe OcaStatus EndSetPeriod(OcaUint32 handle)
        {
            OcaStatus ret = OcaNumericObserverListProxy.NativeMethods.OcaNumericObserverListProxyEndSetPeriod((byte*)Native
            , (uint)handle
            );

            GC.KeepAlive(this);

            return ret;
        }

#endregion Proxy methods

    }
}
