/*
 * Runs a ramp on a float property of a local object. Control reads the ramp settings and the
 * target's current value, then starts a timer that calls Step every 20 ms after an initial delay.
 * Each Step writes an interpolated value into the target. When the time fraction reaches 1, Step
 * stops the timer, returns State to Initialized and sends event (3,1). m_timer is shared by
 * Control and Step under lock(this); Control always cancels the old timer first, so at most one
 * timer is held. The Module1 functions write the settings directly into the stored properties.
 */
using System;
using System.Threading;

/// <summary>
/// OcaRamper (1.2.3): moves a float property of a local object to Goal over Duration. Enable schedules the ramp
/// at StartTime (absolute NTP time, or relative to the Enable), Start ramps now, Halt stops; RampEnd (3.1) at the end.
/// </summary>
internal sealed class OcaRamperModel : OcaAgentModel
{
    /// <summary>
    /// Values stored in the State property: idle, waiting for a scheduled start, and running.
    /// </summary>
    internal const byte Initialized = 2, Scheduled = 3, Ramping = 5;
    /// <summary>
    /// Base of NTP timestamps; used when the time mode makes StartTime absolute.
    /// </summary>
    private static readonly DateTime NtpEpoch = new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc);
    /// <summary>
    /// Null when no ramp is scheduled or running.
    /// </summary>
    private Timer m_timer;

    /// <summary>
    /// Getters and setters read and write the stored properties directly; Control is registered as
    /// a writing method, so a read-only lock held by another session refuses it.
    /// </summary>
    internal static readonly OcaMethodTable Table = new OcaMethodTable("OcaRamper", AgentMethods)
        .Get("GetState", "State").Get("GetRampedProperty", "RampedProperty").Set("SetRampedProperty", "RampedProperty")
        .Get("GetTimeMode", "TimeMode").Set("SetTimeMode", "TimeMode").Get("GetStartTime", "StartTime").Set("SetStartTime", "StartTime")
        .Get("GetDuration", "Duration").Set("SetDuration", "Duration").Get("GetInterpolationLaw", "InterpolationLaw").Set("SetInterpolationLaw", "InterpolationLaw")
        .Get("GetGoal", "Goal").Set("SetGoal", "Goal")
        .M("Control", (o, c) => ((OcaRamperModel)o).Control(c.Read<byte>(Ocp1Codec.ReadUint8)), true);

    internal OcaRamperModel()
    {
        ClassID = new ushort[] { 1, 2, 3 };
        // Every property is seeded here because Value decodes stored bytes and needs each property
        // present before Control reads it.
        SetProperty("State", d => Ocp1Codec.WriteUint8(d, Initialized));
        SetProperty("RampedProperty", new PropertyModel().Encode());
        SetProperty("TimeMode", d => Ocp1Codec.WriteUint8(d, 2));
        SetProperty("StartTime", d => Ocp1Codec.WriteUint64(d, 0));
        SetProperty("Duration", d => Ocp1Codec.WriteFloat32(d, 0));
        SetProperty("InterpolationLaw", d => Ocp1Codec.WriteUint8(d, 1));
        SetProperty("Goal", d => Ocp1Codec.WriteFloat64(d, 0));
    }

    internal override OcaMethodTable Methods { get { return Table; } }

    /// <summary>
    /// Decodes a stored property from its first byte.
    /// </summary>
    private T Value<T>(string property, Ocp1Codec.Reader<T> read)
    {
        int p = 0;
        T v;
        read(GetProperty(property), ref p, out v);
        return v;
    }

    /// <summary>Enable 1, Start 2, Halt 3.</summary>
    internal byte Control(byte command)
    {
        lock (this)
        {
            // Each command first drops any running or scheduled ramp, so a new Enable or Start
            // replaces the old ramp and Halt only needs to reset State.
            m_timer?.Dispose();
            m_timer = null;
            if (command == 3)
                return SetProperty("State", d => Ocp1Codec.WriteUint8(d, Initialized));
            if (command != 1 && command != 2)
                return ParameterError;
            PropertyModel target = NativeRecord.Decode<PropertyModel>(GetProperty("RampedProperty"));
            OcaRootModel owner = OcaDeviceObjects.Of(Director)?.Get(target.ONo);
            // The current value of the ramped property; its byte length of 4 or 8 selects float32
            // or float64 for every later write.
            byte[] from = owner?.GetProperty(target.Descriptor.PropertyID.DefLevel, target.Descriptor.PropertyID.Index);
            if (from == null || (from.Length != 4 && from.Length != 8))
                return ParameterError;
            TimeSpan delay = TimeSpan.Zero;
            if (command == 1)
            {
                // StartTime is a 64-bit NTP time: the upper 32 bits count seconds and the lower 32
                // bits a binary fraction. Example: 0x0000000A80000000 gives 10 +
                // 2147483648/4294967296 = 10.5 s.
                ulong start = Value<ulong>("StartTime", Ocp1Codec.ReadUint64);
                TimeSpan at = TimeSpan.FromSeconds((start >> 32) + (start & 0xFFFFFFFF) / 4294967296.0);
                // Time mode 1 reads StartTime as an absolute time since 1900 and waits until then;
                // any other mode uses it directly as a delay from now.
                delay = Value<byte>("TimeMode", Ocp1Codec.ReadUint8) == 1 ? NtpEpoch + at - DateTime.UtcNow : at;
                // A start time already past begins at once instead of giving Timer a negative due
                // time.
                if (delay < TimeSpan.Zero)
                    delay = TimeSpan.Zero;
            }
            // The start value is taken once, here, so the ramp runs from the value the property
            // had when the command arrived.
            double a = from.Length == 4 ? Value(from, Ocp1Codec.ReadFloat32) : Value(from, Ocp1Codec.ReadFloat64);
            double goal = Value<double>("Goal", Ocp1Codec.ReadFloat64);
            double duration = Value<float>("Duration", Ocp1Codec.ReadFloat32);
            byte law = Value<byte>("InterpolationLaw", Ocp1Codec.ReadUint8);
            // Step measures elapsed time from this instant, so the scheduled delay does not count
            // toward Duration.
            DateTime begin = DateTime.UtcNow + delay;
            // Enable waits in Scheduled until the first tick; Start goes straight to Ramping.
            SetProperty("State", d => Ocp1Codec.WriteUint8(d, command == 1 ? Scheduled : Ramping));
            m_timer = new Timer(_ => Step(owner, target.Descriptor.PropertyID, from.Length, a, goal, begin, duration, law), null, delay, TimeSpan.FromMilliseconds(20));
            return Ocp1Status.OK;
        }
    }

    private static double Value(byte[] v, Ocp1Codec.Reader<float> read) { int p = 0; float f; read(v, ref p, out f); return f; }
    private static double Value(byte[] v, Ocp1Codec.Reader<double> read) { int p = 0; double f; read(v, ref p, out f); return f; }

    /// <summary>One step of the ramp: Linear (and the reverse laws) interpolate in value, Exponential in ratio, Fixed jumps at the end.</summary>
    private void Step(OcaRootModel owner, LevelIndexModel property, int size, double a, double goal, DateTime begin, double duration, byte law)
    {
        // Fraction of the ramp done, capped at 1. Example: duration 2 s, 0.5 s elapsed gives t =
        // 0.25. A zero or negative duration gives 1, so the first tick jumps to the goal and ends.
        double t = duration <= 0 ? 1 : Math.Min(1, (DateTime.UtcNow - begin).TotalSeconds / duration);
        // Law 5 holds the start value until the end. Law 4 with a start and goal of the same
        // nonzero sign is geometric, e.g. a = 1, goal = 100, t = 0.5 gives 10. Every other law, or
        // law 4 across zero, is linear, e.g. a = 0, goal = 10, t = 0.25 gives 2.5.
        double v = law == 5 ? (t < 1 ? a : goal) : law == 4 && a * goal > 0 ? a * Math.Pow(goal / a, t) : a + (goal - a) * t;
        // Written back in the width the property had, so its encoding stays the same.
        owner.SetProperty(property.DefLevel, property.Index, d => { if (size == 4) Ocp1Codec.WriteFloat32(d, (float)v); else Ocp1Codec.WriteFloat64(d, v); });
        lock (this)
        {
            // A timer already cleared by Control means the ramp was cancelled; State is left as
            // Control set it.
            if (m_timer == null)
                return;
            // The first tick of an Enabled ramp moves State from Scheduled to Ramping.
            if (GetProperty("State")[0] != Ramping)
                SetProperty("State", d => Ocp1Codec.WriteUint8(d, Ramping));
            if (t < 1)
                return;
            // At t = 1 the ramp ends: the timer is released and State returns to Initialized.
            m_timer.Dispose();
            m_timer = null;
            SetProperty("State", d => Ocp1Codec.WriteUint8(d, Initialized));
        }
        // RampEnd goes out after the lock is released, with this object's number, event level 3
        // index 1 and no parameters.
        OcaDeviceObjects.SubscriptionsOf(Director)?.Notify(ONo, 3, 1, new byte[0]);
    }
}

