
/*
 * Carries the OcaDynamicsFunction a dynamics object switched to, plus the session, context,
 * emitter object number and change type passed on to PropertyChangedEventArgs. The function is set
 * once in the internal constructor and read back through Function.
 */
namespace Oca.Occ.Proxies.Workers.Actuators.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Worker;
    using Oca.Occ.Proxies.Events;
    public sealed class OcaDynamicsFunctionChangedEventArgs : PropertyChangedEventArgs
    {
        private OcaDynamicsFunction m_function;
        public OcaDynamicsFunction Function
        {
            get { return this.m_function; }
        }


        /// <summary>
        /// Only this assembly can construct it; the function value is stored exactly as received,
        /// with no validation.
        /// </summary>
        internal OcaDynamicsFunctionChangedEventArgs(   OcaSessionID sessionID,
                                                        OcaBlob context,
                                                        OcaONo emitterONo,
                                                        OcaDynamicsFunction function,
                                                        OcaPropertyChangeType changeType)
            : base(sessionID, context, emitterONo, changeType)
        {
            this.m_function = function;
        }
    }

}
