
/*
 * Gives the signal input event handler a constructor and no event relays of its own.
 */
namespace Oca.Occ.Proxies.Workers.Actuators.Events
{
    partial class OcaSignalInputEventHandler
    {
        /// <summary>
        /// Passes all five arguments straight to the base constructor.
        /// </summary>
        public OcaSignalInputEventHandler(global::Oca.HostInterface.Interfaces.OcfHostInterface ocfHostInterface, global::Oca.Ocf.Interfaces.IOcaDirector director, global::Oca.Occ.DataTypes.Framework.OcaONo objectNumber, global::Oca.Occ.DataTypes.OcaBoolean lockable, global::Oca.Occ.DataTypes.OcaString role)
            : base(ocfHostInterface, director, objectNumber, lockable, role) { }
    }
}
