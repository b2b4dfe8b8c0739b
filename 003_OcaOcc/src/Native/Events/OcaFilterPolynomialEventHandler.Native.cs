/*
 * Passes polynomial-filter changes from native callback arguments to OcaEventRaise.Raise. The A
 * and B coefficient lists arrive by pointer, and the sample rate arrives as a float. The
 * constructor only forwards its arguments to the base class.
 */
using System;

namespace Oca.Occ.Proxies.Workers.Actuators.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Worker;
    using Oca.Occ.Proxies.Events;
    partial class OcaFilterPolynomialEventHandler
    {
        public OcaFilterPolynomialEventHandler(global::Oca.HostInterface.Interfaces.OcfHostInterface ocfHostInterface, global::Oca.Ocf.Interfaces.IOcaDirector director, global::Oca.Occ.DataTypes.Framework.OcaONo objectNumber, global::Oca.Occ.DataTypes.OcaBoolean lockable, global::Oca.Occ.DataTypes.OcaString role)
            : base(ocfHostInterface, director, objectNumber, lockable, role) { }

        /// <summary>
        /// System.UInt16 and System.UInt32 are the same types as the ushort and uint used by the
        /// other handlers. The A list pointer is cast to IntPtr and not read.
        /// </summary>
        internal unsafe void OnAChanged(System.UInt16 sessionID, global::OcaBlob* context, System.UInt32 emitterONo, global::OcaFilterPolynomialProxyOcaFloat32List* a, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "AChanged", sessionID, (global::System.IntPtr)context, emitterONo, (global::System.IntPtr)a, changeType);

        /// <summary>
        /// This mirrors the A method, and only the name literal and the list pointer differ.
        /// </summary>
        internal unsafe void OnBChanged(System.UInt16 sessionID, global::OcaBlob* context, System.UInt32 emitterONo, global::OcaFilterPolynomialProxyOcaFloat32List* b, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "BChanged", sessionID, (global::System.IntPtr)context, emitterONo, (global::System.IntPtr)b, changeType);

        /// <summary>
        /// The sample rate float passes by value, and the context goes as an IntPtr.
        /// </summary>
        internal unsafe void OnSampleRateChanged(System.UInt16 sessionID, global::OcaBlob* context, System.UInt32 emitterONo, float sampleRate, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "SampleRateChanged", sessionID, (global::System.IntPtr)context, emitterONo, sampleRate, changeType);
    }
}
