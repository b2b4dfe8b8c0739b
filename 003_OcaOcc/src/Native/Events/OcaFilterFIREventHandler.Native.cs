/*
 * Passes FIR-filter changes from native callback arguments to OcaEventRaise.Raise. The length and
 * sample rate go by value, and the coefficient list goes by address. The constructor only forwards
 * its arguments to the base class.
 */
using System;

namespace Oca.Occ.Proxies.Workers.Actuators.Events
{
    partial class OcaFilterFIREventHandler
    {
        public OcaFilterFIREventHandler(global::Oca.HostInterface.Interfaces.OcfHostInterface ocfHostInterface, global::Oca.Ocf.Interfaces.IOcaDirector director, global::Oca.Occ.DataTypes.Framework.OcaONo objectNumber, global::Oca.Occ.DataTypes.OcaBoolean lockable, global::Oca.Occ.DataTypes.OcaString role)
            : base(ocfHostInterface, director, objectNumber, lockable, role) { }

        /// <summary>
        /// The length is a ushort passed by value, covering 0 through 65535. This method does not
        /// relate it to the coefficient list.
        /// </summary>
        internal unsafe void OnLengthChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, ushort length, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "LengthChanged", sessionID, (global::System.IntPtr)context, emitterONo, length, changeType);

        /// <summary>
        /// The coefficient list pointer is cast to IntPtr and not read. Raise gets the address of
        /// the list, not its elements.
        /// </summary>
        internal unsafe void OnCoefficientsChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaFilterFIRProxyOcaFloat32List* coefficients, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "CoefficientsChanged", sessionID, (global::System.IntPtr)context, emitterONo, (global::System.IntPtr)coefficients, changeType);

        internal unsafe void OnSampleRateChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, float sampleRate, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "SampleRateChanged", sessionID, (global::System.IntPtr)context, emitterONo, sampleRate, changeType);
    }
}
