using System;



namespace Oca.Occ.Proxies.Workers.Actuators
{
using Oca.HostInterface.Interfaces;
using NativeMethods = Oca.Occ.Proxies.Workers.Actuators.Interop.Imports;
using Oca.Occ.DataTypes;
using Oca.Occ.DataTypes.Framework;
using Oca.Ocf.Interfaces;
  /// <summary>
  /// Provides the actuator capability for switching the identification of a device on or off.
  /// </summary>
  public unsafe class OcaIdentificationActuatorProxy : OcaActuatorProxy
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="T:OcaIdentificationActuatorProxy"/> class.
    /// </summary>
    /// <param name="controller">A reference to the director's command handler controller.</param>
    /// <param name="sessionID">Session ID the controller will use when communicating with the device.</param>
    /// <param name="targetONo">Object number of the target device.</param>
    /// <exception cref="ArgumentNullException">When the controller object is null.</exception>
    /// <exception cref="ArgumentException">When the session ID is invalid.</exception>
    /// <exception cref="ArgumentException">When the target object number is invalid.</exception>
    public OcaIdentificationActuatorProxy(IOcaCommandHandlerController controller,
      OcaSessionID sessionID, OcaONo targetONo) : base(controller)
    {
      // Set only once every check and the native allocation have passed, so the finally block can
      // tell a completed construction from one that threw part way.
      bool initOk = false;
      try {

      // The checks run inside the try, so a rejected argument still reaches the finally block and
      // disposes what the base constructor set up.
      if(null == controller)
      {
        throw new ArgumentNullException("controller");
      }
      if(OcaSessionID.Invalid == sessionID)
      {
        throw new ArgumentException("The session ID should not be invalid", "sessionID");
      }
      if(OcaONo.Invalid == targetONo)
      {
        throw new ArgumentException("The target object number should not be invalid", "targetONo");
      }
      // The native proxy receives the managed controller directly, so the controller has to stay
      // reachable for the whole call.
      IntPtr ptr = NativeMethods.Occ_ProxyLibServices_OAS_OcaIdentificationActuatorProxy_new(sessionID, targetONo, controller);
      // A zero pointer is stored as is rather than thrown; later calls then pass a zero Native
      // handle to the native side.
      if(IntPtr.Zero != ptr)
      {
        Native = (global::OcaRootProxy*)ptr;

      }
      else
      {
        Native = null;

      }

      // Keeps the controller and this object reachable until the native constructor has returned,
      // so neither is collected while native code still uses them.
      GC.KeepAlive(controller);
      GC.KeepAlive(this);
      initOk = true;
      } finally {
        // Disposes through the base class only when construction failed, so a half-built proxy
        // does not keep base resources alive.
        if (!initOk) base.Dispose(true);
      }
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="T:OcaIdentificationActuatorProxy"/> class.
    /// </summary>
    [Obsolete("Use the constructor version that accepts a controller instance.")]
    public OcaIdentificationActuatorProxy(OcaSessionID sessionID, OcaONo targetONo)
      : this(DirectorInstance.Director.CommandHandlerController, sessionID, targetONo)
    {
    }

    /// <summary>
    /// Used intern when calling member methods.
    ///
    /// For internal use only.
    /// </summary>
    protected OcaIdentificationActuatorProxy(IOcaCommandHandlerController controller) : base(controller)
    {
    }

    /// <summary>
    /// Set the setting manually.
    /// </summary>
    /// <param name="active">This is the setting.</param>
    public OcaStatus SetActive(OcaBoolean active)
    {
      // Native is passed as a raw pointer, so nothing else keeps this object alive while the
      // native call runs.
      OcaStatus result = NativeMethods.Occ_ProxyLibServices_OAS_OcaIdentificationActuatorProxy_SetActive(Native, active);

      // Holds this object until after the native call, so a finalizer cannot release Native while
      // the call is still using it.
      GC.KeepAlive(this);
      return result;
    }

    /// <summary>
    /// Finish an asynchronous set setting command.
    ///
    /// Because the events on OcaIdentificationActuatorEventHandler should probably detect most setting
    /// changes, it should be possible to avoid using this EndSet call.
    /// </summary>
    /// <param name="handle">This is the handle.</param>
    public OcaStatus EndSetActive(OcaUint32 handle)
    {
      // The handle has to be one returned by an earlier asynchronous set on this proxy.
      OcaStatus result = NativeMethods.Occ_ProxyLibServices_OAS_OcaIdentificationActuatorProxy_EndSetActive(Native, handle);

      // Same lifetime guard as in SetActive: this object must outlive the native call.
      GC.KeepAlive(this);
      return result;
    }
  }
}
