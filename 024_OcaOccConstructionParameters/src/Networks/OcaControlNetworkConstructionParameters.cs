#pragma warning disable 1591

namespace Oca.Occ.ConstructionParameters.Networks
{
    // OcaControlNetworkConstructionParameters
    [global::System.Serializable]
    public abstract partial class OcaControlNetworkConstructionParameters : global::Oca.Occ.ConstructionParameters.Networks.OcaApplicationNetworkConstructionParameters
    {
        #region Methods

        /// <summary>
        /// No fields of its own, so the hash is exactly the base hash; it is overridden only to
        /// keep the chain explicit.
        /// </summary>
        public override int GetHashCode()
        {
            var __h = base.GetHashCode();
            return __h;
        }
        /// <summary>
        /// Same pointer as Native, typed as the control network structure; it is not a copy.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        internal unsafe global::OcaControlNetworkConstructionParameters* op_Implicit()
        {
            return (global::OcaControlNetworkConstructionParameters*)Native;
        }

        /// <summary>
        /// Constructor provided for serialization.
        /// </summary>
        /// <param name="info">A <see cref="global::System.Runtime.Serialization.SerializationInfo"/> that holds the serialized object data.</param>
        /// <param name="context">A <see cref="global::System.Runtime.Serialization.StreamingContext"/> that contains contextual information about the source or destination.</param>
        protected OcaControlNetworkConstructionParameters(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Default Constructor
        /// </summary>
        protected OcaControlNetworkConstructionParameters()
        {
        }

        #endregion
    }
}

namespace vc.cppcli.attributes.r { [global::System.AttributeUsage(global::System.AttributeTargets.Assembly, AllowMultiple=true)] internal class CppInlineNamespaceAttribute : global::System.Attribute { public CppInlineNamespaceAttribute(string _0) {} } }
