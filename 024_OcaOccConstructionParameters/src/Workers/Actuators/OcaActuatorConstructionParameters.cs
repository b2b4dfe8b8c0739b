#pragma warning disable 1591

namespace Oca.Occ.ConstructionParameters.Workers.Actuators
{
    // OcaActuatorConstructionParameters
    [global::System.Serializable]
    public abstract partial class OcaActuatorConstructionParameters : global::Oca.Occ.ConstructionParameters.Workers.OcaWorkerConstructionParameters
    {
        #region Methods

        /// <summary>
        /// Adds no fields; the hash is passed through unchanged from the worker level.
        /// </summary>
        public override int GetHashCode()
        {
            var __h = base.GetHashCode();
            return __h;
        }
        /// <summary>
        /// Same native pointer reinterpreted as the actuator structure, with no allocation.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        internal unsafe global::OcaActuatorConstructionParameters* op_Implicit()
        {
            return (global::OcaActuatorConstructionParameters*)Native;
        }

        /// <summary>
        /// Constructor provided for serialization.
        /// </summary>
        /// <param name="info">A <see cref="global::System.Runtime.Serialization.SerializationInfo"/> that holds the serialized object data.</param>
        /// <param name="context">A <see cref="global::System.Runtime.Serialization.StreamingContext"/> that contains contextual information about the source or destination.</param>
        protected OcaActuatorConstructionParameters(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Default Constructor
        /// </summary>
        protected OcaActuatorConstructionParameters()
        {
        }

        #endregion
    }
}

namespace vc.cppcli.attributes.v { [global::System.AttributeUsage(global::System.AttributeTargets.Assembly, AllowMultiple=true)] internal class CppInlineNamespaceAttribute : global::System.Attribute { public CppInlineNamespaceAttribute(string _0) {} } }
