/*
 * Delivers device events to managed handlers. An OcaEventHandlerModel, hosted under its own object
 * number, receives OnEvent (3.1) calls. It works out the event or the changed property from the
 * IDs and finds an InternalOn method on the handler by name through reflection. OcaEventReader
 * then decodes the remaining OCP.1 parameters into native values, placing non-primitive ones in
 * temporary heap blocks that it frees on Dispose, unless OcaEventRaise.To hands a block to a
 * managed wrapper through Take. OcaEventRaise turns native values into the constructor arguments
 * of an event's args type and raises the event through raise_X or its delegate field.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;

/// <summary>Native event handler: a block whose model is an <see cref="OcaEventHandlerModel"/>.</summary>
internal struct OcaEventHandler { internal IntPtr Model; }

/// <summary>
/// OcaEventHandler (1.2.8): a local object of the controller; OnEvent (3.1) takes the notifications the
/// subscriptions send to it and hands each event to the managed handler's InternalOn{Event} method.
/// </summary>
internal sealed unsafe class OcaEventHandlerModel : OcaAgentModel
{
    /// <summary>
    /// Method ID 3.1 for OnEvent. The table adds it to the agent methods, so a notification sent to
    /// this object's ONo with that ID lands in OnEvent.
    /// </summary>
    internal const ushort OnEventLevel = 3, OnEventIndex = 1;
    internal static readonly OcaMethodTable EventHandlerMethods = new OcaMethodTable(AgentMethods)
        .M(OnEventLevel, OnEventIndex, (o, c) => ((OcaEventHandlerModel)o).OnEvent(c));

    /// <summary>The managed handler (its class names the property table, its InternalOn methods take the events).</summary>
    internal object Handler;

    internal OcaEventHandlerModel()
    {
        ClassID = new ushort[] { 1, 2, 8 };
    }

    internal override OcaMethodTable Methods { get { return EventHandlerMethods; } }

    /// <summary>A new handler object registered with the director under its object number.</summary>
    internal static global::OcaRoot* New(object handler, Oca.Ocf.Interfaces.IOcaDirector director, uint oNo, bool lockable, string role)
    {
        if (director == null)
            throw new ArgumentNullException("director");
        // A null role becomes an empty string. The handler may be null, in which case OnEvent
        // accepts events but ignores them.
        var m = new OcaEventHandlerModel { Handler = handler, ONo = oNo, Lockable = lockable, Role = role ?? string.Empty };
        var d = director as Oca.Ocf.OcaDirector;
        // A concrete OcaDirector supplies its native pointer directly; any other IOcaDirector goes
        // through its op_Implicit conversion.
        return (global::OcaRoot*)OcaDirectorNative.Host<global::OcaEventHandler>(d != null ? (global::IOcaDirector*)d.Native : director.op_Implicit(), m);
    }

    /// <summary>OnEvent(Context, EventData): EventData = emitter ONo, event ID, then the event's parameters.</summary>
    private byte OnEvent(Ocp1Call c)
    {
        byte[] context = c.Read<byte[]>(Ocp1Codec.ReadBlob);
        uint emitter = c.Read<uint>(Ocp1Codec.ReadUint32);
        ushort level = c.Read<ushort>(Ocp1Codec.ReadUint16), index = c.Read<ushort>(Ocp1Codec.ReadUint16);
        object handler = Handler;
        // With no handler, the event is acknowledged with OK and its remaining parameters are left
        // unread.
        if (handler == null)
            return Ocp1Status.OK;
        // Event 1.1 is a property change. Its first parameter is the property ID, read here so
        // that the parameters left are the changed value. Any other event ID is looked up as an
        // event.
        bool property = level == 1 && index == 1;
        string names = property ? OcaPropertyIDs.NameOf(handler.GetType(), c.Read<ushort>(Ocp1Codec.ReadUint16), c.Read<ushort>(Ocp1Codec.ReadUint16), false)
                                : OcaPropertyIDs.NameOf(handler.GetType(), level, index, true);
        // NameOf may return several candidate names joined by '/'. The first name for which the
        // handler's type or a base type declares InternalOn{name} (plus "Changed" for properties)
        // wins. Example: for a property, "A/B" tries InternalOnAChanged, then InternalOnBChanged.
        MethodInfo method = names == null ? null : names.Split('/').Select(n => OcaEventReader.Find(handler.GetType(), "InternalOn" + n + (property ? "Changed" : "")))
                                                         .FirstOrDefault(m => m != null);
        // An event with no matching handler method is acknowledged with OK, so an unknown event
        // never fails the notification.
        if (method == null)
            return Ocp1Status.OK;
        // The reader becomes this thread's current one for the call, so To can take over its
        // blocks. Its Dispose frees every block that was not taken.
        using (var r = new OcaEventReader(c))
        {
            ParameterInfo[] ps = method.GetParameters();
            var args = new object[ps.Length];
            // The first three method parameters receive the session, the context and the emitter.
            // The context bytes become a temporary OcaBlob block.
            object[] first = { c.Session, r.Block(typeof(global::OcaBlob), context), emitter };
            for (int i = 0; i < 3; i++)
                args[i] = ps[i].ParameterType.IsPointer ? OcaEventReader.Arg((IntPtr)first[i], ps[i].ParameterType)
                        : ps[i].ParameterType == first[i].GetType() ? first[i] : OcaEventRaise.To(ps[i].ParameterType, first[i]);
            // The remaining parameters are decoded in declaration order, so the method's parameter
            // order must follow the event's wire order.
            for (int i = 3; i < ps.Length; i++)
                args[i] = r.Read(ps[i].ParameterType);
            // Invoke runs inside the using block, so the temporary blocks are still alive while
            // the handler runs.
            method.Invoke(handler, args);
        }
        return Ocp1Status.OK;
    }
}

/// <summary>
/// Decodes event parameters (OCP.1) into the native values an InternalOn method takes: primitives, enums (their
/// own width), and native blocks whose models are strings, blobs, records, lists (object[]) and maps
/// (KeyValuePair&lt;object, object&gt;[]). The blocks live until the call returns unless a managed value took one.
/// </summary>
internal sealed unsafe partial class OcaEventReader : IDisposable
{
    /// <summary>
    /// Innermost reader on this thread. Readers nest, each remembering the outer one, so Take acts
    /// on the reader of the call in progress.
    /// </summary>
    [ThreadStatic] private static OcaEventReader t_current;
    private readonly Ocp1Call m_call;
    private readonly OcaEventReader m_outer;
    /// <summary>
    /// Temporary native blocks this reader allocated and still owns.
    /// </summary>
    private readonly List<IntPtr> m_blocks = new List<IntPtr>();

    /// <summary>
    /// Decoders for native wrapper types. The table is filled by Model&lt;T&gt; and by ModelOf
    /// caching RecordOf results.
    /// </summary>
    private static readonly Dictionary<Type, Func<Ocp1Call, object>> s_models = new Dictionary<Type, Func<Ocp1Call, object>>();

    internal OcaEventReader(Ocp1Call call)
    {
        m_call = call;
        // Push: the previous current reader is kept so Dispose can restore it. Readers must
        // therefore be disposed in reverse order of creation.
        m_outer = t_current;
        t_current = this;
    }

    public void Dispose()
    {
        // Pops first, then deletes every block still owned. Blocks handed over through Take are no
        // longer in the list and survive.
        t_current = m_outer;
        foreach (IntPtr b in m_blocks)
            NativeHeap.Delete((void*)b);
        m_blocks.Clear();
    }

    internal static MethodInfo Find(Type type, string name)
    {
        // Walks up the inheritance chain with DeclaredOnly, so the most derived declaration wins
        // and non-public methods of base classes are still found.
        for (Type t = type; t != null; t = t.BaseType)
        {
            MethodInfo m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
            if (m != null)
                return m;
        }
        return null;
    }

    /// <summary>Registers how the model of a native type is read.</summary>
    internal static void Model<T>(Func<Ocp1Call, object> read) { s_models[typeof(T)] = read; }

    /// <summary>
    /// Record decoder in the Func shape that Model&lt;T&gt;, List and Map take.
    /// </summary>
    internal static object Rec<M>(Ocp1Call c) where M : NativeRecord, new() { return c.Rec<M>(); }

    internal static Func<Ocp1Call, object> List(Func<Ocp1Call, object> item)
    {
        // A list is a uint16 count followed by that many items, each decoded by item. A count of 0
        // yields an empty array.
        return c =>
        {
            var items = new object[c.Read<ushort>(Ocp1Codec.ReadUint16)];
            for (int i = 0; i < items.Length; i++)
                items[i] = item(c);
            return items;
        };
    }

    internal static Func<Ocp1Call, object> Map(Func<Ocp1Call, object> key, Func<Ocp1Call, object> value)
    {
        return c =>
        {
            // A map is a uint16 count followed by key/value pairs, key first. The result is an
            // array of KeyValuePair<object, object>, which FromModel later turns into a
            // dictionary.
            var pairs = new KeyValuePair<object, object>[c.Read<ushort>(Ocp1Codec.ReadUint16)];
            for (int i = 0; i < pairs.Length; i++)
            {
                object k = key(c);
                pairs[i] = new KeyValuePair<object, object>(k, value(c));
            }
            return pairs;
        };
    }

    internal static Func<Ocp1Call, object> Value(Type type)
    {
        if (type.IsEnum)
        {
            Type u = Enum.GetUnderlyingType(type);
            // Enum width follows the underlying type: a 2-byte type reads a uint16, and any other
            // width reads a uint8. Example: an enum backed by ushort reads two bytes; one backed
            // by byte reads one.
            return c => Enum.ToObject(type, Marshal.SizeOf(u) == 2 ? (object)c.Read<ushort>(Ocp1Codec.ReadUint16) : c.Read<byte>(Ocp1Codec.ReadUint8));
        }
        switch (Type.GetTypeCode(type))
        {
            case TypeCode.Boolean: return c => c.Read<bool>(Ocp1Codec.ReadBoolean);
            case TypeCode.Byte: return c => c.Read<byte>(Ocp1Codec.ReadUint8);
            case TypeCode.SByte: return c => c.Read<sbyte>(Ocp1Codec.ReadInt8);
            case TypeCode.UInt16: return c => c.Read<ushort>(Ocp1Codec.ReadUint16);
            case TypeCode.Int16: return c => c.Read<short>(Ocp1Codec.ReadInt16);
            case TypeCode.UInt32: return c => c.Read<uint>(Ocp1Codec.ReadUint32);
            case TypeCode.Int32: return c => c.Read<int>(Ocp1Codec.ReadInt32);
            case TypeCode.UInt64: return c => c.Read<ulong>(Ocp1Codec.ReadUint64);
            case TypeCode.Int64: return c => c.Read<long>(Ocp1Codec.ReadInt64);
            case TypeCode.Single: return c => c.Read<float>(Ocp1Codec.ReadFloat32);
            case TypeCode.Double: return c => c.Read<double>(Ocp1Codec.ReadFloat64);
            case TypeCode.String: return c => c.Read<string>(Ocp1Codec.ReadString);
        }
        // Type codes not listed above, such as Char or Decimal, cannot be decoded.
        throw new NotSupportedException("No OCP.1 decoding for " + type);
    }

    /// <summary>The next parameter as the given native type.</summary>
    internal object Read(Type type)
    {
        // A bitstring is a uint16 bit count followed by (bits + 7) / 8 bytes. Example: 10 bits
        // read 2 bytes, and 0 bits read none. The bit count is also stored in the block's NrBits.
        if (type == typeof(global::OcaBitstring*))
        {
            ushort bits = m_call.Read<ushort>(Ocp1Codec.ReadUint16);
            IntPtr b = Block(typeof(global::OcaBitstring), m_call.Read<byte[]>((byte[] d, ref int pos, out byte[] v) => Ocp1Codec.ReadBytes(d, ref pos, (bits + 7) / 8, out v)));
            ((global::OcaBitstring*)b)->NrBits = bits;
            return Arg(b, type);
        }
        if (type == typeof(global::OcaPositionDescriptor*))
        {
            // A position descriptor is a uint8 coordinate system, uint16 field flags and six
            // float32 values, built into a block that has no attached model.
            byte system = m_call.Read<byte>(Ocp1Codec.ReadUint8);
            ushort flags = m_call.Read<ushort>(Ocp1Codec.ReadUint16);
            var values = new float[6];
            for (int i = 0; i < values.Length; i++)
                values[i] = m_call.Read<float>(Ocp1Codec.ReadFloat32);
            IntPtr b = Block(typeof(global::OcaPositionDescriptor), null);
            global::OcaPositionDescriptor.Construct((global::OcaPositionDescriptor*)b, (Oca.Occ.DataTypes.Framework.OcaPositionCoordinateSystem)system, (Oca.Occ.DataTypes.Framework.OcaPositionDescriptorFieldFlags)flags, values);
            return Arg(b, type);
        }
        // Other pointer types: primitives and enums decode directly, anything else goes through
        // the registered or record decoder. The block holding the value is passed boxed.
        if (type.IsPointer)
        {
            Type e = type.GetElementType();
            return Arg(Block(e, (e.IsPrimitive || e.IsEnum ? Value(e) : ModelOf(e))(m_call)), type);
        }
        // A native wrapper struct passed by value. A fresh instance gets its Model field set to
        // the first word of a block holding the decoded model, the same word To later reads as a
        // GCHandle.
        if (type.IsValueType && !type.IsPrimitive && !type.IsEnum)
        {
            object native = Activator.CreateInstance(type);
            type.GetField("Model", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(native, *(IntPtr*)Block(type, ModelOf(type)(m_call)));
            return native;
        }
        // Primitives, enums and strings decode directly.
        return Value(type)(m_call);
    }

    private static Func<Ocp1Call, object> ModelOf(Type native)
    {
        Func<Ocp1Call, object> read;
        lock (s_models)
        {
            // A RecordOf result is cached only on success. A type with no decoder is not cached
            // and throws on every attempt.
            if (!s_models.TryGetValue(native, out read) && (read = RecordOf(native)) != null)
                s_models.Add(native, read);
        }
        if (read == null)
            throw new NotSupportedException("No OCP.1 decoding for native " + native);
        return read;
    }

    /// <summary>
    /// Checked once per process.
    /// </summary>
    private static readonly bool s_mono = Type.GetType("Mono.Runtime") != null;

    /// <summary>A pointer as a reflection argument: Mono takes an IntPtr, the .NET Framework a boxed Pointer.</summary>
    internal static object Arg(IntPtr p, Type pointerType)
    {
        return s_mono ? (object)p : Pointer.Box((void*)p, pointerType);
    }

    /// <summary>A temporary block holding the model.</summary>
    internal IntPtr Block(Type native, object model)
    {
        // Made at least pointer-sized so the attached model handle fits, even for small native
        // types.
        void* b = NativeHeap.New((ulong)Math.Max(Marshal.SizeOf(native), IntPtr.Size));
        // Byte arrays are attached pinned; other models are attached as plain objects.
        if (model is byte[])
            NativeHeap.AttachPinned(b, (byte[])model);
        else
            NativeHeap.Attach(b, model);
        // Every block is tracked, so Dispose frees it unless Take removes it first.
        m_blocks.Add((IntPtr)b);
        return (IntPtr)b;
    }

    /// <summary>Hands a temporary block over to a managed value (which deletes it); false if it is not one.</summary>
    internal static bool Take(void* block)
    {
        // Only the current reader's blocks can be taken. With no reader active, or for a block
        // that is not among the current reader's temporaries, the result is false and the block
        // stays with its owner.
        return t_current != null && t_current.m_blocks.Remove((IntPtr)block);
    }
}

/// <summary>
/// OnX: turns the native values of an event into the managed event args of raise_X (by the args' constructor
/// parameter types) and raises the event.
/// </summary>
internal static unsafe class OcaEventRaise
{
    /// <summary>
    /// Looks for raise_{name} first, then falls back to a delegate field of that name in the type
    /// or a base type. The args type is raise's second parameter, or the field's first generic
    /// argument.
    /// </summary>
    internal static void Raise(object handler, string name, params object[] values)
    {
        MethodInfo raise = OcaEventReader.Find(handler.GetType(), "raise_" + name);
        FieldInfo field = null;
        for (Type t = handler.GetType(); raise == null && field == null && t != null; t = t.BaseType)
            field = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
        Type argsType = raise != null ? raise.GetParameters()[1].ParameterType : field.FieldType.GetGenericArguments()[0];
        // The first constructor with as many parameters as there are values is used, so the values
        // must follow its parameter order.
        ConstructorInfo ctor = argsType.GetConstructors(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                                       .First(x => x.GetParameters().Length == values.Length);
        ParameterInfo[] ps = ctor.GetParameters();
        var args = new object[values.Length];
        for (int i = 0; i < args.Length; i++)
            args[i] = To(ps[i].ParameterType, values[i]);
        object e = ctor.Invoke(args);
        // Both paths pass the handler as the sender. A null delegate field means there are no
        // subscribers, so nothing runs.
        if (raise != null)
            raise.Invoke(handler, new[] { handler, e });
        else
            ((Delegate)field.GetValue(handler))?.DynamicInvoke(handler, e);
    }

    /// <summary>A native value (pointers passed as IntPtr) as the managed type.</summary>
    internal static object To(Type target, object value)
    {
        if (value is IntPtr)
        {
            // A null pointer gives null. Otherwise the block's model is read. When the target
            // wraps blocks and the block is a temporary of the current reader, the target takes
            // over the block; otherwise the model is converted.
            void* p = (void*)(IntPtr)value;
            if (p == null)
                return null;
            object model = NativeHeap.Get(p);
            return OwnsBlocks(target) && OcaEventReader.Take(p) ? Wrap(target, p) : FromModel(target, model);
        }
        // Native wrapper structs are recognised by an IntPtr field named Model that holds a
        // GCHandle; zero means no model.
        FieldInfo f = value == null || value.GetType().IsPrimitive || value.GetType().IsEnum ? null : value.GetType().GetField("Model", BindingFlags.Instance | BindingFlags.NonPublic);
        if (f != null && f.FieldType == typeof(IntPtr))
        {
            var h = (IntPtr)f.GetValue(value);
            return FromModel(target, h == IntPtr.Zero ? null : GCHandle.FromIntPtr(h).Target);
        }
        return FromModel(target, value);
    }

    /// <summary>The operator taking a native pointer (void* or the native type's), if the managed type wraps a block.</summary>
    private static MethodInfo FromPointer(Type t)
    {
        // A type wraps native blocks when it declares an explicit conversion from a pointer type
        // that returns the type itself.
        return t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
                .FirstOrDefault(m => m.Name == "op_Explicit" && m.ReturnType == t && m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType.IsPointer);
    }

    private static bool OwnsBlocks(Type t) { return FromPointer(t) != null; }

    private static MethodInfo Explicit(Type t, Type from)
    {
        // Both explicit and implicit operators count, but only when converting from exactly the
        // given type, not from a base type.
        return t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
                .FirstOrDefault(m => (m.Name == "op_Explicit" || m.Name == "op_Implicit") && m.ReturnType == t && m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType == from);
    }

    private static object Wrap(Type t, void* block)
    {
        MethodInfo op = FromPointer(t);
        // The pointer is boxed as the operator's own parameter type, so both void* and typed
        // pointers work.
        return op.Invoke(null, new[] { OcaEventReader.Arg((IntPtr)block, op.GetParameters()[0].ParameterType) });
    }

    private static object FromModel(Type t, object m)
    {
        if (m == null)
            return null;
        // A model that already fits is returned as is, except an array aimed at an object target,
        // which goes through conversion instead.
        if (t.IsInstanceOfType(m) && !(m is Array && t == typeof(object)))
            return m;
        // Enums convert through Int64, so any integral model value is accepted.
        if (t.IsEnum)
            return Enum.ToObject(t, Convert.ToInt64(m));
        Type[] g = t.IsGenericType ? t.GetGenericArguments() : new Type[0];
        var list2D = m as OcaList2DModel;
        // 2D lists: the items are converted one by one, then t is built from (NX, NY, items).
        if (list2D != null && g.Length == 1)
        {
            Array items = Array.CreateInstance(g[0], list2D.Items.Length);
            for (int i = 0; i < items.Length; i++)
                items.SetValue(FromModel(g[0], list2D.Items[i]), i);
            return Activator.CreateInstance(t, (Oca.Occ.DataTypes.OcaUint16)list2D.NX, (Oca.Occ.DataTypes.OcaUint16)list2D.NY, items);
        }
        // Two generic arguments and an enumerable model mean a map. Each KeyValuePair is converted
        // into a Dictionary<K, V>, which is returned directly if t accepts it and otherwise passed
        // to t's constructor.
        if (g.Length == 2 && m is IEnumerable)
        {
            IDictionary d = (IDictionary)Activator.CreateInstance(typeof(Dictionary<,>).MakeGenericType(g));
            foreach (KeyValuePair<object, object> kv in (IEnumerable)m)
                d[FromModel(g[0], kv.Key)] = FromModel(g[1], kv.Value);
            return t.IsInstanceOfType(d) ? d : Activator.CreateInstance(t, d);
        }
        // Lists and arrays convert element by element; strings are enumerable but excluded. An
        // array target gets an exact-length array. Otherwise the List<E> is returned if it fits t,
        // or wrapped in a ReadOnlyCollection<E>.
        if ((g.Length == 1 || t.IsArray) && m is IEnumerable && !(m is string))
        {
            Type e = t.IsArray ? t.GetElementType() : g[0];
            IList l = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(e));
            foreach (object x in (IEnumerable)m)
                l.Add(FromModel(e, x));
            if (t.IsArray)
            {
                Array a = Array.CreateInstance(e, l.Count);
                l.CopyTo(a, 0);
                return a;
            }
            return t.IsInstanceOfType(l) ? l : Activator.CreateInstance(typeof(ReadOnlyCollection<>).MakeGenericType(e), l);
        }
        // Remaining routes, tried in order: a conversion operator from the model's type, a fresh
        // block-wrapping value, a one-argument constructor, and ChangeType for primitives. If
        // nothing matches, it throws.
        MethodInfo op = Explicit(t, m.GetType());
        if (op != null)
            return op.Invoke(null, new[] { m });
        // This block is allocated here and added to no reader's list, so no reader's Dispose frees
        // it.
        if (OwnsBlocks(t))
        {
            void* b = NativeHeap.New((ulong)IntPtr.Size);
            if (m is byte[])
                NativeHeap.AttachPinned(b, (byte[])m);
            else
                NativeHeap.Attach(b, m);
            return Wrap(t, b);
        }
        ConstructorInfo ctor = t.GetConstructor(new[] { m.GetType() });
        if (ctor != null)
            return ctor.Invoke(new[] { m });
        if (m is IConvertible && t.IsPrimitive)
            return Convert.ChangeType(m, t);
        throw new NotSupportedException("No conversion of " + m.GetType() + " to " + t);
    }
}
