using System;



namespace Oca.Occ.Proxies.Workers.Actuators
{
using Oca.HostInterface.Interfaces;
using NativeMethods = Oca.Occ.Proxies.Workers.Actuators.Interop.Imports;
using Oca.Occ.DataTypes;
using Oca.Occ.DataTypes.Framework;
using Oca.Ocf.Interfaces;
  /// <summary>
  /// Provides the actuator capability for basic 16-bit integer settings.
  /// </summary>
  public unsafe class OcaInt16ActuatorProxy : OcaBasicActuatorProxy
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="T:OcaInt16ActuatorProxy"/> class.
    /// </summary>
    /// <param name="controller">A reference to the director's command handler controller.</param>
    /// <param name="sessionID">Session ID the controller will use when communicating with the device.</param>
    /// <param name="targetONo">Object number of the target device.</param>
    /// <exception cref="ArgumentNullException">When the controller object is null.</exception>
    /// <exception cref="ArgumentException">When the session ID is invalid.</exception>
    /// <exception cref="ArgumentException">When the target object number is invalid.</exception>
    public OcaInt16ActuatorProxy(IOcaCommandHandlerController controller,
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
      IntPtr ptr = NativeMethods.Occ_ProxyLibServices_OAS_OcaInt16ActuatorProxy_new(sessionID, targetONo, controller);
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

      // Keeps the controller and this object reachable until the native constructor has returned.
      GC.KeepAlive(controller);
      GC.KeepAlive(this);
      initOk = true;
      } finally {
        // Disposes through the base class only when construction failed.
        if (!initOk) base.Dispose(true);
      }
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="T:OcaInt16ActuatorProxy"/> class.
    /// </summary>
    [Obsolete("Use the constructor version that accepts a controller instance.")]
    public OcaInt16ActuatorProxy(OcaSessionID sessionID, OcaONo targetONo)
      : this(DirectorInstance.Director.CommandHandlerController, sessionID, targetONo)
    {
    }

    /// <summary>
    /// Used intern when calling member methods.
    ///
    /// For internal use only.
    /// </summary>
    protected OcaInt16ActuatorProxy(IOcaCommandHandlerController controller) : base(controller)
    {
    }

    /// <summary>
    /// Set the setting manually.
    /// </summary>
    /// <param name="setting">This is the setting.</param>
    public OcaStatus SetSetting(OcaInt16 setting)
    {
      // Native is passed as a raw pointer, so nothing else keeps this object alive while the
      // native call runs.
      OcaStatus result = NativeMethods.Occ_ProxyLibServices_OAS_OcaInt16ActuatorProxy_SetSetting(Native, setting);

      // Holds this object until after the native call, so a finalizer cannot release Native while
      // it is still in use.
      GC.KeepAlive(this);
      return result;
    }

    /// <summary>
    /// Finish an asynchronous set setting command.
    ///
    /// Because the events on OcaInt16ActuatorEventHandler should probably detect most setting
    /// changes, it should be possible to avoid using this EndSet call.
    /// </summary>
    /// <param name="handle">This is the handle.</param>
    public OcaStatus EndSetSetting(OcaUint32 handle)
    {
      // The handle has to be one returned by an earlier asynchronous set on this proxy.
      OcaStatus result = NativeMethods.Occ_ProxyLibServices_OAS_OcaInt16ActuatorProxy_EndSetSetting(Native, handle);

      // Same lifetime guard as in SetSetting.
      GC.KeepAlive(this);
      return result;
    }
  }
}
