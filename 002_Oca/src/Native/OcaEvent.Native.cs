/*
 * Represents an event as the emitting object's number plus a nested event ID, encoded by
 * OcaEventModel as a uint32 followed by a LevelIndexModel record. The Native functions construct,
 * copy, read, compare, serialize and destroy event blocks through NativeRecords. The managed
 * OcaEvent class adopts a block pointer or rebuilds one from serialization info, and finalizes
 * through Dispose(false).
 */
using System;

/// <summary>Native half of Oca.Occ.DataTypes.EventSubscription.OcaEvent.</summary>
internal struct OcaEvent
{
    internal IntPtr Model;
}

/// <summary>OcaEvent: EmitterONo (uint32), EventID (OcaEventID).</summary>
internal sealed class OcaEventModel : NativeRecord
{
    internal uint EmitterONo;
    /// <summary>
    /// Initialised to an empty LevelIndexModel, so a model made without an event ID still holds
    /// one. OcaEventID blocks use the same model type.
    /// </summary>
    internal LevelIndexModel EventID = new LevelIndexModel();

    /// <summary>
    /// Encodes the emitter object number as a uint32, then the nested event ID record in place.
    /// </summary>
    internal override void Io(Ocp1Io io)
    {
        io.U32(ref EmitterONo);
        io.Rec(ref EventID);
    }
}

internal static unsafe partial class Native
{
    internal static OcaEvent* OcaEvent_Construct(OcaEvent* block, OcaEvent* source) { return NativeRecords.Copy(block, source); }
    /// <summary>
    /// The event ID block's model is fetched with NativeRecords.Of and stored in the new event
    /// model next to the emitter number.
    /// </summary>
    internal static OcaEvent* OcaEvent_Construct(OcaEvent* block, uint emitterONo, OcaEventID* eventID) { return NativeRecords.Make<OcaEvent>(block, new OcaEventModel { EmitterONo = emitterONo, EventID = NativeRecords.Of<LevelIndexModel>(eventID) }); }
    internal static void OcaEvent_Destruct(OcaEvent* native) { NativeRecords.Destroy(native); }
    internal static uint OcaEvent_GetEmitterONo(OcaEvent* native) { return NativeRecords.Of<OcaEventModel>(native).EmitterONo; }
    /// <summary>
    /// Wraps the stored LevelIndexModel in a new OcaEventID block through NativeRecords.New, rather
    /// than returning a pointer into this event.
    /// </summary>
    internal static OcaEventID* OcaEvent_GetEventID(OcaEvent* native) { return NativeRecords.New<OcaEventID>(NativeRecords.Of<OcaEventModel>(native).EventID); }
    internal static bool OcaEvent_Equal(OcaEvent* lhs, OcaEvent* rhs) { return NativeRecords.Equal(lhs, rhs); }
    internal static void OcaEvent_GetObjectData(OcaEvent* native, byte** destination, IOcaWriter* writer) { NativeRecords.Write(native, destination, writer); }
}

namespace Oca.Occ.DataTypes.EventSubscription
{
    public sealed partial class OcaEvent
    {
        ~OcaEvent()
        {
            Dispose(false);
        }

        internal unsafe OcaEvent(global::OcaEvent* value)
        {
            m_native = value;
        }

        private unsafe OcaEvent(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            m_native = NativeRecords.FromStream<global::OcaEvent, OcaEventModel>(info);
        }
    }
}
