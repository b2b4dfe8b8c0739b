using System;
using System.Reflection;

/// <summary>Native half of Oca.HostInterface.Interfaces.OcfHostInterfaceFactory.</summary>
internal struct OcfHostInterfaceFactory
{
    internal IntPtr Model;
}

/// <summary>Model of an OcfHostInterfaceFactory block: the settings the platform factory was built with.</summary>
internal sealed class OcfHostInterfaceFactoryModel
{
    internal Assembly ExecutableAssembly;
    internal ulong ModelGuid;
    internal string InstanceName;
    internal byte[] Entropy;
    internal string ConfigurationFile;
}

namespace Oca.HostInterface.Interfaces
{
    internal static unsafe partial class NativeModule
    {
        internal static global::OcfHostInterfaceFactory* NewFactory(OcfHostInterfaceFactoryModel model)
        {
            // InitializeHostInterface keeps a reference to this settings object itself, not to the
            // block, so the host still sees the settings after DeleteFactory.
            return (global::OcfHostInterfaceFactory*)NativeHeap.New(model);
        }

        internal static void DeleteFactory(global::OcfHostInterfaceFactory* factory)
        {
            NativeHeap.Delete(factory);
        }
    }
}
