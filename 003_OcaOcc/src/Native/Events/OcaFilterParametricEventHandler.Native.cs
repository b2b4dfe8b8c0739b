/*
 * Passes parametric-filter property changes from native callback arguments to OcaEventRaise.Raise,
 * with one method per event name. The frequency, width parameter, in-band gain and shape parameter
 * are floats, and the shape is an enum. All are passed by value, and only the context becomes an
 * IntPtr. The constructor only forwards its arguments to the base class.
 */
using System;

namespace Oca.Occ.Proxies.Workers.Actuators.Events
{
    using Oca.Occ.Proxies.Events;
    partial class OcaFilterParametricEventHandler
    {
        public OcaFilterParametricEventHandler(global::Oca.HostInterface.Interfaces.OcfHostInterface ocfHostInterface, global::Oca.Ocf.Interfaces.IOcaDirector director, global::Oca.Occ.DataTypes.Framework.OcaONo objectNumber, global::Oca.Occ.DataTypes.OcaBoolean lockable, global::Oca.Occ.DataTypes.OcaString role)
            : base(ocfHostInterface, director, objectNumber, lockable, role) { }

        internal unsafe void OnFrequencyChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, float frequency, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "FrequencyChanged", sessionID, (global::System.IntPtr)context, emitterONo, frequency, changeType);

        /// <summary>
        /// The shape enum is passed by value.
        /// </summary>
        internal unsafe void OnShapeChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, OcaParametricEQShape shape, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "ShapeChanged", sessionID, (global::System.IntPtr)context, emitterONo, shape, changeType);

        /// <summary>
        /// Both this method and the shape-parameter method name their float parameter. The name
        /// literal is what tells the two events apart when they reach Raise.
        /// </summary>
        internal unsafe void OnWidthParameterChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, float parameter, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "WidthParameterChanged", sessionID, (global::System.IntPtr)context, emitterONo, parameter, changeType);

        internal unsafe void OnInbandGainChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, float gain, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "InbandGainChanged", sessionID, (global::System.IntPtr)context, emitterONo, gain, changeType);

        /// <summary>
        /// This matches the width-parameter method except for the event name string.
        /// </summary>
        internal unsafe void OnShapeParameterChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, float parameter, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "ShapeParameterChanged", sessionID, (global::System.IntPtr)context, emitterONo, parameter, changeType);
    }
}
