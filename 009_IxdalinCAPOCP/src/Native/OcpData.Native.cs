/*
 * Holds CAP OCP data values as plain model objects, encodes and decodes events, subscriptions and
 * versions in OCP.1 field order, and backs each public data class with a model block kept in
 * NativeHeap. Each public class creates its model in the constructor with NativeHeap.New and
 * stores the returned pointer in m_native. It reads the model back with NativeHeap.Get and frees
 * it in ReleaseNative, while its finalizer calls Dispose(false). The handle structs cast to those
 * pointers carry only the model's IntPtr, and the Module1 getters read version fields through
 * them.
 */
using System;
using System.Collections.Generic;

internal sealed class OcpMethodIDModel
{
    internal ushort Level, Index;
    internal byte ParamCount;
}

internal sealed class OcpEventIDModel
{
    internal ushort Level, Index;
}

/// <summary>An event of an object: emitter ONo and event ID.</summary>
internal sealed class OcpEventModel
{
    internal uint EmitterONo;
    internal ushort Level, Index;
}

/// <summary>A subscription: the event and the subscriber (ONo and method) the notifications go to.</summary>
internal sealed class OcpSubscriptionModel
{
    internal OcpEventModel Event;
    internal uint SubscriberONo;
    internal ushort MethodLevel, MethodIndex;
}

internal sealed class OcpNetworkConfigurationExModel
{
    internal string IPAddress;
}

internal sealed class OcpVersionModel
{
    internal uint Major, Minor, Build;
    internal ushort Component;
}

internal struct OcpMethodID { internal IntPtr Model; }
internal struct OcpClassID { internal IntPtr Model; }
internal struct OcpEvent { internal IntPtr Model; }
internal struct OcpEventID { internal IntPtr Model; }
internal struct OcpNetworkConfigurationEx { internal IntPtr Model; }
internal struct OcpSubscription { internal IntPtr Model; }
internal struct OcpVersion { internal IntPtr Model; }

/// <summary>OCP.1 encoding of the CAP OCP data types (AES70-3 shapes).</summary>
internal static class OcpWire
{
    internal static void WriteEvent(List<byte> d, OcpEventModel e)
    {
        // Emitter ONo, then event level and index: 4 + 2 + 2 = 8 bytes, in the order ReadEvent
        // expects.
        Ocp1Codec.WriteUint32(d, e.EmitterONo);
        Ocp1Codec.WriteUint16(d, e.Level);
        Ocp1Codec.WriteUint16(d, e.Index);
    }

    internal static bool ReadEvent(byte[] s, ref int p, out OcpEventModel e)
    {
        e = new OcpEventModel();
        // The && chain stops at the first field that doesn't fit. On false, e is still returned
        // partly filled and p has moved past the fields read, so neither should be used.
        return Ocp1Codec.ReadUint32(s, ref p, out e.EmitterONo) && Ocp1Codec.ReadUint16(s, ref p, out e.Level) && Ocp1Codec.ReadUint16(s, ref p, out e.Index);
    }

    /// <summary>AddSubscription's parameters (event, subscriber method, context, delivery mode, destination) or, when !full, RemoveSubscription's (event, subscriber method).</summary>
    internal static byte[] Subscription(OcpSubscriptionModel m, bool full)
    {
        var d = new List<byte>();
        // Both forms start with the same 16 bytes: the 8-byte event, the 4-byte subscriber ONo,
        // and the 2-byte method level and index. That prefix is all ReadSubscription reads, so one
        // reader serves AddSubscription and RemoveSubscription.
        WriteEvent(d, m.Event);
        Ocp1Codec.WriteUint32(d, m.SubscriberONo);
        Ocp1Codec.WriteUint16(d, m.MethodLevel);
        Ocp1Codec.WriteUint16(d, m.MethodIndex);
        if (full)
        {
            Ocp1Codec.WriteBlob(d, new byte[0]);
            Ocp1Codec.WriteUint8(d, 1);
            Ocp1Codec.WriteBlob(d, new byte[0]);
        }
        return d.ToArray();
    }

    internal static bool ReadSubscription(byte[] s, ref int p, out OcpSubscriptionModel m)
    {
        m = new OcpSubscriptionModel();
        // Reads just the shared 16-byte prefix. Any AddSubscription trailer after it is left
        // unread, and OcpDevice does not check where p ends.
        return ReadEvent(s, ref p, out m.Event) && Ocp1Codec.ReadUint32(s, ref p, out m.SubscriberONo)
            && Ocp1Codec.ReadUint16(s, ref p, out m.MethodLevel) && Ocp1Codec.ReadUint16(s, ref p, out m.MethodIndex);
    }

    internal static void WriteVersion(List<byte> d, OcpVersionModel v)
    {
        // Component goes last, after the three 4-byte numbers: 14 bytes per version. OcpDevice's
        // GetComponentVersions writes one such entry per list item.
        Ocp1Codec.WriteUint32(d, v.Major);
        Ocp1Codec.WriteUint32(d, v.Minor);
        Ocp1Codec.WriteUint32(d, v.Build);
        Ocp1Codec.WriteUint16(d, v.Component);
    }

    internal static bool ReadVersion(byte[] s, ref int p, out OcpVersionModel v)
    {
        v = new OcpVersionModel();
        return Ocp1Codec.ReadUint32(s, ref p, out v.Major) && Ocp1Codec.ReadUint32(s, ref p, out v.Minor)
            && Ocp1Codec.ReadUint32(s, ref p, out v.Build) && Ocp1Codec.ReadUint16(s, ref p, out v.Component);
    }
}

