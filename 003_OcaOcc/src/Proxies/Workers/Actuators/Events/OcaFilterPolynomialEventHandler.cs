
using System;
using System.Collections.ObjectModel;

namespace Oca.Occ.Proxies.Workers.Actuators.Events
{
    using Oca.Occ.Proxies.Events;
    /// <summary>
    /// An event arguments class for the A event.
    /// </summary>
    public sealed class OcaFilterPolynomialAChangedEventArgs : PropertyChangedEventArgs
    {
        /// <summary>
        /// The collection is exposed read-only, so subscribers cannot modify the A coefficients
        /// through these arguments.
        /// </summary>
        private readonly ReadOnlyCollection<Occ.DataTypes.OcaFloat32> m_a;


        /// <summary>
        /// Gets the A coefficients value.
        /// </summary>
        /// <value>
        /// The A coefficients.
        /// </value>
        public ReadOnlyCollection<Occ.DataTypes.OcaFloat32> ACoefficients
        {
            get
            {
                return m_a;
            }
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="OcaFilterPolynomialAChangedEventArgs"/> class.
        /// </summary>
        /// <param name="sessionID">The session ID.</param>
        /// <param name="context">The property change context.</param>
        /// <param name="emitterONo">The property change emitter object number.</param>
        /// <param name="a">New value of the property.</param>
        /// <param name="changeType">Type of the property change.</param>
        internal OcaFilterPolynomialAChangedEventArgs(Occ.DataTypes.Framework.OcaSessionID sessionID, Occ.DataTypes.OcaBlob context, Occ.DataTypes.Framework.OcaONo emitterONo, ReadOnlyCollection<Occ.DataTypes.OcaFloat32> a, Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType)
            : base(sessionID, context, emitterONo, changeType)
        {
            // Stores the reference it is given. A null list is not rejected here.
            m_a = a;
        }
    }
    /// <summary>
    /// An event arguments class for the B event.
    /// </summary>
    public sealed class OcaFilterPolynomialBChangedEventArgs : PropertyChangedEventArgs
    {
        /// <summary>
        /// This field is readonly and holds the B coefficients, which are exposed only through a
        /// read-only view.
        /// </summary>
        private readonly ReadOnlyCollection<Occ.DataTypes.OcaFloat32> m_b;


        /// <summary>
        /// Gets the B coefficients value.
        /// </summary>
        /// <value>
        /// The B coefficients.
        /// </value>
        public ReadOnlyCollection<Occ.DataTypes.OcaFloat32> BCoefficients
        {
            get
            {
                return m_b;
            }
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="OcaFilterPolynomialBChangedEventArgs"/> class.
        /// </summary>
        /// <param name="sessionID">The session ID.</param>
        /// <param name="context">The property change context.</param>
        /// <param name="emitterONo">The property change emitter object number.</param>
        /// <param name="b">New value of the property.</param>
        /// <param name="changeType">Type of the property change.</param>
        internal OcaFilterPolynomialBChangedEventArgs(Occ.DataTypes.Framework.OcaSessionID sessionID, Occ.DataTypes.OcaBlob context, Occ.DataTypes.Framework.OcaONo emitterONo, ReadOnlyCollection<Occ.DataTypes.OcaFloat32> b, Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType)
            : base(sessionID, context, emitterONo, changeType)
        {
            // Stores the given reference without a null check.
            m_b = b;
        }
    }
}
