/*
 * Gives the AES67 construction parameters a native block that holds only the base media transport
 * network parameters. Kind registers Visit, which passes the block's fields on to the base Visit.
 * The managed constructors either initialise a fresh block with that Kind or copy a source block
 * into a fresh one.
 */
using System;
using System.Runtime.Serialization;

/// <summary>Native half of the AES67 media transport network construction parameters: the base's fields and no more.</summary>
internal unsafe struct OcaMediaTransportNetworkAes67ConstructionParameters
{
    internal OcaMediaTransportNetworkConstructionParameters Base;
    /// <summary>
    /// Registered once when the type is initialised; Init is given it for each new block.
    /// </summary>
    internal static readonly CpKind Kind = CpKind.Add<OcaMediaTransportNetworkAes67ConstructionParameters>(Visit);

    internal static void Visit(OcaMediaTransportNetworkAes67ConstructionParameters* p, CpFields f)
    {
        OcaMediaTransportNetworkConstructionParameters.Visit(&p->Base, f);
    }

    internal static OcaMediaTransportNetworkAes67ConstructionParameters* New()
    {
        // Allocates sizeof this struct, which with Base as its only field is the base struct's
        // size.
        return (OcaMediaTransportNetworkAes67ConstructionParameters*)NativeHeap.New((ulong)sizeof(OcaMediaTransportNetworkAes67ConstructionParameters));
    }
}

namespace Oca.Aes67.ConstructionParameters
{

    public unsafe partial class OcaMediaTransportNetworkAes67ConstructionParameters
    {
        public OcaMediaTransportNetworkAes67ConstructionParameters()
        {
            this.Native = (global::OcaRootConstructionParameters*)global::OcaRootConstructionParameters.Init(global::OcaMediaTransportNetworkAes67ConstructionParameters.New(), global::OcaMediaTransportNetworkAes67ConstructionParameters.Kind);
        }

        /// <summary>
        /// A null source throws ArgumentNullException before any block is allocated; otherwise the
        /// private constructor copies the source's block.
        /// </summary>
        public OcaMediaTransportNetworkAes67ConstructionParameters(OcaMediaTransportNetworkAes67ConstructionParameters source)
            : this(source == null ? throw new ArgumentNullException("source") : (global::OcaMediaTransportNetworkAes67ConstructionParameters*)source.Native)
        {
            // Keeps source reachable until the copy from its native block has finished.
            GC.KeepAlive(source);
        }

        private protected OcaMediaTransportNetworkAes67ConstructionParameters(global::OcaMediaTransportNetworkAes67ConstructionParameters* native)
        {
            this.Native = (global::OcaRootConstructionParameters*)global::OcaRootConstructionParameters.Copy(global::OcaMediaTransportNetworkAes67ConstructionParameters.New(), native);
        }

        protected OcaMediaTransportNetworkAes67ConstructionParameters(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
