using System;
using System.Diagnostics.CodeAnalysis;


namespace Oca.Occ.Proxies.Workers.Actuators.Events
    {
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.HostInterface.Interfaces;
    using Oca.Ocf.Interfaces;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.Proxies.Events;
    /// <summary>
    /// <para>Base class for the event handler that is specificaly tailored for handling OcaBasicActuator events.</para>
    /// <para>This event handler only allows event subscription by derived classes.</para>
    /// </summary>
    [SuppressMessage("StyleCop.CSharp.SpacingRules", "SA1001:CommasMustBeSpacedCorrectly", Justification = "False positive.")]
    public partial class OcaBasicActuatorEventHandler : Oca.Occ.Proxies.Workers.Actuators.Events.OcaActuatorEventHandler
        {
        /// <summary>
        /// <para>Default constructor.</para>
        /// </summary>
        protected OcaBasicActuatorEventHandler() : base()
            {
            }

        /// <summary>
        /// <para>Constructor.</para>
        /// <para>This version of the constructor is obsolete. Use the version that requires the host interface object and director object.</para>
        /// </summary>
        [Obsolete("Use the constructor version that accepts an OCF host interface and director instance.")]
        public OcaBasicActuatorEventHandler(Oca.Occ.DataTypes.Framework.OcaONo objectNumber, Oca.Occ.DataTypes.OcaBoolean lockable, Oca.Occ.DataTypes.OcaString role)
            : this(Oca.HostInterface.Interfaces.OcfHostInterface.Instance, DirectorInstance.Director, objectNumber, lockable, role)
            {
            }
        }
    }
