/*
 * Gives four OCP.1 network event handler classes one constructor each. Each constructor passes the
 * host interface, director, object number, lockable flag and role unchanged and in the same order
 * to its base class, and stores or checks nothing itself.
 */
namespace Oca.Ocp1.Events
{
    using Oca.HostInterface.Interfaces;
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Ocf.Interfaces;

    /// <summary>The OCP.1 network event handlers raise no events of their own: theirs are those of the base handler.</summary>
    public partial class Ocp1NetworkEventHandler
    {
        /// <summary>
        /// Adds no check of its own, so any validation of these arguments rests with the base
        /// constructor.
        /// </summary>
        public Ocp1NetworkEventHandler(OcfHostInterface ocfHostInterface, IOcaDirector director, OcaONo objectNumber, OcaBoolean lockable, OcaString role)
            : base(ocfHostInterface, director, objectNumber, lockable, role)
        {
        }
    }

    public partial class Ocp1UdpNetworkEventHandler
    {
        /// <summary>
        /// Same pass-through as the other three handlers, kept identical so that all of them are
        /// built the same way.
        /// </summary>
        public Ocp1UdpNetworkEventHandler(OcfHostInterface ocfHostInterface, IOcaDirector director, OcaONo objectNumber, OcaBoolean lockable, OcaString role)
            : base(ocfHostInterface, director, objectNumber, lockable, role)
        {
        }
    }

    public partial class Ocp1TcpControlNetworkEventHandler
    {
        public Ocp1TcpControlNetworkEventHandler(OcfHostInterface ocfHostInterface, IOcaDirector director, OcaONo objectNumber, OcaBoolean lockable, OcaString role)
            : base(ocfHostInterface, director, objectNumber, lockable, role)
        {
        }
    }

    public partial class Ocp1UdpControlNetworkEventHandler
    {
        public Ocp1UdpControlNetworkEventHandler(OcfHostInterface ocfHostInterface, IOcaDirector director, OcaONo objectNumber, OcaBoolean lockable, OcaString role)
            : base(ocfHostInterface, director, objectNumber, lockable, role)
        {
        }
    }
}
