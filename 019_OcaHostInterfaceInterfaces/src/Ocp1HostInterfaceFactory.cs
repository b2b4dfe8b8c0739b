namespace Oca.HostInterface.Interfaces
{
    /// <summary>
    /// Each subclass supplies the native factory pointer that the Ocp1HostInterface is initialized with.
    /// </summary>
    public abstract unsafe class Ocp1HostInterfaceFactory
    {
        protected Ocp1HostInterfaceFactory()
        {}

        private protected abstract global::Ocp1HostInterfaceFactory* Native { get; }

        internal global::Ocp1HostInterfaceFactory* op_Implicit()
        {
            return this.Native;
        }
    }
}
