/*
 * Abstract base for application-network construction parameters that adds one native-backed State
 * property to the root parameters. Its constructors allocate nothing and only forward to the base.
 * GetHashCode combines State with the base hash.
 */
#pragma warning disable 1591

namespace Oca.Occ.ConstructionParameters.Networks
{
    // OcaApplicationNetworkConstructionParameters
    [global::System.Serializable]
    public abstract partial class OcaApplicationNetworkConstructionParameters : global::Oca.Occ.ConstructionParameters.OcaRootConstructionParameters
    {
        #region Properties

        /// <summary>
        /// Property State (OcaApplicationNetworkState)
        /// </summary>
        public unsafe global::Oca.Occ.DataTypes.Network.OcaApplicationNetworkState State
        {
            get
            {
                // Reads State through dqj on Native cast to the application-network type.
                // KeepAlive then holds this reachable until after the call, so the object is not
                // collected mid-read.
                var __v = global::Module1.dqj((global::OcaApplicationNetworkConstructionParameters*)Native);
                global::System.GC.KeepAlive(this);
                return __v;
            }

            set
            {
                global::Module1.dqk((global::OcaApplicationNetworkConstructionParameters*)Native, (OcaApplicationNetworkState)value);
                global::System.GC.KeepAlive(this);
            }
        }

        #endregion

        #region Methods

        public override int GetHashCode()
        {
            // State is cast to int before hashing, and Int32.GetHashCode returns the value itself.
            // A State of 3 with a base hash of 6 gives 3 ^ 6 = 5.
            var __h = ((int)State).GetHashCode() ^ base.GetHashCode();
            global::System.GC.KeepAlive(this);
            return __h;
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        internal unsafe global::OcaApplicationNetworkConstructionParameters* op_Implicit()
        {
            // Exposes the inherited Native pointer retyped for this class. The subclasses in this
            // document each declare their own op_Implicit with a narrower pointer type.
            return (global::OcaApplicationNetworkConstructionParameters*)Native;
        }

        /// <summary>
        /// Constructor provided for serialization.
        /// </summary>
        /// <param name="info">A <see cref="global::System.Runtime.Serialization.SerializationInfo"/> that holds the serialized object data.</param>
        /// <param name="context">A <see cref="global::System.Runtime.Serialization.StreamingContext"/> that contains contextual information about the source or destination.</param>
        protected OcaApplicationNetworkConstructionParameters(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Default Constructor
        /// </summary>
        protected OcaApplicationNetworkConstructionParameters()
        {
        }

        #endregion
    }
}

namespace vc.cppcli.attributes.cf { [global::System.AttributeUsage(global::System.AttributeTargets.Assembly, AllowMultiple=true)] internal class CppInlineNamespaceAttribute : global::System.Attribute { public CppInlineNamespaceAttribute(string _0) {} } }
