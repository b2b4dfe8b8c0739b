using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime;
using OCA = Oca;
using NO = Oca.Occ;
using Oca.Occ.DataTypes.Framework;
using Oca.Occ.DataTypes.Worker;
using OCP = Oca.Occ.Proxies;
using OCPA = Oca.Occ.Proxies.Workers.Actuators;
using OCF = Oca.Ocf;
using OCPW = Oca.Occ.Proxies.Workers;

namespace Oca.Occ.Proxies.Workers.Actuators
{
    /// <summary>
    /// <para>
    /// Proxy class for an instance of <see cref="Oca.Occ.ControlClasses.Workers.Actuators.OcaFilterArbitraryCurve"/> and all derived types.
    /// </para>
    /// <para>
    /// Provides convenient access to the OCP.1 API for a remote instance of an <see cref="Oca.Occ.ControlClasses.Workers.Actuators.OcaFilterArbitraryCurve"/> object.
    /// </para>
    /// </summary>
    /// <remarks>
    /// <para>
    /// Instances of this class are responsible for accessing the services exhibited by an instance of <see cref="Oca.Occ.ControlClasses.Workers.Actuators.OcaFilterArbitraryCurve"/>. This class is capable
    /// of contructing, transmitting, and processing OCP.1 communications pursuant to the <see cref="Oca.Occ.ControlClasses.Workers.Actuators.OcaFilterArbitraryCurve"/> definition.
    /// </para>
    /// <note>
    /// This class is one possible realization of an <see cref="Oca.Ocf.Interfaces.IOcaProxy">OCP.1 Proxy</see>.
    /// </note>
    /// </remarks>
    public class OcaFilterArbitraryCurveProxy : OCPA.OcaActuatorProxy
    {
        /// <summary>
        /// Protected constructor for subclasses.
        /// </summary>
        /// <param name="controller">Director instance that will be managing this Proxy. Cannot be null.</param>
        protected OcaFilterArbitraryCurveProxy(OCF.Interfaces.IOcaCommandHandlerController controller) : base(controller)
        {
        }

        /// <summary>
        /// Constructs an instance of <see cref="OcaFilterArbitraryCurveProxy"/> to manage a remote object instance.
        /// </summary>
        /// <param name="controller">Director instance that this Proxy will be assigned. Cannot be null.</param>
        /// <param name="sessionID">Session on which the remote object is being exposed for OCP.1 communications.</param>
        /// <param name="targetONo">Object number of the remote object being managed by this Proxy instance.</param>
        /// <exception cref="ArgumentNullException">If <paramref name="controller"/> is null.</exception>
        /// <exception cref="ArgumentException">If <paramref name="sessionID"/> is invalid, or if <paramref name="targetONo"/> is invalid.</exception>
        public OcaFilterArbitraryCurveProxy(OCF.Interfaces.IOcaCommandHandlerController controller, OcaSessionID sessionID, OcaONo targetONo) : base(controller)
        {
            // Stays false until every step has succeeded. The finally block relies on this to
            // dispose a partially built proxy on any exception.
            bool success = false;
            try
            {
                // The base constructor has already run with this controller, but the explicit
                // check still throws ArgumentNullException before any native allocation.
                if (null == controller)
                {
                    throw new ArgumentNullException("controller");
                }

                // Rejected before allocation so that an invalid session never reaches the native
                // constructor.
                if (OcaSessionID.Invalid == sessionID)
                {
                    throw new ArgumentException("The session ID should not be invalid", "sessionID");
                }

                // Same rule for the object number: OcaONo.Invalid is refused up front.
                if (OcaONo.Invalid == targetONo)
                {
                    throw new ArgumentException("The target object number should not be invalid", "targetONo");
                }

                // The native object is allocated in two steps: raw memory of 24 bytes first, then
                // construction in place. This way a throwing constructor can hand the memory back.
                unsafe
                {

                    //Create new native proxy object
                    global::OcaFilterArbitraryCurveProxy* tmp = (global::OcaFilterArbitraryCurveProxy*)native.@new(24UL);
                    // Receives the constructed native proxy. It is null if the raw allocation
                    // returned null.
                    global::OcaFilterArbitraryCurveProxy* created;
                    // Set only after the in-place constructor returns. If it throws, the finally
                    // below frees the raw block.
                    bool constructed = false;
                    
                    try
                    {
                        // The constructor runs only on non-null memory. The controller, session
                        // and object number are passed as their native forms.
                        created = tmp == null ? null : native.OcaFilterArbitraryCurveProxy(
                            tmp,
                            (global::IOcaCommandHandlerController*)controller.op_Implicit(),
                            (ushort)sessionID,
                            (uint)targetONo);
                        // Past this point the native object owns the memory, so it must not be
                        // freed with delete here.
                        constructed = true;
                    }
                    finally
                    {
                        // Only an exception from construction leaves this false. The raw block is
                        // then released with the same size it was allocated with.
                        if (!constructed)
                        {
                            native.delete(tmp, 24UL);
                        }
                    }

                    // The native pointer is stored through the root proxy type. Later calls cast
                    // it back to the curve proxy type.
                    Native = (global::OcaRootProxy*)created;
                }

                // Keeps the controller and this proxy reachable until the native work above has
                // finished, so neither is collected while native code still uses them.
                GC.KeepAlive(controller);
                GC.KeepAlive(this);
                // Marks the construction as complete. From here the finally block no longer
                // disposes.
                success = true;
            }
            finally
            {
                // On any failure, including the argument checks, the proxy is disposed so the
                // base-class state is not left half set up.
                if (!success)
                {
                    Dispose(true);
                }
            }
        }

