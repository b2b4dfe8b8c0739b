using System;

namespace Oca.Occ.Proxies.Agents
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Agent = Oca.Occ.DataTypes.Agent;
    using Worker = Oca.Occ.DataTypes.Worker;

    /// <summary>
    /// This represents a proxy object for an remote object that implements the OcaNumericObserver interface.
    /// </summary>
    public class OcaNumericObserverProxy : OcaAgentProxy
    {
        /// <summary>
        /// Constructs an OcaNumericObserverProxy object.
        /// An OcaNumericObserverProxy is constructed when a client
        /// needs to access the remote OcaNumericObserver object with object
        /// number targetONo over the OcaController represented by controller.
        /// </summary>
        /// <param name="controller">OcaController to be used when accessing the remote agent.</param>
        protected OcaNumericObserverProxy(Ocf.Interfaces.IOcaCommandHandlerController controller)
            : base(controller)
        {
        }

        /// <summary>
        /// Constructs an OcaNumericObserverProxy object.
        /// An OcaNumericObserverProxy is constructed when a client
        /// needs to access the remote OcaNumericObserver object with object
        /// number targetONo over the OcaController represented by controller.
        /// </summary>
        /// <param name="controller">OcaController to be used when accessing the remote agent.</param>
        /// <param name="sessionID">ID of the session context originating the call.</param>
        /// <param name="targetONo">Object number of the target object for the call.</param>
        public OcaNumericObserverProxy(Ocf.Interfaces.IOcaCommandHandlerController controller,
                           OcaSessionID sessionID,
                           OcaONo targetONo)
            : base(controller)
        {
            // Any failure below, including the argument checks, reaches the catch that disposes
            // the partly built proxy before rethrowing, so the base class never keeps a
            // half-initialised native handle.
            try
            {
                if (null == controller)
                {
                    throw new ArgumentNullException("controller");
                }

                // The session and object number are validated before any native memory is
                // allocated, so rejected arguments never leave a native allocation behind.
                if (OcaSessionID.Invalid == sessionID)
                {
                    throw new ArgumentException("The session ID should not be invalid", "sessionID");
                }

                if (OcaONo.Invalid == targetONo)
                {
                    throw new ArgumentException("The target object number should not be invalid", "targetONo");
                }

                unsafe
                {
                    // The native proxy object is allocated here as a raw 24-byte block and
                    // constructed in place by the call below, so the size must match what
                    // ConstructNumericObserverProxy expects.
                    global::OcaNumericObserverProxy* newRemoteObject = (global::OcaNumericObserverProxy*)Module1.@new( 24ul );
                    global::OcaNumericObserverProxy* nativeProxy;
                    // The flag stays false only if the in-place construction throws; that is the
                    // one case where the raw block is released here instead of by the proxy's
                    // disposal.
                    bool constructed = false;
                    try
                    {
                        if ( newRemoteObject != null)
                        {
                            nativeProxy = Module1.ConstructNumericObserverProxy(newRemoteObject, (global::IOcaCommandHandlerController*)controller.op_Implicit(), (ushort)sessionID, (uint)targetONo);
                        }
                        else
                        {
                            // If the allocation returned null no constructor runs and Native ends
                            // up null rather than an exception being raised here.
                            nativeProxy = null;
                        }
                        constructed = true;
                    }
                    finally
                    {
                        if( !constructed )
                        {
                            // Release uses the same 24-byte size as the allocation above; the two
                            // sizes must be changed together.
                            Module1.delete( newRemoteObject, 24ul );
                        }
                    }

                    // Once assigned, ownership of the native object passes to the base proxy,
                    // whose disposal releases it.
                    Native = (global::OcaRootProxy*)nativeProxy;
                }

                // Keeps the controller and this proxy reachable until the native constructor has
                // finished using their native pointers.
                GC.KeepAlive(controller);
                GC.KeepAlive(this);
            }
            catch
            {
                // Disposes whatever native state was set up before the failure, then rethrows the
                // original exception unchanged.
                Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Constructs an OcaNumericObserverProxy object.
        /// An OcaNumericObserverProxy is constructed when a client
        /// needs to access the remote OcaNumericObserver object with object
        /// number targetONo over the OcaController represented by controller.
        /// </summary>
        /// <param name="sessionID">ID of the session context originating the call.</param>
        /// <param name="targetONo">Object number of the target object for the call.</param>
        [Obsolete("Use the constructor version that accepts a controller instance.")]
        public OcaNumericObserverProxy(OcaSessionID sessionID, OcaONo targetONo)
            : this(Ocf.Interfaces.DirectorInstance.Director.CommandHandlerController, sessionID, targetONo)
        {
        }

        #region OcaNumericObserver methods

        #region SetObservedProperty

        /// <summary>
        /// Sets the observed property.
        /// </summary>
        /// <param name="property">The property to be observed</param>
        public unsafe OcaStatus SetObservedProperty(OcaProperty property)
        {
            // The cast to object forces a reference comparison, so any overloaded equality
            // operator on OcaProperty is not used for the null check.
            if (null == (object)property)
            {
                throw new ArgumentNullException("property");
            }

            // The native status is narrowed to a byte before being cast to OcaStatus, so only the
            // low byte of the native result is kept.
            OcaStatus retVal = (OcaStatus)(byte)(int)Module1.NumericObserverSetObservedProperty((global::OcaNumericObserverProxy*)Native, (global::OcaProperty*)property.op_Implicit());

            // Keeps the managed property alive until the native call has finished reading the
            // pointer taken from it.
            GC.KeepAlive(property);
            // Keeps this proxy, and so its Native pointer, alive for the duration of the native
            // call.
            GC.KeepAlive(this);

            return retVal;
        }

        /// <summary>
        /// Completes the SetObservedProperty operation.
        /// </summary>
        /// <param name="handle">Handle for the SetObservedProperty operation</param>
        public unsafe OcaStatus EndSetObservedProperty(OcaUint32 handle)
        {
            // The handle identifies an operation started earlier; this call only collects its
            // status.
            OcaStatus retVal = (OcaStatus)(byte)(int)Module1.NumericObserverEndSetObservedProperty((global::OcaNumericObserverProxy*)Native, (uint)handle);

            GC.KeepAlive(this);

            return retVal;
        }

        #endregion // SetObservedProperty

        #region SetThreshold

        /// <summary>
        /// Sets the threshold for determining the comparison result between the observed property value and the threshold.
        /// </summary>
        /// <param name="threshold">The new threshold.</param>
        public unsafe OcaStatus SetThreshold(OcaFloat64 threshold)
        {
            OcaStatus retVal = (OcaStatus)(byte)(int)Module1.NumericObserverSetThreshold((global::OcaNumericObserverProxy*)Native, (double)threshold);

            GC.KeepAlive(this);

            return retVal;
        }

        /// <summary>
        /// Completes the SetThreshold operation.
        /// </summary>
        /// <param name="handle">Handle for the SetThreshold operation</param>
        public unsafe OcaStatus EndSetThreshold(OcaUint32 handle)
        {
            OcaStatus retVal = (OcaStatus)(byte)(int)Module1.NumericObserverEndSetThreshold((global::OcaNumericObserverProxy*)Native, (uint)handle);

            GC.KeepAlive(this);

            return retVal;
        }

        #endregion // SetThreshold

        #region SetOperator

        /// <summary>
        /// Sets the comparison operator.
        /// </summary>
        /// <param name="oper">The comparison operator</param>
        public unsafe OcaStatus SetOperator(Agent.OcaRelationalOperator oper)
        {
            OcaStatus retVal = (OcaStatus)(byte)(int)Module1.NumericObserverSetOperator((global::OcaNumericObserverProxy*)Native, oper);

            GC.KeepAlive(this);

            return retVal;
        }

        /// <summary>
        /// Completes the SetOperator operation.
        /// </summary>
        /// <param name="handle">Handle for the SetOperator operation</param>
        public unsafe OcaStatus EndSetOperator(OcaUint32 handle)
        {
            OcaStatus retVal = (OcaStatus)(byte)(int)Module1.NumericObserverEndSetOperator((global::OcaNumericObserverProxy*)Native, (uint)handle);

            GC.KeepAlive(this);

            return retVal;
        }

        #endregion // SetOperator

        #region SetTwoWay

        /// <summary>
        /// Sets whether comparison is two way or one way.
        /// </summary>
        /// <param name="twoWay">Whether comparison is two way</param>
        public unsafe OcaStatus SetTwoWay(OcaBoolean twoWay)
        {
            OcaStatus retVal = (OcaStatus)(byte)(int)Module1.NumericObserverSetTwoWay((global::OcaNumericObserverProxy*)Native, (bool)twoWay);

            GC.KeepAlive(this);

            return retVal;
        }

        /// <summary>
        /// Completes the SetTwoWay operation.
        /// </summary>
        /// <param name="handle">Handle for the SetTwoWay operation</param>
        public unsafe OcaStatus EndSetTwoWay(OcaUint32 handle)
        {
            OcaStatus retVal = (OcaStatus)(byte)(int)Module1.NumericObserverEndSetTwoWay((global::OcaNumericObserverProxy*)Native, (uint)handle);

            GC.KeepAlive(this);

            return retVal;
        }

        #endregion // SetTwoWay

        #region SetHysteresis

        /// <summary>
        /// Sets the hysteresis. Frequent notifications can happen if the observed property is close to the threshold.
        /// This can be avoided by defining a band or hysteresis around the threshold and specifying that a notification
        /// should be sent only when the value of the observed property moves outside the band.
        /// The comparison operation will be performed using the higher limit of the hysteresis band from a 'less then'
        /// or 'less then or equal to' relation, and using the lower limit from a 'greater then' or 'greater then or
        /// equal to' relation.
        /// </summary>
        /// <param name="hysteresis">Hysteresis value</param>
        public unsafe OcaStatus SetHysteresis(OcaFloat64 hysteresis)
        {
            OcaStatus retVal = (OcaStatus)(byte)(int)Module1.NumericObserverSetHysteresis((global::OcaNumericObserverProxy*)Native, (double)hysteresis);

            GC.KeepAlive(this);

            return retVal;
        }

        /// <summary>
        /// Completes the SetHysteresis operation.
        /// </summary>
        /// <param name="handle">Handle for the SetHysteresis operation</param>
        public unsafe OcaStatus EndSetHysteresis(OcaUint32 handle)
        {
            OcaStatus retVal = (OcaStatus)(byte)(int)Module1.NumericObserverEndSetHysteresis((global::OcaNumericObserverProxy*)Native, (uint)handle);

            GC.KeepAlive(this);

            return retVal;
        }

        #endregion // SetHysteresis

        #region SetPeriod

        /// <summary>
        /// Sets the period between sample observations.
        /// </summary>
        /// <param name="period">The period between samples</param>
        public unsafe OcaStatus SetPeriod(Worker.OcaTimeInterval period)
        {
            // The interval is converted to a single-precision float for the native call, so
            // precision beyond float is lost.
            OcaStatus retVal = (OcaStatus)(byte)(int)Module1.NumericObserverSetPeriod((global::OcaNumericObserverProxy*)Native, (float)period);

            GC.KeepAlive(this);

            return retVal;
        }

        /// <summary>
        /// Completes the SetPeriod operation.
        /// </summary>
        /// <param name="handle">Handle for the SetPeriod operation</param>
        public unsafe OcaStatus EndSetPeriod(OcaUint32 handle)
        {
            OcaStatus retVal = (OcaStatus)(byte)(int)Module1.NumericObserverEndSetPeriod((global::OcaNumericObserverProxy*)Native, (uint)handle);

            GC.KeepAlive(this);

            return retVal;
        }

        #endregion // SetPeriod

        #endregion // OcaNumericObserver methods
    }

} // namespace Oca.Occ.Proxies.Agents