internal unsafe partial class Module1
{
    /// <summary>
    /// Each getter resolves the version handle to its OcpVersionModel and returns one field of it.
    /// </summary>
    internal static ushort GetVersionComponent(OcpVersion* v) { return NativeHeap.Get<OcpVersionModel>(v).Component; }
    internal static uint GetVersionMajor(OcpVersion* v) { return NativeHeap.Get<OcpVersionModel>(v).Major; }
    internal static uint GetVersionMinor(OcpVersion* v) { return NativeHeap.Get<OcpVersionModel>(v).Minor; }
    internal static uint GetVersionBuild(OcpVersion* v) { return NativeHeap.Get<OcpVersionModel>(v).Build; }
}

namespace Ixdalin.CAP.OCP.Data
{
    public partial class OcpMethodID
    {
        internal unsafe OcpMethodID(OcpMethodDef id)
        {
            // Copies level, index and parameter count into a fresh model. OcpRootProxy builds one
            // of these for every command it sends.
            m_native = (global::OcpMethodID*)NativeHeap.New(new OcpMethodIDModel { Level = id.Level, Index = id.Index, ParamCount = id.ParamCount });
        }

        ~OcpMethodID() { Dispose(false); }

        private unsafe void ReleaseNative()
        {
            NativeHeap.Delete(m_native);
            // m_native is cleared after Delete so the object holds no pointer to the freed block.
            m_native = null;
        }
    }

    public partial class OcpClassID
    {
        /// <summary>The class ID's fields, one per level below the root class (the root class is { 1 }).</summary>
        internal unsafe OcpClassID(params ushort[] fields)
        {
            // The field array itself is the model. Level below is its length, so the root class {
            // 1 } has level 1.
            m_native = (global::OcpClassID*)NativeHeap.New(fields);
        }

        internal unsafe ushort Level
        {
            get { return (ushort)NativeHeap.Get<ushort[]>(m_native).Length; }
        }

        ~OcpClassID() { Dispose(false); }

        private unsafe void ReleaseNative()
        {
            NativeHeap.Delete(m_native);
            m_native = null;
        }
    }

    public partial class OcpEventID
    {
        /// <summary>Event index of the class: its level is the class's level.</summary>
        internal unsafe OcpEventID(OcpClassID classID, ushort index)
        {
            // Only the class's level is taken from classID. An event ID built from the root
            // ClassID { 1 } gets level 1, the event level OcpDevice matches for PropertyChanged
            // subscriptions.
            m_native = (global::OcpEventID*)NativeHeap.New(new OcpEventIDModel { Level = classID.Level, Index = index });
        }

        ~OcpEventID() { Dispose(false); }

        private unsafe void ReleaseNative()
        {
            NativeHeap.Delete(m_native);
            m_native = null;
        }
    }

    public partial class OcpEvent
    {
        internal unsafe OcpEvent(OcpONo emitterONo, OcpEventID eventID)
        {
            // Level and index are copied out of the event ID's model, so the new event keeps them
            // after eventID is released.
            OcpEventIDModel id = NativeHeap.Get<OcpEventIDModel>(eventID.op_Implicit());
            m_native = (global::OcpEvent*)NativeHeap.New(new OcpEventModel { EmitterONo = emitterONo.op_Implicit(), Level = id.Level, Index = id.Index });
        }

        ~OcpEvent() { Dispose(false); }

        private unsafe void ReleaseNative()
        {
            NativeHeap.Delete(m_native);
            m_native = null;
        }
    }

    public partial class OcpSubscription
    {
        internal unsafe OcpSubscription(OcpEvent ev, uint subscriberONo)
        {
            // The subscriber method is always Notify (1.1). OcpDevice sends each notification to
            // the level and index stored here.
            m_native = (global::OcpSubscription*)NativeHeap.New(new OcpSubscriptionModel
            {
                Event = NativeHeap.Get<OcpEventModel>(ev.op_Implicit()),
                SubscriberONo = subscriberONo,
                MethodLevel = OcpIds.Notify.Level,
                MethodIndex = OcpIds.Notify.Index
            });
        }

        /// <summary>AddSubscription's parameters, or RemoveSubscription's when !full.</summary>
        internal unsafe byte[] Encode(bool full)
        {
            return OcpWire.Subscription(NativeHeap.Get<OcpSubscriptionModel>(m_native), full);
        }

        ~OcpSubscription() { Dispose(false); }

        private unsafe void ReleaseNative()
        {
            NativeHeap.Delete(m_native);
            m_native = null;
        }
    }

    public partial class OcpNetworkConfigurationEx
    {
        internal unsafe OcpNetworkConfigurationEx(string ipAddress)
        {
            m_native = (global::OcpNetworkConfigurationEx*)NativeHeap.New(new OcpNetworkConfigurationExModel { IPAddress = ipAddress });
        }

        public unsafe string IPAddress
        {
            // The address string is the only thing this model carries.
            get { return NativeHeap.Get<OcpNetworkConfigurationExModel>(m_native).IPAddress; }
        }

        ~OcpNetworkConfigurationEx() { Dispose(false); }

        private unsafe void ReleaseNative()
        {
            NativeHeap.Delete(m_native);
            m_native = null;
        }
    }

    public partial class OcpVersion
    {
        internal unsafe OcpVersion(OcpVersionModel model)
        {
            // Wraps the given model object as it is. GetComponentVersions passes each decoded
            // model here.
            m_native = (global::OcpVersion*)NativeHeap.New(model);
        }

        ~OcpVersion() { Dispose(false); }

        private unsafe void ReleaseNative()
        {
            NativeHeap.Delete(m_native);
            m_native = null;
        }
    }
}
