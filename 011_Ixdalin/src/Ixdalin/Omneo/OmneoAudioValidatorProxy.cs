using System;

namespace Ixdalin.Omneo
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.Proxies.Workers;

    /// <summary>
    /// Proxy providing access the OMNEO audio validator worker object representation at the proxy host.
    /// </summary>
    /// <remarks>
    /// The %OmneoAudioValidatorProxy class provides access, via means of C# methods,  the OMNEO audio validator worker object implemented at the device.
    /// </remarks>
    public partial class OmneoAudioValidatorProxy : OcaWorkerProxy
    {
        #region Constructors
        /// <summary>
        /// Initializes a new proxy instance.
        /// </summary>
        /// <param name="controller">The command handler controller.</param>
        protected OmneoAudioValidatorProxy(Oca.Ocf.Interfaces.IOcaCommandHandlerController controller)
            : base(controller) { }

        /// <summary>
        /// Initializes a new proxy instance.
        /// </summary>
        /// <param name="sessionID">Session identifier that uniquely identifies the connection to the OCA device.</param>
        /// <param name="targetONo">Object number of the object to be accessed.</param>
        [System.ObsoleteAttribute("Use the constructor version that accepts a controller instance.")]
        public OmneoAudioValidatorProxy(OcaSessionID sessionID, OcaONo targetONo)
            : this(Oca.Ocf.Interfaces.DirectorInstance.Director.CommandHandlerController, sessionID, targetONo) { }
        #endregion

        #region Public Methods
        /// <summary>
        /// Sets the inputInterface property
        /// </summary>
        public unsafe OcaStatus SetInputInterface(Ixdalin.Omneo.DataTypes.OmneoAudioInterface audioInterface)
        {
            // Casts the managed enum directly to the native enum, so both enums must keep
            // identical underlying values.
            global::OcaStatus retVal = global::NativeMethods.AudioValidatorSetInputInterface((global::OmneoAudioValidatorProxy*)base.Native, (global::OmneoAudioInterface)audioInterface);
            // Keeps this proxy reachable until the native call returns, so that finalization
            // cannot free the native object while it is still in use.
            GC.KeepAlive(this);
            return (OcaStatus)retVal;
        }

        /// <summary>
        /// Completes an asynchronous SetInputInterface call.
        /// </summary>
        /// <param name="handle">Handle from the initial method call.</param>
        /// <returns>Status of the method call.</returns>
        public unsafe OcaStatus EndSetInputInterface(OcaUint32 handle)
        {
            // The handle must come from the matching asynchronous call; this method only passes it
            // on and returns the native status.
            global::OcaStatus retVal = global::NativeMethods.AudioValidatorEndSetInputInterface((global::OmneoAudioValidatorProxy*)base.Native, (uint)handle);
            // Keeps the proxy alive until the native call has finished with the native object.
            GC.KeepAlive(this);
            return (OcaStatus)retVal;
        }


        /// <summary>
        /// Method to add a channel to the inputChannel List
        /// </summary>
        public unsafe OcaStatus AddInputChannel(OcaONo channel)
        {
            // The channel object number goes to the native side as a plain uint, and any
            // rejection, for example of a duplicate, comes back only as the returned status.
            global::OcaStatus retVal = global::NativeMethods.AudioValidatorAddInputChannel((global::OmneoAudioValidatorProxy*)base.Native, (uint)channel);
            // Prevents this proxy from being collected while the native call is still running.
            GC.KeepAlive(this);
            return (OcaStatus)retVal;
        }

        /// <summary>
        /// Completes an asynchronous AddInputChannel call.
        /// </summary>
        /// <param name="handle">Handle from the initial method call.</param>
        /// <returns>Status of the method call.</returns>
        public unsafe OcaStatus EndAddInputChannel(OcaUint32 handle)
        {
            // Completes the call whose handle was returned when the add was started.
            global::OcaStatus retVal = global::NativeMethods.AudioValidatorEndAddInputChannel((global::OmneoAudioValidatorProxy*)base.Native, (uint)handle);
            GC.KeepAlive(this);
            return (OcaStatus)retVal;
        }

        /// <summary>
        /// Method to remove a channel from the inputChannels List
        /// </summary>
        public unsafe OcaStatus RemoveInputChannel(OcaONo channel)
        {
            // Removing a channel that is not in the list is not checked here; the result is only
            // what the native status reports.
            global::OcaStatus retVal = global::NativeMethods.AudioValidatorRemoveInputChannel((global::OmneoAudioValidatorProxy*)base.Native, (uint)channel);
            GC.KeepAlive(this);
            return (OcaStatus)retVal;
        }

        /// <summary>
        /// Completes an asynchronous RemoveInputChannel call.
        /// </summary>
        /// <param name="handle">Handle from the initial method call.</param>
        /// <returns>Status of the method call.</returns>
        public unsafe OcaStatus EndRemoveInputChannel(OcaUint32 handle)
        {
            // Completes the call whose handle was returned when the removal was started.
            global::OcaStatus retVal = global::NativeMethods.AudioValidatorEndRemoveInputChannel((global::OmneoAudioValidatorProxy*)base.Native, (uint)handle);
            GC.KeepAlive(this);
            return (OcaStatus)retVal;
        }

        /// <summary>
        /// Sets the OutputInterface property
        /// </summary>
        public unsafe OcaStatus SetOutputInterface(Ixdalin.Omneo.DataTypes.OmneoAudioInterface audioInterface)
        {
            // Relies on the managed and native interface enums sharing the same values, just as
            // the input setter does.
            global::OcaStatus retVal = global::NativeMethods.AudioValidatorSetOutputInterface((global::OmneoAudioValidatorProxy*)base.Native, (global::OmneoAudioInterface)audioInterface);
            GC.KeepAlive(this);
            return (OcaStatus)retVal;
        }

        /// <summary>
        /// Completes an asynchronous SetOutputInterface call.
        /// </summary>
        /// <param name="handle">Handle from the initial method call.</param>
        /// <returns>Status of the method call.</returns>
        public unsafe OcaStatus EndSetOutputInterface(OcaUint32 handle)
        {
            // Completes the call whose handle was returned when the output interface set was
            // started.
            global::OcaStatus retVal = global::NativeMethods.AudioValidatorEndSetOutputInterface((global::OmneoAudioValidatorProxy*)base.Native, (uint)handle);
            GC.KeepAlive(this);
            return (OcaStatus)retVal;
        }

        /// <summary>
        /// Method to add a channel to the outputChannel List
        /// </summary>
        public unsafe OcaStatus AddOutputChannel(OcaONo channel)
        {
            // Passes the channel object number unchanged as a uint and returns the native status.
            global::OcaStatus retVal = global::NativeMethods.AudioValidatorAddOutputChannel((global::OmneoAudioValidatorProxy*)base.Native, (uint)channel);
            GC.KeepAlive(this);
            return (OcaStatus)retVal;
        }

        /// <summary>
        /// Completes an asynchronous AddOutputChannel call.
        /// </summary>
        /// <param name="handle">Handle from the initial method call.</param>
        /// <returns>Status of the method call.</returns>
        public unsafe OcaStatus EndAddOutputChannel(OcaUint32 handle)
        {
            // Completes the call whose handle was returned when the output channel add was
            // started.
            global::OcaStatus retVal = global::NativeMethods.AudioValidatorEndAddOutputChannel((global::OmneoAudioValidatorProxy*)base.Native, (uint)handle);
            GC.KeepAlive(this);
            return (OcaStatus)retVal;
        }

        /// <summary>
        /// Method to remove a channel from the outputChannels List
        /// </summary>
        public unsafe OcaStatus RemoveOutputChannel(OcaONo channel)
        {
            // Passes the channel object number unchanged and returns the native status.
            global::OcaStatus retVal = global::NativeMethods.AudioValidatorRemoveOutputChannel((global::OmneoAudioValidatorProxy*)base.Native, (uint)channel);
            GC.KeepAlive(this);
            return (OcaStatus)retVal;
        }

        /// <summary>
        /// Completes an asynchronous RemoveOutputChannel call.
        /// </summary>
        /// <param name="handle">Handle from the initial method call.</param>
        /// <returns>Status of the method call.</returns>
        public unsafe OcaStatus EndRemoveOutputChannel(OcaUint32 handle)
        {
            // Completes the call whose handle was returned when the output channel removal was
            // started.
            global::OcaStatus retVal = global::NativeMethods.AudioValidatorEndRemoveOutputChannel((global::OmneoAudioValidatorProxy*)base.Native, (uint)handle);
            GC.KeepAlive(this);
            return (OcaStatus)retVal;
        }

        /// <summary>
        /// Sets the OutputAudioSignal property
        /// </summary>
        public unsafe OcaStatus SetOutputAudioSignal(Oca.Occ.DataTypes.Worker.OcaTransferFunction audioSignal)
        {
            // The null check has to come first, because the native pointer is taken from the
            // argument on the next line.
            if (null == audioSignal) { throw new System.ArgumentNullException("audioSignal"); }  
            // The pointer is obtained from the managed wrapper and points into memory that the
            // wrapper owns.
            global::OcaStatus retVal = global::NativeMethods.AudioValidatorSetOutputAudioSignal((global::OmneoAudioValidatorProxy*)base.Native, (global::OcaTransferFunction*)audioSignal.op_Implicit());
            // Keeps the transfer function wrapper alive until the native call returns, so the
            // memory behind the pointer is not released while it is read.
            GC.KeepAlive(audioSignal);
            GC.KeepAlive(this);
            return (OcaStatus)retVal;
        }

        /// <summary>
        /// Completes an asynchronous SetOutputAudioSignal call.
        /// </summary>
        /// <param name="handle">Handle from the initial method call.</param>
        /// <returns>Status of the method call.</returns>
        public unsafe OcaStatus EndSetOutputAudioSignal(OcaUint32 handle)
        {
            // Completes the call whose handle was returned when the output signal set was started.
            global::OcaStatus retVal = global::NativeMethods.AudioValidatorEndSetOutputAudioSignal((global::OmneoAudioValidatorProxy*)base.Native, (uint)handle);
            GC.KeepAlive(this);
            return (OcaStatus)retVal;
        }
        #endregion

    }
}
