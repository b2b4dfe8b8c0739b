using System.Collections.Generic;

/// <summary>The director's local objects by ONo; incoming commands and notifications to a local ONo reach that object.</summary>
internal sealed class Ocp1LocalObjects
{
    private readonly Dictionary<uint, Ocp1CommandFunc> m_objects = new Dictionary<uint, Ocp1CommandFunc>();

    internal bool Add(uint oNo, Ocp1CommandFunc obj)
    {
        lock (m_objects)
        {
            if (m_objects.ContainsKey(oNo))
                return false;
            m_objects.Add(oNo, obj);
            return true;
        }
    }

    internal void Remove(uint oNo)
    {
        lock (m_objects)
            m_objects.Remove(oNo);
    }

    internal Ocp1CommandFunc Get(uint oNo)
    {
        Ocp1CommandFunc obj;
        lock (m_objects)
            m_objects.TryGetValue(oNo, out obj);
        return obj;
    }

    /// <summary>Makes the engine hand its incoming commands and notifications to these objects.</summary>
    internal void Attach(Ocp1Engine engine)
    {
        engine.CommandHandler = Dispatch;
        engine.NotificationReceived = Deliver;
    }

    internal byte Dispatch(ushort sessionID, uint targetONo, ushort methodLevel, ushort methodIndex, byte paramCount, byte[] parameters,
                           out byte resultCount, out byte[] result)
    {
        resultCount = 0;
        result = null;
        Ocp1CommandFunc obj = Get(targetONo);
        return obj == null ? Ocp1Status.BadONo
                           : obj(sessionID, targetONo, methodLevel, methodIndex, paramCount, parameters, out resultCount, out result);
    }

    /// <summary>A notification is a call of the target's method (OnEvent) whose result goes nowhere.</summary>
    internal void Deliver(ushort sessionID, Ocp1Message m)
    {
        byte count;
        byte[] result;
        Dispatch(sessionID, m.TargetONo, m.MethodLevel, m.MethodIndex, m.ParamCount, m.Parameters, out count, out result);
    }
}
