using System;

namespace Ixdalin.Omneo
{
    /// <summary>The device builder of an OMNEO host: its native block holds the OMNEO host interface the local model is built on.</summary>
    public sealed unsafe class OcaDeviceBuilder : global::Oca.Ocf.OcaDeviceBuilder
    {
        public OcaDeviceBuilder(HostInterface.Interfaces.OmneoHostInterface omneoHostInterface)
            : base((global::OcaDeviceBuilder*)NativeHeap.New(omneoHostInterface ?? throw new ArgumentNullException("omneoHostInterface")))
        {
        }
    }
}
