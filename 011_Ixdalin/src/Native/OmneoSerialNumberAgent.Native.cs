/*
 * Device model and wrapper for a serial-number agent whose only stored property, level 3 index 1,
 * holds the serial number as an encoded OCP.1 string. SetSerialNumber, whether called over OCP.1
 * or from native code, re-encodes a string into that property. GetSerialNumber returns the stored
 * bytes as they are.
 */
using System;

internal struct OmneoSerialNumberAgent_Native
{
    internal IntPtr Model;
}

/// <summary>The device side of an OMNEO serial-number agent: property 3.1 SerialNumber (OcaString).</summary>
internal sealed class OmneoSerialNumberAgentModel : OcaAgentModel
{
    /// <summary>
    /// The incoming string is decoded and written again with Ocp1Codec.WriteString, so the stored
    /// bytes come from WriteString and not straight from the request.
    /// </summary>
    internal static readonly OcaMethodTable Table = OmneoMethodIDs.M(new OcaMethodTable(AgentMethods), OmneoMethodIDs.SerialNumberAgent, "SetSerialNumber",
                                                                      (o, c) => o.SetProperty(3, 1, d => Ocp1Codec.WriteString(d, c.Read<string>(Ocp1Codec.ReadString))), true);

    static OmneoSerialNumberAgentModel()
    {
        // Copies the stored bytes of 3.1 into the reply without decoding them.
        OmneoMethodIDs.M(Table, OmneoMethodIDs.SerialNumberAgent, "GetSerialNumber", (o, c) => c.Out(d => d.AddRange(o.GetProperty(3, 1))));
    }

    internal OmneoSerialNumberAgentModel()
    {
        ClassID = OmneoMethodIDs.SerialNumberAgentClassID;
        // The property is written at construction so that a get before any set finds a stored
        // string.
        SetProperty(3, 1, d => Ocp1Codec.WriteString(d, string.Empty));
    }

    internal override OcaMethodTable Methods { get { return Table; } }
}

namespace Ixdalin.Omneo
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;

    internal static unsafe partial class NativeMethods
    {
        internal static OcaStatus omneo_serial_number_agent_set_serial_number(global::OcaRoot* native, OcaString serialNumber)
        {
            // Writes the same property as the OCP.1 SetSerialNumber handler.
            return (OcaStatus)OcaRootModel.Of(native).SetProperty(3, 1, d => Ocp1Codec.WriteString(d, serialNumber.Value));
        }
    }

    public abstract partial class OmneoSerialNumberAgent
    {
        /// <summary>
        /// Clone gives the caller its own array, so changing it cannot alter the shared class ID.
        /// </summary>
        public static OcaClassID ClassID { get { return new OcaClassID((ushort[])OmneoMethodIDs.SerialNumberAgentClassID.Clone()); } }

        private protected unsafe OmneoSerialNumberAgent(global::OmneoSerialNumberAgent_Native* native)
            : base((global::OcaAgent*)native)
        {
        }
    }
}
