/*
 * Passes arbitrary-curve filter changes from native callback arguments to OcaEventRaise.Raise. The
 * transfer function arrives by pointer and the sample rate as a float. The constructor only
 * forwards its arguments to the base class.
 */
using System.Runtime.CompilerServices;

namespace Oca.Occ.Proxies.Workers.Actuators.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    partial class OcaFilterArbitraryCurveEventHandler
    {
        public OcaFilterArbitraryCurveEventHandler(global::Oca.HostInterface.Interfaces.OcfHostInterface ocfHostInterface, global::Oca.Ocf.Interfaces.IOcaDirector director, global::Oca.Occ.DataTypes.Framework.OcaONo objectNumber, global::Oca.Occ.DataTypes.OcaBoolean lockable, global::Oca.Occ.DataTypes.OcaString role)
            : base(ocfHostInterface, director, objectNumber, lockable, role) { }

        /// <summary>
        /// The transfer function pointer is cast to IntPtr and not read, so Raise gets an address
        /// rather than a copy of the function data.
        /// </summary>
        internal unsafe void OnTransferFunctionChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaTransferFunction* transferFunction, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "TransferFunctionChanged", sessionID, (global::System.IntPtr)context, emitterONo, (global::System.IntPtr)transferFunction, changeType);

        /// <summary>
        /// The sample rate float passes by value. For example, 48000f reaches Raise unchanged.
        /// </summary>
        internal unsafe void OnSampleRateChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, float sampleRate, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "SampleRateChanged", sessionID, (global::System.IntPtr)context, emitterONo, sampleRate, changeType);
    }
}
