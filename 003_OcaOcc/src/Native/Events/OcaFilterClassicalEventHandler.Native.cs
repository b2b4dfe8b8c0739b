/*
 * Passes classical-filter property changes from native callback arguments to OcaEventRaise.Raise,
 * with one method per event name. The frequency and parameter are floats, the passband and shape
 * are enums, and the order is a ushort. All are passed by value, and only the context becomes an
 * IntPtr. The constructor only forwards its arguments to the base class.
 */
using System.Runtime.CompilerServices;

namespace Oca.Occ.Proxies.Workers.Actuators.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Worker;
    using Oca.Occ.Proxies.Events;
    partial class OcaFilterClassicalEventHandler
    {
        public OcaFilterClassicalEventHandler(global::Oca.HostInterface.Interfaces.OcfHostInterface ocfHostInterface, global::Oca.Ocf.Interfaces.IOcaDirector director, global::Oca.Occ.DataTypes.Framework.OcaONo objectNumber, global::Oca.Occ.DataTypes.OcaBoolean lockable, global::Oca.Occ.DataTypes.OcaString role)
            : base(ocfHostInterface, director, objectNumber, lockable, role) { }

        internal unsafe void OnFrequencyChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, float frequency, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "FrequencyChanged", sessionID, (global::System.IntPtr)context, emitterONo, frequency, changeType);

        /// <summary>
        /// The passband enum is passed by value, like the shape enum in the next method.
        /// </summary>
        internal unsafe void OnPassbandChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, OcaFilterPassband passband, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "PassbandChanged", sessionID, (global::System.IntPtr)context, emitterONo, passband, changeType);

        internal unsafe void OnShapeChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, OcaClassicalFilterShape shape, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "ShapeChanged", sessionID, (global::System.IntPtr)context, emitterONo, shape, changeType);

        /// <summary>
        /// The order is a ushort, so the value that reaches Raise is limited by its type to 0
        /// through 65535.
        /// </summary>
        internal unsafe void OnOrderChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, ushort order, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "OrderChanged", sessionID, (global::System.IntPtr)context, emitterONo, order, changeType);

        /// <summary>
        /// The parameter float uses the same pass-through shape as the frequency method, and only
        /// the event name differs.
        /// </summary>
        internal unsafe void OnParameterChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, float parameter, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "ParameterChanged", sessionID, (global::System.IntPtr)context, emitterONo, parameter, changeType);
    }
}
