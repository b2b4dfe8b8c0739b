/*
 * Keeps, for each director, the control objects it hosts, and creates the three built-in ones on
 * first access: the root block, the subscription manager and the network manager. Registration
 * goes through Add, which claims the object number in the director's dispatch table
 * (Director.Objects) and in the local map under one lock, so the two stay in step. Unregister
 * undoes both and also drops the object from every registered block's member list. The
 * subscription manager stores subscriptions per session and, through Notify, sends matching events
 * through the director's command handler. The network manager answers its list queries by scanning
 * the registered objects' class IDs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

/// <summary>
/// The control objects one director hosts: its root block (ONo 100), the subscription manager (4) and network
/// manager (6) the framework itself provides, and the object numbers in use.
/// </summary>
internal sealed class OcaDeviceObjects
{
    /// <summary>
    /// Weak keys: an entry lives as long as its director. GetValue stores one OcaDeviceObjects per
    /// director, built on the first Of call.
    /// </summary>
    private static readonly ConditionalWeakTable<OcaDirectorModel, OcaDeviceObjects> s_all = new ConditionalWeakTable<OcaDirectorModel, OcaDeviceObjects>();

    internal readonly OcaDirectorModel Director;
    internal readonly OcaBlockModel RootBlock;
    internal readonly OcaSubscriptionManagerModel Subscriptions;
    internal readonly OcaNetworkManagerModel NetworkManager;
    private readonly Dictionary<uint, OcaRootModel> m_objects = new Dictionary<uint, OcaRootModel>();
    /// <summary>
    /// Next candidate for NewObjectNumber. It only grows, so a number freed by Unregister is not
    /// handed out again.
    /// </summary>
    private uint m_nextONo = 4096;

    private OcaDeviceObjects(OcaDirectorModel director)
    {
        // Director must be set before the first Add, because Add reads Director.Objects.
        Director = director;
        Add(RootBlock = new OcaBlockModel { ONo = 100, ClassID = new ushort[] { 1, 1, 3 }, Type = 1, Role = "Root" });
        Add(Subscriptions = new OcaSubscriptionManagerModel());
        Add(NetworkManager = new OcaNetworkManagerModel { Device = this });
        // When a connection drops, its session's subscriptions and its disabled flag are removed.
        director.CommandHandlerController.ConnectionLost += Subscriptions.RemoveSession;
    }

    internal static OcaDeviceObjects Of(OcaDirectorModel director)
    {
        // A null director yields null rather than creating an entry.
        return director == null ? null : s_all.GetValue(director, d => new OcaDeviceObjects(d));
    }

    internal static OcaSubscriptionManagerModel SubscriptionsOf(OcaDirectorModel director)
    {
        return director == null ? null : Of(director).Subscriptions;
    }

    /// <summary>Makes the object a local object of the director: false when its ONo is taken.</summary>
    internal static bool Register(OcaDirectorModel director, OcaRootModel model)
    {
        return Of(director).Add(model);
    }

    internal static void Unregister(OcaRootModel model)
    {
        // Only the exact registered instance is removed. A different model that happens to share
        // the ONo leaves the registration untouched.
        OcaDeviceObjects device = Of(model.Director);
        lock (device.m_objects)
        {
            if (!device.m_objects.TryGetValue(model.ONo, out OcaRootModel registered) || registered != model)
                return;
            device.m_objects.Remove(model.ONo);
            // The object is also taken out of the Members of every registered block, so no block
            // keeps listing it.
            foreach (OcaBlockModel block in device.m_objects.Values.OfType<OcaBlockModel>())
                block.Members.Remove(model);
        }
        // The director's table is cleared only after the local lock has been released.
        device.Director.Objects.Remove(model.ONo);
    }

    private bool Add(OcaRootModel model)
    {
        lock (m_objects)
        {
            // Refused when the ONo is 0, is already taken locally, or is rejected by the
            // director's table. The director table is tried last, so a refusal there adds nothing
            // locally.
            if (model.ONo == 0 || m_objects.ContainsKey(model.ONo) || !Director.Objects.Add(model.ONo, model.Execute))
                return false;
            m_objects.Add(model.ONo, model);
            // Only a successful registration binds the model to this director. Unregister later
            // relies on this binding to find this instance through Of(model.Director).
            model.Director = Director;
            return true;
        }
    }

    internal OcaRootModel Get(uint oNo)
    {
        lock (m_objects)
            return m_objects.TryGetValue(oNo, out OcaRootModel m) ? m : null;
    }

    internal List<OcaRootModel> All()
    {
        // Returns a copy, so callers can enumerate it without holding the lock.
        lock (m_objects)
            return m_objects.Values.ToList();
    }

    /// <summary>A free object number from the device range (4096 up).</summary>
    internal uint NewObjectNumber()
    {
        lock (m_objects)
        {
            // Skips numbers taken locally or in the director's table. Example: with 4096 and 4097
            // taken, it returns 4098 and leaves 4099 as the next candidate.
            while (m_objects.ContainsKey(m_nextONo) || Director.Objects.Get(m_nextONo) != null)
                m_nextONo++;
            return m_nextONo++;
        }
    }
}

/// <summary>OcaSubscriptionManager (1.3.4, ONo 4): subscriptions per session, notifications through the engine.</summary>
internal sealed class OcaSubscriptionManagerModel : OcaRootModel
{
    /// <summary>
    /// One subscription. Two entries count as the same when Same matches their session, event,
    /// subscriber and property; the context is not compared.
    /// </summary>
    private sealed class Subscription
    {
        internal ushort Session;
        internal OcaEventModel Event;
        internal MethodModel Subscriber;
        internal byte[] Context;
        /// <summary>Property-change subscriptions only: the property.</summary>
        internal LevelIndexModel Property;
    }

    private readonly List<Subscription> m_subscriptions = new List<Subscription>();
    /// <summary>
    /// Sessions whose notifications are paused. The set is guarded by the m_subscriptions lock, not
    /// by a lock of its own.
    /// </summary>
    private readonly HashSet<ushort> m_disabled = new HashSet<ushort>();

    /// <summary>
    /// GetMaximumSubscriberContextLength reports ushort.MaxValue as the limit. Add itself checks no
    /// context length.
    /// </summary>
    internal static readonly OcaMethodTable Table = new OcaMethodTable("OcaSubscriptionManager", RootMethods)
        .M("AddSubscription", (o, c) => ((OcaSubscriptionManagerModel)o).Add(c, false), true)
        .M("RemoveSubscription", (o, c) => ((OcaSubscriptionManagerModel)o).Remove(c, false), true)
        .M("DisableNotifications", (o, c) => ((OcaSubscriptionManagerModel)o).Enable(c.Session, false), true)
        .M("ReEnableNotifications", (o, c) => ((OcaSubscriptionManagerModel)o).Enable(c.Session, true), true)
        .M("AddPropertyChangeSubscription", (o, c) => ((OcaSubscriptionManagerModel)o).Add(c, true), true)
        .M("RemovePropertyChangeSubscription", (o, c) => ((OcaSubscriptionManagerModel)o).Remove(c, true), true)
        .M("GetMaximumSubscriberContextLength", (o, c) => c.Out(d => Ocp1Codec.WriteUint16(d, ushort.MaxValue)));

    internal OcaSubscriptionManagerModel()
    {
        ONo = 4;
        ClassID = new ushort[] { 1, 3, 4 };
        Role = "SubscriptionManager";
    }

    internal override OcaMethodTable Methods { get { return Table; } }

    /// <summary>AddSubscription(Event, Subscriber, Context, DeliveryMode, Destination) or
    /// AddPropertyChangeSubscription(Emitter, Property, Subscriber, Context, DeliveryMode, Destination).</summary>
    private byte Add(Ocp1Call c, bool propertyChange)
    {
        var s = new Subscription { Session = c.Session };
        if (propertyChange)
        {
            // A property-change subscription is stored as a subscription to event 1.1 of the
            // emitter, with the property kept separately. Notify matches that event ID and then
            // filters on the property.
            s.Event = new OcaEventModel { EmitterONo = c.Read<uint>(Ocp1Codec.ReadUint32), EventID = new LevelIndexModel { DefLevel = 1, Index = 1 } };
            s.Property = c.Rec<LevelIndexModel>();
        }
        else
            s.Event = c.Rec<OcaEventModel>();
        s.Subscriber = c.Rec<MethodModel>();
        s.Context = c.Read<byte[]>(Ocp1Codec.ReadBlob);
        byte mode = c.Read<byte>(Ocp1Codec.ReadUint8);
        // The destination blob is read only to consume it; it is not stored.
        c.Read<byte[]>(Ocp1Codec.ReadBlob);
        // The delivery mode is checked only after every parameter has been read, so a bad mode
        // still consumes the whole request. Any value other than 1 or 2 gives ParameterError.
        if (mode != 1 && mode != 2)
            return ParameterError;
        lock (m_subscriptions)
        {
            // An identical subscription is not added a second time, but the call still returns OK.
            if (!m_subscriptions.Any(x => Same(x, s)))
                m_subscriptions.Add(s);
        }
        return Ocp1Status.OK;
    }

    /// <summary>
    /// Reads only the identifying fields, not context, mode or destination. It removes every match
    /// and returns OK even when nothing matched.
    /// </summary>
    private byte Remove(Ocp1Call c, bool propertyChange)
    {
        var s = new Subscription { Session = c.Session };
        if (propertyChange)
        {
            s.Event = new OcaEventModel { EmitterONo = c.Read<uint>(Ocp1Codec.ReadUint32), EventID = new LevelIndexModel { DefLevel = 1, Index = 1 } };
            s.Property = c.Rec<LevelIndexModel>();
        }
        else
            s.Event = c.Rec<OcaEventModel>();
        s.Subscriber = c.Rec<MethodModel>();
        lock (m_subscriptions)
            m_subscriptions.RemoveAll(x => Same(x, s));
        return Ocp1Status.OK;
    }

    private static bool Same(Subscription a, Subscription b)
    {
        // Properties are compared with the static Equals, so two null properties match and a plain
        // subscription never equals a property-change one.
        return a.Session == b.Session && a.Event.Equals(b.Event) && a.Subscriber.Equals(b.Subscriber) && Equals(a.Property, b.Property);
    }

    /// <summary>
    /// Adding or removing a session in m_disabled is idempotent, so repeated Disable or ReEnable
    /// calls all return OK.
    /// </summary>
    private byte Enable(ushort session, bool enable)
    {
        lock (m_subscriptions)
        {
            if (enable)
                m_disabled.Remove(session);
            else
                m_disabled.Add(session);
        }
        return Ocp1Status.OK;
    }

    internal void RemoveSession(ushort session)
    {
        lock (m_subscriptions)
        {
            m_subscriptions.RemoveAll(x => x.Session == session);
            m_disabled.Remove(session);
        }
    }

    /// <summary>Sends the event to every subscriber of (emitter, event) whose notifications are enabled.</summary>
    internal void Notify(uint emitterONo, ushort eventLevel, ushort eventIndex, byte[] eventParameters)
    {
        List<Subscription> targets;
        // Targets are copied under the lock and notifications go out after it is released, so
        // sending never holds m_subscriptions.
        lock (m_subscriptions)
            targets = m_subscriptions.Where(s => s.Event.EmitterONo == emitterONo && s.Event.EventID.DefLevel == eventLevel && s.Event.EventID.Index == eventIndex
                                                 && !m_disabled.Contains(s.Session) && (s.Property == null || IsProperty(s.Property, eventParameters))).ToList();
        // Each target gets one SendNotification with its own session, subscriber method and
        // context, plus the emitter, the event ID and the raw event parameters.
        foreach (Subscription s in targets)
            Director.CommandHandlerController.SendNotification(s.Session, s.Subscriber.ONo, s.Subscriber.MethodID.DefLevel, s.Subscriber.MethodID.Index, 2,
                                                               s.Context, emitterONo, eventLevel, eventIndex, eventParameters);
    }

    private static bool IsProperty(LevelIndexModel property, byte[] eventParameters)
    {
        // Property-change events start with the property ID as two big-endian uint16 values.
        // Example: parameters 00 01 00 05 give level 1, index 5. Fewer than four bytes never
        // match.
        return eventParameters.Length >= 4 && (eventParameters[0] << 8 | eventParameters[1]) == property.DefLevel && (eventParameters[2] << 8 | eventParameters[3]) == property.Index;
    }
}

/// <summary>OcaNetworkManager (1.3.6, ONo 6): lists the device's network agents by kind.</summary>
internal sealed class OcaNetworkManagerModel : OcaRootModel
{
    internal OcaDeviceObjects Device;

    internal static readonly OcaMethodTable Table = new OcaMethodTable("OcaNetworkManager", RootMethods)
        .M("GetNetworks", (o, c) => ((OcaNetworkManagerModel)o).List(c, 1, 2, 1))
        .M("GetStreamNetworks", (o, c) => ((OcaNetworkManagerModel)o).List(c, 1, 2, 10))
        .M("GetControlNetworks", (o, c) => ((OcaNetworkManagerModel)o).List(c, 1, 2, 14, 1))
        .M("GetMediaTransportNetworks", (o, c) => ((OcaNetworkManagerModel)o).List(c, 1, 2, 14, 2));

    internal OcaNetworkManagerModel()
    {
        ONo = 6;
        ClassID = new ushort[] { 1, 3, 6 };
        Role = "NetworkManager";
    }

    internal override OcaMethodTable Methods { get { return Table; } }

    /// <summary>The ONos of the objects whose class descends from the given class ID (OcaONo list).</summary>
    private byte List(Ocp1Call c, params ushort[] classID)
    {
        // Matches on a ClassID prefix. Example: {1,2,14,1} matches an object of class {1,2,14,1,3}
        // and one of class {1,2,14,1}, but not one of class {1,2,14}. Results are sorted by ONo.
        uint[] oNos = Device.All().Where(m => m.ClassID.Length >= classID.Length && m.ClassID.Take(classID.Length).SequenceEqual(classID))
                                  .Select(m => m.ONo).OrderBy(n => n).ToArray();
        return c.Out(d => Ocp1Codec.WriteList(d, oNos, Ocp1Codec.WriteUint32));
    }
}
