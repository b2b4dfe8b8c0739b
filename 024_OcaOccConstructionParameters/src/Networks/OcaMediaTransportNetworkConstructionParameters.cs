/*
 * Abstract base for media-transport network parameters. It adds six alignment settings to the
 * application-network parameters: a level and a gain, each with a default, minimum and maximum.
 * Each property is a thin pass-through. A get calls one Module1 function on Native and converts
 * the result to OcaDBfs, and a set casts the OcaDBfs to float and hands it to the paired native
 * setter. No constructor here allocates a native object; hashing XORs all six values with the base
 * hash.
 */
#pragma warning disable 1591

namespace Oca.Occ.ConstructionParameters.Networks
{
    // OcaMediaTransportNetworkConstructionParameters
    [global::System.Serializable]
    public abstract partial class OcaMediaTransportNetworkConstructionParameters : global::Oca.Occ.ConstructionParameters.Networks.OcaApplicationNetworkConstructionParameters
    {
        #region Properties

        /// <summary>
        /// Property DefaultAlignmentLevel (OcaDBfs)
        /// </summary>
        public unsafe global::Oca.Occ.DataTypes.Worker.OcaDBfs DefaultAlignmentLevel
        {
            get
            {
                // The raw value from dql goes through OcaDBfs's explicit conversion. Every read
                // goes to native code, and nothing is cached on the managed side.
                var __v = global::Module1.dql((global::OcaMediaTransportNetworkConstructionParameters*)Native);
                global::Oca.Occ.DataTypes.Worker.OcaDBfs __r = (global::Oca.Occ.DataTypes.Worker.OcaDBfs)(__v);
                global::System.GC.KeepAlive(this);
                return __r;
            }

            set
            {
                // The value is narrowed to float for the native call, so only what a float can
                // hold is stored. Nothing here checks it against MinAlignmentLevel or
                // MaxAlignmentLevel.
                global::Module1.dqm((global::OcaMediaTransportNetworkConstructionParameters*)Native, (float)value);
                global::System.GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Property MinAlignmentLevel (OcaDBfs)
        /// </summary>
        public unsafe global::Oca.Occ.DataTypes.Worker.OcaDBfs MinAlignmentLevel
        {
            get
            {
                var __v = global::Module1.dqn((global::OcaMediaTransportNetworkConstructionParameters*)Native);
                global::Oca.Occ.DataTypes.Worker.OcaDBfs __r = (global::Oca.Occ.DataTypes.Worker.OcaDBfs)(__v);
                global::System.GC.KeepAlive(this);
                return __r;
            }

            set
            {
                // Setting the minimum does not move the default or the maximum. Each of the six
                // setters forwards its value on its own, so any ordering between them is left to
                // the caller.
                global::Module1.dqo((global::OcaMediaTransportNetworkConstructionParameters*)Native, (float)value);
                global::System.GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Property MaxAlignmentLevel (OcaDBfs)
        /// </summary>
        public unsafe global::Oca.Occ.DataTypes.Worker.OcaDBfs MaxAlignmentLevel
        {
            get
            {
                var __v = global::Module1.dqp((global::OcaMediaTransportNetworkConstructionParameters*)Native);
                global::Oca.Occ.DataTypes.Worker.OcaDBfs __r = (global::Oca.Occ.DataTypes.Worker.OcaDBfs)(__v);
                global::System.GC.KeepAlive(this);
                return __r;
            }

            set
            {
                global::Module1.dqq((global::OcaMediaTransportNetworkConstructionParameters*)Native, (float)value);
                global::System.GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Property DefaultAlignmentGain (OcaDBfs)
        /// </summary>
        public unsafe global::Oca.Occ.DataTypes.Worker.OcaDBfs DefaultAlignmentGain
        {
            get
            {
                var __v = global::Module1.dqr((global::OcaMediaTransportNetworkConstructionParameters*)Native);
                global::Oca.Occ.DataTypes.Worker.OcaDBfs __r = (global::Oca.Occ.DataTypes.Worker.OcaDBfs)(__v);
                global::System.GC.KeepAlive(this);
                return __r;
            }

            set
            {
                // The gain setters follow the same pattern as the level setters: a float cast, one
                // native call and no range check at this layer.
                global::Module1.dqs((global::OcaMediaTransportNetworkConstructionParameters*)Native, (float)value);
                global::System.GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Property MinAlignmentGain (OcaDBfs)
        /// </summary>
        public unsafe global::Oca.Occ.DataTypes.Worker.OcaDBfs MinAlignmentGain
        {
            get
            {
                var __v = global::Module1.dqt((global::OcaMediaTransportNetworkConstructionParameters*)Native);
                global::Oca.Occ.DataTypes.Worker.OcaDBfs __r = (global::Oca.Occ.DataTypes.Worker.OcaDBfs)(__v);
                global::System.GC.KeepAlive(this);
                return __r;
            }

            set
            {
                global::Module1.dqu((global::OcaMediaTransportNetworkConstructionParameters*)Native, (float)value);
                global::System.GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Property MaxAlignmentGain (OcaDBfs)
        /// </summary>
        public unsafe global::Oca.Occ.DataTypes.Worker.OcaDBfs MaxAlignmentGain
        {
            get
            {
                var __v = global::Module1.dqv((global::OcaMediaTransportNetworkConstructionParameters*)Native);
                global::Oca.Occ.DataTypes.Worker.OcaDBfs __r = (global::Oca.Occ.DataTypes.Worker.OcaDBfs)(__v);
                global::System.GC.KeepAlive(this);
                return __r;
            }

            set
            {
                global::Module1.dqw((global::OcaMediaTransportNetworkConstructionParameters*)Native, (float)value);
                global::System.GC.KeepAlive(this);
            }
        }

        #endregion

        #region Methods

        public override int GetHashCode()
        {
            // Six values are XORed with the base hash, and each term is a separate native read.
            // Equal terms cancel: if DefaultAlignmentLevel and MaxAlignmentLevel hash to the same
            // number, both drop out and the result depends only on the other four and the base.
            var __h = ((((((DefaultAlignmentLevel.GetHashCode()) ^ (MinAlignmentLevel.GetHashCode())) ^ (MaxAlignmentLevel.GetHashCode())) ^ (DefaultAlignmentGain.GetHashCode())) ^ (MinAlignmentGain.GetHashCode())) ^ (MaxAlignmentGain.GetHashCode())) ^ base.GetHashCode();
            global::System.GC.KeepAlive(this);
            return __h;
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        internal unsafe global::OcaMediaTransportNetworkConstructionParameters* op_Implicit()
        {
            // Returns Native retyped to the media-transport struct, unchecked, for internal code
            // that calls native functions directly.
            return (global::OcaMediaTransportNetworkConstructionParameters*)Native;
        }

        /// <summary>
        /// Constructor provided for serialization.
        /// </summary>
        /// <param name="info">A <see cref="global::System.Runtime.Serialization.SerializationInfo"/> that holds the serialized object data.</param>
        /// <param name="context">A <see cref="global::System.Runtime.Serialization.StreamingContext"/> that contains contextual information about the source or destination.</param>
        protected OcaMediaTransportNetworkConstructionParameters(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Default Constructor
        /// </summary>
        protected OcaMediaTransportNetworkConstructionParameters()
        {
        }

        #endregion
    }
}