internal static unsafe partial class Module1
{
    /// <summary>
    /// Gets the ramper's model from its native block; the cast assumes the block was made for an
    /// OcaRamperModel.
    /// </summary>
    private static OcaRamperModel Rm(global::OcaRamper* n) { return (OcaRamperModel)OcaRootModel.Of(n); }

    /// <summary>
    /// Enum arguments are narrowed to a byte with Convert.ToByte before reaching Control or the
    /// stored property.
    /// </summary>
    internal static byte ocaRamper_Control_Cli<E>(global::OcaRamper* n, E command) where E : IConvertible { return Rm(n).Control(Convert.ToByte(command)); }
    /// <summary>
    /// The property record is re-encoded and stored as its OCP.1 bytes.
    /// </summary>
    internal static byte ocaRamper_SetRampedProperty_Cli(global::OcaRamper* n, OcaProperty* property) { return Rm(n).SetProperty("RampedProperty", NativeRecords.Of<PropertyModel>(property).Encode()); }
    internal static byte ocaRamper_SetTimeMode_Cli<E>(global::OcaRamper* n, E mode) where E : IConvertible { return Rm(n).SetProperty("TimeMode", d => Ocp1Codec.WriteUint8(d, Convert.ToByte(mode))); }
    internal static byte ocaRamper_SetStartTime_Cli(global::OcaRamper* n, ulong time) { return Rm(n).SetProperty("StartTime", d => Ocp1Codec.WriteUint64(d, time)); }
    internal static byte ocaRamper_SetDuration_Cli(global::OcaRamper* n, float duration) { return Rm(n).SetProperty("Duration", d => Ocp1Codec.WriteFloat32(d, duration)); }
    internal static byte ocaRamper_SetInterpolationLaw_Cli<E>(global::OcaRamper* n, E law) where E : IConvertible { return Rm(n).SetProperty("InterpolationLaw", d => Ocp1Codec.WriteUint8(d, Convert.ToByte(law))); }
    internal static byte ocaRamper_SetGoal_Cli(global::OcaRamper* n, double goal) { return Rm(n).SetProperty("Goal", d => Ocp1Codec.WriteFloat64(d, goal)); }
}
