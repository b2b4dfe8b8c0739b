/*
 * Abstract base in which each subclass supplies a native factory pointer through Native, and
 * op_Implicit returns it inside this assembly.
 */
using UtilitiesLibrary;

namespace Oca.HostInterface.Interfaces
{
    public abstract unsafe class OcfHostInterfaceFactory
    {
        protected OcfHostInterfaceFactory()
        {}

        private protected abstract global::OcfHostInterfaceFactory* Native { get; }

        internal global::OcfHostInterfaceFactory* op_Implicit()
        {
            return this.Native;
        }
    }
}
