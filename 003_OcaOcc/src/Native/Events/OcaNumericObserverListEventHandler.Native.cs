/*
 * Relays native callbacks of a numeric observer list to OcaEventRaise.Raise under fixed event
 * names. The parameters are named value0 to value4, but they sit in the same positions as session
 * ID, context, emitter, new value and change type in the sibling handlers. The property list and
 * the readings list arrive as pointers and are forwarded as IntPtr addresses; the other values
 * pass unchanged. OnObservations has no change type.
 */
using System;
using System.Runtime.InteropServices;

namespace Oca.Occ.Proxies.Agents.Events
{
    using Oca.HostInterface.Interfaces;
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Worker;
    using Oca.Occ.DataTypes.Agent;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.Proxies;
    using Oca.Occ.Proxies.Events;
    using Oca.Ocf.Interfaces;
    partial class OcaNumericObserverListEventHandler
    {
        /// <summary>
        /// Forwards all five arguments to the base constructor without change.
        /// </summary>
        public OcaNumericObserverListEventHandler(global::Oca.HostInterface.Interfaces.OcfHostInterface ocfHostInterface, global::Oca.Ocf.Interfaces.IOcaDirector director, global::Oca.Occ.DataTypes.Framework.OcaONo objectNumber, global::Oca.Occ.DataTypes.OcaBoolean lockable, global::Oca.Occ.DataTypes.OcaString role)
            : base(ocfHostInterface, director, objectNumber, lockable, role) { }

        /// <summary>
        /// value1 is the only pointer here and is cast to IntPtr; value3 is an enum.
        /// </summary>
        internal unsafe void OnStateChanged(UInt16 value0, global::OcaBlob* value1, UInt32 value2, OcaObserverState value3, OcaPropertyChangeType value4)
            => OcaEventRaise.Raise(this, "StateChanged", value0, (global::System.IntPtr)value1, value2, value3, value4);

        /// <summary>
        /// value3 is a property list pointer, so it is cast to IntPtr along with value1.
        /// </summary>
        internal unsafe void OnObservedPropertiesChanged(UInt16 value0, global::OcaBlob* value1, UInt32 value2, global::OcaNumericObserverListProxyOcaPropertyList* value3, OcaPropertyChangeType value4)
            => OcaEventRaise.Raise(this, "ObservedPropertiesChanged", value0, (global::System.IntPtr)value1, value2, (global::System.IntPtr)value3, value4);

        /// <summary>
        /// value3 is a double threshold passed by value.
        /// </summary>
        internal unsafe void OnThresholdChanged(UInt16 value0, global::OcaBlob* value1, UInt32 value2, double value3, OcaPropertyChangeType value4)
            => OcaEventRaise.Raise(this, "ThresholdChanged", value0, (global::System.IntPtr)value1, value2, value3, value4);

        /// <summary>
        /// value3 is an operator enum passed by value.
        /// </summary>
        internal unsafe void OnOperatorChanged(UInt16 value0, global::OcaBlob* value1, UInt32 value2, OcaRelationalOperator value3, OcaPropertyChangeType value4)
            => OcaEventRaise.Raise(this, "OperatorChanged", value0, (global::System.IntPtr)value1, value2, value3, value4);

        /// <summary>
        /// value3 is a Boolean passed unchanged.
        /// </summary>
        internal unsafe void OnTwoWayChanged(UInt16 value0, global::OcaBlob* value1, UInt32 value2, Boolean value3, OcaPropertyChangeType value4)
            => OcaEventRaise.Raise(this, "TwoWayChanged", value0, (global::System.IntPtr)value1, value2, value3, value4);

        /// <summary>
        /// Has the same shape as OnThresholdChanged, with a double hysteresis in value3.
        /// </summary>
        internal unsafe void OnHysteresisChanged(UInt16 value0, global::OcaBlob* value1, UInt32 value2, double value3, OcaPropertyChangeType value4)
            => OcaEventRaise.Raise(this, "HysteresisChanged", value0, (global::System.IntPtr)value1, value2, value3, value4);

        /// <summary>
        /// value3 is a float here, unlike the double threshold and hysteresis.
        /// </summary>
        internal unsafe void OnPeriodChanged(UInt16 value0, global::OcaBlob* value1, UInt32 value2, float value3, OcaPropertyChangeType value4)
            => OcaEventRaise.Raise(this, "PeriodChanged", value0, (global::System.IntPtr)value1, value2, value3, value4);

        /// <summary>
        /// value3 points to a native list of readings and is forwarded by address; there is no
        /// fifth argument.
        /// </summary>
        internal unsafe void OnObservations(UInt16 value0, global::OcaBlob* value1, UInt32 value2, global::NativeFloat64List* value3)
            => OcaEventRaise.Raise(this, "Observations", value0, (global::System.IntPtr)value1, value2, (global::System.IntPtr)value3);
    }
}
