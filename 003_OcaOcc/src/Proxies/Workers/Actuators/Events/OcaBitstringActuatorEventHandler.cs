using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;


namespace Oca.Occ.Proxies.Workers.Actuators.Events
    {
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.BlockMatrix;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Worker;
    using Oca.HostInterface.Interfaces;
    using Oca.Ocf.Interfaces;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.Proxies.Events;
    /// <summary>
    /// <para>Contains the event arguments for an OcaBitstringActuatorBitstring property changed event.</para>
    /// </summary>
    public sealed class OcaBitstringActuatorBitstringChangedEventArgs : Oca.Occ.Proxies.Events.PropertyChangedEventArgs
        {
        /// <summary>
        /// Holds the bitstring reference as passed in; it is not copied.
        /// </summary>
        private Oca.Occ.DataTypes.OcaBitstring m_bitstring;

        /// <summary>
        /// <para>The new value of the property.</para>
        /// </summary>
        public Oca.Occ.DataTypes.OcaBitstring Bitstring
            {
            // Returns the same instance each time, so all subscribers see one shared object.
            get
                {
                return m_bitstring;
                }
            }

        /// <summary>
        /// Only built inside this assembly, when a bitstring change is reported.
        /// </summary>
        internal OcaBitstringActuatorBitstringChangedEventArgs(
            Oca.Occ.DataTypes.Framework.OcaSessionID sessionID,
            Oca.Occ.DataTypes.OcaBlob context,
            Oca.Occ.DataTypes.Framework.OcaONo emitterONo,
            Oca.Occ.DataTypes.OcaBitstring bitstring,
            Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType)
            : base(sessionID, context, emitterONo, changeType)
            {
            // Stored unchanged, including null if null was passed in.
            m_bitstring = bitstring;
            }
        }

    /// <summary>
    /// <para>Base class for the event handler that is specificaly tailored for handling OcaBitstringActuator events.</para>
    /// <para>This event handler only allows event subscription by derived classes.</para>
    /// </summary>
    [SuppressMessage("StyleCop.CSharp.SpacingRules", "SA1001:CommasMustBeSpacedCorrectly", Justification = "False positive.")]
    public partial class OcaBitstringActuatorEventHandler : Oca.Occ.Proxies.Workers.Actuators.Events.OcaBasicActuatorEventHandler
        {
        /// <summary>
        /// <para>Occurs when the property value that is monitored by this event handler changes.</para>
        /// <para>The events of this event are also raised when the property value did not change but RaiseEventOnSubscription is set to true for this event handler.</para>
        /// </summary>
        public event 
          EventHandler<OcaBitstringActuatorBitstringChangedEventArgs> 
          BitstringChanged
          {
          // Locks on this instance, so concurrent add and remove calls cannot lose a delegate.
          [MethodImpl(MethodImplOptions.Synchronized)]
          add
             {
             // Combine creates a new invocation list; a raise already in progress keeps the old
             // one.
             BitstringChangedHandler = (
               EventHandler<OcaBitstringActuatorBitstringChangedEventArgs>)
               System.Delegate.Combine(BitstringChangedHandler, value);
             GC.KeepAlive(this);
             }
          [MethodImpl(MethodImplOptions.Synchronized)]
          remove
             {
             // Removes the last matching delegate; removing the last subscriber leaves the field
             // null.
             BitstringChangedHandler = (
               EventHandler<OcaBitstringActuatorBitstringChangedEventArgs>)
               System.Delegate.Remove(BitstringChangedHandler, value);
             GC.KeepAlive(this);
             }
          }
        /// <summary>
        /// Raises BitstringChanged to all current subscribers; protected, so only this class or a
        /// derived one can fire it.
        /// </summary>
        [SpecialName]
        protected void 
          raise_BitstringChanged(
          object value0, 
          OcaBitstringActuatorBitstringChangedEventArgs value1)
            {
            // A local copy guards against a concurrent remove between the null check and the call.
            EventHandler<OcaBitstringActuatorBitstringChangedEventArgs> ev = 
              BitstringChangedHandler;
            if ((null != ev))
               {
               // Subscribers run synchronously in order; an exception stops the remaining ones.
               ev(value0, value1);
               }
            }
        private EventHandler<OcaBitstringActuatorBitstringChangedEventArgs> BitstringChangedHandler;

        /// <summary>
        /// <para>Default constructor.</para>
        /// </summary>
        protected OcaBitstringActuatorEventHandler() : base()
            {
            }

        /// <summary>
        /// <para>Constructor.</para>
        /// <para>This version of the constructor is obsolete. Use the version that requires the host interface object and director object.</para>
        /// </summary>
        [Obsolete("Use the constructor version that accepts an OCF host interface and director instance.")]
        public OcaBitstringActuatorEventHandler(Oca.Occ.DataTypes.Framework.OcaONo objectNumber, Oca.Occ.DataTypes.OcaBoolean lockable, Oca.Occ.DataTypes.OcaString role)
            : this(Oca.HostInterface.Interfaces.OcfHostInterface.Instance, DirectorInstance.Director, objectNumber, lockable, role)
            {
            }

        /// <summary>
        /// Receives the bitstring as a native pointer and forwards it without reading it; building
        /// the managed value is left to OnBitstringChanged.
        /// </summary>
        internal unsafe void InternalOnBitstringChanged(
            System.UInt16 sessionID, 
            global::OcaBlob* context, 
            System.UInt32 emitterONo, 
            global::OcaBitstring* bitstring, 
            global::OcaPropertyChangeType changeType)
            {
            OnBitstringChanged(sessionID, context, emitterONo, bitstring, changeType);
            }
        }
    }
