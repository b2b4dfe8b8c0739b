/*
 * Carries the new transfer function reported by a remote arbitrary-curve filter when its
 * transfer-function property changes. The session, context, emitter number and change type go to
 * the shared base class, and this class adds only the curve, set once at construction.
 */
using System.ComponentModel;


namespace Oca.Occ.Proxies.Workers.Actuators.Events
{
    using OCA = Oca;
    using NO = Oca.Occ;
    using Oca.Occ.DataTypes.Worker;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.EventSubscription;
    using OCPA = Oca.Occ.Proxies.Workers.Actuators;
    using OCPW = Oca.Occ.Proxies.Workers;
    using OCP = Oca.Occ.Proxies;
    /// <summary>
    /// Event data for the <see cref="Oca.Occ.Proxies.Workers.Actuators.Events.OcaFilterArbitraryCurveEventHandler.TransferFunctionChanged"/> event emitted by an instance of <see cref="OCA.Occ.ControlClasses.Workers.Actuators.OcaFilterArbitraryCurve"/>.
    /// </summary>
    public sealed class OcaFilterArbitraryCurveTransferFunctionChangedEventArgs : OCP.Events.PropertyChangedEventArgs
    {
        /// <summary>
        /// Holds the reference passed to the constructor, with no null check, so TransferFunction
        /// returns null if null was given.
        /// </summary>
        private OCA.Occ.DataTypes.Worker.OcaTransferFunction m_transferFunction;
        /// <summary>
        /// Gets the argument out of the event.
        /// </summary>
        public OCA.Occ.DataTypes.Worker.OcaTransferFunction TransferFunction
        {
            get { return m_transferFunction; }
        }

        /// <summary>
        /// Internal, so only this assembly can create instances, while subscribers only read them.
        /// </summary>
        internal OcaFilterArbitraryCurveTransferFunctionChangedEventArgs(
            OcaSessionID sessionID,
            OCA.Occ.DataTypes.OcaBlob context,
            OcaONo emitterONo,
            OCA.Occ.DataTypes.Worker.OcaTransferFunction transferFunction,
            OCA.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType
            )
            : base(sessionID, context, emitterONo, changeType)
        {
            this.m_transferFunction = transferFunction;
        }
    }
}
