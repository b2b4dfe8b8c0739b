using System;

namespace Oca.Occ.Proxies.Events
{
    partial class OcaRootEventHandler
    {
        /// <summary>A new event handler, a local object of the director under the given object number.</summary>
        public unsafe OcaRootEventHandler(global::Oca.HostInterface.Interfaces.OcfHostInterface ocfHostInterface, global::Oca.Ocf.Interfaces.IOcaDirector director, global::Oca.Occ.DataTypes.Framework.OcaONo objectNumber, global::Oca.Occ.DataTypes.OcaBoolean lockable, global::Oca.Occ.DataTypes.OcaString role)
        {
            Native = OcaEventHandlerModel.New(this, director, (uint)objectNumber, (bool)lockable, role == null ? null : role.Value);
        }

        /// <summary>OcaRoot's PropertyChanged event (1.1).</summary>
        public static global::Oca.Occ.DataTypes.Framework.OcaEventID PropertyChangedEventID
        {
            get { return new global::Oca.Occ.DataTypes.Framework.OcaEventID((global::Oca.Occ.DataTypes.OcaUint16)(ushort)1, (global::Oca.Occ.DataTypes.OcaUint16)(ushort)1); }
        }
    }
}

namespace Oca.Occ.ControlClasses.Agents
{
    partial class OcaEventHandler
    {
        /// <summary>The method the device calls with the notifications of a subscription: OnEvent (3.1).</summary>
        public static global::Oca.Occ.DataTypes.Framework.OcaMethodID OnEventMethodID
        {
            get { return new global::Oca.Occ.DataTypes.Framework.OcaMethodID((global::Oca.Occ.DataTypes.OcaUint16)OcaEventHandlerModel.OnEventLevel, (global::Oca.Occ.DataTypes.OcaUint16)OcaEventHandlerModel.OnEventIndex); }
        }
    }
}