        /// <summary>
        /// Constructs an instance of <see cref="OcaFilterArbitraryCurveProxy"/> to manage a remote object instance.
        /// </summary>
        /// <param name="sessionID">Session on which the remote object is being exposed for OCP.1 communications.</param>
        /// <param name="targetONo">Object number of the remote object being managed by this Proxy instance.</param>
        /// <exception cref="ArgumentNullException">If the director's command handler controller is null.</exception>
        /// <exception cref="ArgumentException">If <paramref name="sessionID"/> is invalid, or if <paramref name="targetONo"/> is invalid.</exception>
        [Obsolete("Use the constructor version that accepts a controller instance.")]
        public OcaFilterArbitraryCurveProxy(OcaSessionID sessionID, OcaONo targetONo)
          : this(OCA.Ocf.Interfaces.DirectorInstance.Director.CommandHandlerController, sessionID, targetONo)
        {
        }

        /// <summary>
        /// Invokes the remote <see cref="Oca.Occ.ControlClasses.Workers.FilterArbitraryCurveProcessor.OcaFilterArbitraryCurveMethods.SetTransferFunction"/> method exposed by the instance of <see cref="OcaFilterArbitraryCurve"/> for which this class is a proxy.
        /// </summary>
        /// <param name="transferFunction">Arbitrary curve to be applied to audio.</param>
        /// <returns>Result of the method invocation on the remote object.</returns>
        /// <seealso cref="OCA.Occ.ControlClasses.Workers.FilterArbitraryCurveProcessor.OcaFilterArbitraryCurve"/>
        public unsafe OCA.Occ.DataTypes.Framework.OcaStatus
        SetTransferFunction(
            OCA.Occ.DataTypes.Worker.OcaTransferFunction transferFunction)
        {
            // A null curve is rejected before the native call, which needs a real object.
            if (null == transferFunction)
            {
                throw new ArgumentNullException("transferFunction");
            }
            // Checks above for preconditions

            global::OcaStatus nativeResult = native.OcaFilterArbitraryCurveProxy_SetTransferFunction(
                    (global::OcaFilterArbitraryCurveProxy*)Native,
                    (global::OcaTransferFunction*)transferFunction.op_Implicit());

            // Keeps the curve and the proxy alive until the native call has returned, because the
            // native side works on their native forms rather than on managed references.
            GC.KeepAlive(transferFunction);
            GC.KeepAlive(this);

            // The native status is cast directly to the managed OcaStatus. A failure is reported
            // through this value, not by an exception.
            return (OCA.Occ.DataTypes.Framework.OcaStatus)nativeResult;
        }

