namespace Oca.HostInterface.Windows
{
    /// <summary>
    /// Platform factory of the Ocp1HostInterface: shares the common host interface (and with it the
    /// session ID subsystem) with the OCP.1 layer.
    /// </summary>
    public sealed unsafe class Ocp1HostInterfaceWindowsFactory : Oca.HostInterface.Interfaces.Ocp1HostInterfaceFactory, System.IDisposable
    {
        private global::Ocp1HostInterfaceFactory* m_native;

        public Ocp1HostInterfaceWindowsFactory(Oca.HostInterface.Interfaces.OcfHostInterface ocfHostInterface)
        {
            m_native = Oca.HostInterface.Interfaces.NativeModule.NewOcp1Factory(ocfHostInterface);
        }

        ~Ocp1HostInterfaceWindowsFactory()
        {
            Dispose();
        }

        public void Dispose()
        {
            NativeHeap.Delete(m_native);
            m_native = null;
            System.GC.SuppressFinalize(this);
        }

        private protected override global::Ocp1HostInterfaceFactory* Native
        {
            get { return m_native; }
        }
    }
}
