#pragma warning disable 1591

namespace Oca.Occ.ConstructionParameters.Workers
{
    // OcaWorkerConstructionParameters
    [global::System.Serializable]
    public abstract partial class OcaWorkerConstructionParameters : global::Oca.Occ.ConstructionParameters.OcaRootConstructionParameters
    {
        #region Properties

        /// <summary>
        /// Property Ports (OcaPortList)
        /// </summary>
        public unsafe global::System.Collections.ObjectModel.ReadOnlyCollection<global::Oca.Occ.DataTypes.BlockMatrix.OcaPort> Ports
        {
            get
            {
                // Each call converts the native port list into a new read-only collection, so
                // repeated reads are separate snapshots that do not follow later native changes.
                var __v = global::Oca.Occ.DataTypes.Helpers.vi.ConvertNativeToManaged(global::Module1.een((global::OcaWorkerConstructionParameters*)Native));
                global::System.GC.KeepAlive(this);
                return __v;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Ports is a fresh collection on each read, so this hash combines the port values
        /// rather than the collection itself.
        /// </summary>
        public override int GetHashCode()
        {
            int __ph = 0;
            foreach (var __p in Ports)
                __ph = unchecked(__ph * 31 + global::System.Collections.Generic.EqualityComparer<global::Oca.Occ.DataTypes.BlockMatrix.OcaPort>.Default.GetHashCode(__p));
            var __h = __ph ^ base.GetHashCode();
            global::System.GC.KeepAlive(this);
            return __h;
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        internal unsafe global::OcaWorkerConstructionParameters* op_Implicit()
        {
            return (global::OcaWorkerConstructionParameters*)Native;
        }

        /// <summary>
        /// Constructor provided for serialization.
        /// </summary>
        /// <param name="info">A <see cref="global::System.Runtime.Serialization.SerializationInfo"/> that holds the serialized object data.</param>
        /// <param name="context">A <see cref="global::System.Runtime.Serialization.StreamingContext"/> that contains contextual information about the source or destination.</param>
        protected OcaWorkerConstructionParameters(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Default Constructor
        /// </summary>
        protected OcaWorkerConstructionParameters()
        {
        }

        #endregion
    }
}