        /// <summary>
        /// Invokes the remote <see cref="Oca.Occ.ControlClasses.Workers.FilterArbitraryCurveProcessor.OcaFilterArbitraryCurveMethods.EndSetTransferFunction"/> method exposed by the instance of <see cref="OcaFilterArbitraryCurve"/> for which this class is a proxy.
        /// </summary>
        /// <param name="handle">Asynchronous invocation identifier.</param>
        /// <returns>Result of the method invocation on the remote object.</returns>
        /// <seealso cref="OCA.Occ.ControlClasses.Workers.FilterArbitraryCurveProcessor.OcaFilterArbitraryCurve"/>
        public unsafe OCA.Occ.DataTypes.Framework.OcaStatus
        EndSetTransferFunction(
            OCA.Occ.DataTypes.OcaUint32 handle)
        {
            // The handle is passed as a plain 32-bit value. No check is made here, so the native
            // side decides what an unknown handle means.
            global::OcaStatus nativeResult = native.OcaFilterArbitraryCurveProxy_EndSetTransferFunction(
                    (global::OcaFilterArbitraryCurveProxy*)Native,
                    (uint)handle);

            // Keeps the proxy, and so its native object, alive across the native call.
            GC.KeepAlive(this);

            return (OCA.Occ.DataTypes.Framework.OcaStatus)nativeResult;
        }

        /// <summary>
        /// Invokes the remote <see cref="Oca.Occ.ControlClasses.Workers.FilterArbitraryCurveProcessor.OcaFilterArbitraryCurveMethods.SetSampleRate"/> method exposed by the instance of <see cref="OcaFilterArbitraryCurve"/> for which this class is a proxy.
        /// </summary>
        /// <param name="rate">Processing rate.</param>
        /// <returns>Result of the method invocation on the remote object.</returns>
        /// <seealso cref="OCA.Occ.ControlClasses.Workers.FilterArbitraryCurveProcessor.OcaFilterArbitraryCurve"/>
        public unsafe OCA.Occ.DataTypes.Framework.OcaStatus
        SetSampleRate(
            OcaFrequency rate)
        {
            // The frequency is passed as a float. No range or sign check is made on this side.
            global::OcaStatus nativeResult = native.OcaFilterArbitraryCurveProxy_SetSampleRate(
                    (global::OcaFilterArbitraryCurveProxy*)Native,
                    (float)rate);

            // Keeps the proxy alive until the native call has returned.
            GC.KeepAlive(this);

            return (OCA.Occ.DataTypes.Framework.OcaStatus)nativeResult;
        }

        /// <summary>
        /// Invokes the remote <see cref="Oca.Occ.ControlClasses.Workers.FilterArbitraryCurveProcessor.OcaFilterArbitraryCurveMethods.EndSetSampleRate"/> method exposed by the instance of <see cref="OcaFilterArbitraryCurve"/> for which this class is a proxy.
        /// </summary>
        /// <param name="handle">Asynchronous invocation identifier.</param>
        /// <returns>Result of the method invocation on the remote object.</returns>
        /// <seealso cref="OCA.Occ.ControlClasses.Workers.FilterArbitraryCurveProcessor.OcaFilterArbitraryCurve"/>
        public unsafe OCA.Occ.DataTypes.Framework.OcaStatus
        EndSetSampleRate(
            OCA.Occ.DataTypes.OcaUint32 handle)
        {
            // Same pattern as EndSetTransferFunction: the handle goes through unchecked.
            global::OcaStatus nativeResult = native.OcaFilterArbitraryCurveProxy_EndSetSampleRate(
                    (global::OcaFilterArbitraryCurveProxy*)Native,
                    (uint)handle);

            // Keeps the proxy alive until the native call has returned.
            GC.KeepAlive(this);

            return (OCA.Occ.DataTypes.Framework.OcaStatus)nativeResult;
        }
    }
}
