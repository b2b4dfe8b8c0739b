#pragma warning disable 1591

namespace Oca.Occ.ConstructionParameters.Workers.Actuators
{
    // OcaBasicActuatorConstructionParameters
    [global::System.Serializable]
    public abstract partial class OcaBasicActuatorConstructionParameters : global::Oca.Occ.ConstructionParameters.Workers.Actuators.OcaActuatorConstructionParameters
    {
        #region Methods

        /// <summary>
        /// Adds no fields; the hash is the same as the actuator base.
        /// </summary>
        public override int GetHashCode()
        {
            var __h = base.GetHashCode();
            return __h;
        }
        /// <summary>
        /// Returns Native typed as the basic actuator structure; ownership stays with this object.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        internal unsafe global::OcaBasicActuatorConstructionParameters* op_Implicit()
        {
            return (global::OcaBasicActuatorConstructionParameters*)Native;
        }

        /// <summary>
        /// Constructor provided for serialization.
        /// </summary>
        /// <param name="info">A <see cref="global::System.Runtime.Serialization.SerializationInfo"/> that holds the serialized object data.</param>
        /// <param name="context">A <see cref="global::System.Runtime.Serialization.StreamingContext"/> that contains contextual information about the source or destination.</param>
        protected OcaBasicActuatorConstructionParameters(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Default Constructor
        /// </summary>
        protected OcaBasicActuatorConstructionParameters()
        {
        }

        #endregion
    }
}

namespace vc.cppcli.attributes.s { [global::System.AttributeUsage(global::System.AttributeTargets.Assembly, AllowMultiple=true)] internal class CppInlineNamespaceAttribute : global::System.Attribute { public CppInlineNamespaceAttribute(string _0) {} } }
