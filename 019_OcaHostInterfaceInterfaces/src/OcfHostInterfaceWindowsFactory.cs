/*
 * Creates the platform's native host interface factory from a model holding the executable
 * assembly, model GUID, instance name, entropy and configuration file. The base class reads the
 * factory's pointer through Native until Dispose deletes the factory.
 */
using System.Reflection;

namespace Oca.HostInterface.Windows
{
    /// <summary>
    /// Platform factory of the OcfHostInterface: the executable assembly, its model GUID, the
    /// instance name (null: the assembly's name), the entropy and the configuration file.
    /// </summary>
    public sealed unsafe class OcfHostInterfaceWindowsFactory : Oca.HostInterface.Interfaces.OcfHostInterfaceFactory, System.IDisposable
    {
        private global::OcfHostInterfaceFactory* m_native;

        public OcfHostInterfaceWindowsFactory(Assembly executableAssembly, ulong modelGuid, string instanceName, byte[] entropy, string configurationFile)
        {
            // The five arguments go into the model as they are; none of them is checked here.
            m_native = Oca.HostInterface.Interfaces.NativeModule.NewFactory(new OcfHostInterfaceFactoryModel
            {
                ExecutableAssembly = executableAssembly,
                ModelGuid = modelGuid,
                InstanceName = instanceName,
                Entropy = entropy,
                ConfigurationFile = configurationFile
            });
        }

        ~OcfHostInterfaceWindowsFactory()
        {
            // The finalizer follows the same path as an explicit Dispose.
            Dispose();
        }

        public void Dispose()
        {
            Oca.HostInterface.Interfaces.NativeModule.DeleteFactory(m_native);
            // Clearing the pointer after deletion makes Native yield null instead of the freed
            // block.
            m_native = null;
            System.GC.SuppressFinalize(this);
        }

        private protected override global::OcfHostInterfaceFactory* Native
        {
            get { return m_native; }
        }
    }
}
