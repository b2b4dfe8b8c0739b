using System;

namespace Oca.HostInterface.Interfaces
{
    /// <summary>The IP versions the OCP.1 control networks run on.</summary>
    public enum SupportedIpControlNetwork
    {
        Ipv4 = 1
    }

    /// <summary>The socket protocol of an OCP.1 connection.</summary>
    public enum SocketNetworkProtocolType
    {
        Tcp,
        Udp,
        OneWay
    }

    /// <summary>
    /// The OCP.1 layer of the host: DNS-SD browsing (Ocp1ServiceBrowser) and service registration
    /// (Ocp1Service) on the common host interface.
    /// </summary>
    public sealed unsafe class Ocp1HostInterface : IDisposable
    {
        private global::NativeOcp1HostInterface* m_native;

        public Ocp1HostInterface(OcfHostInterface ocfHostInterface)
        {
            if (ocfHostInterface == null)
            {
                throw new ArgumentNullException("ocfHostInterface");
            }
            m_native = NativeModule.NewOcp1HostInterface(ocfHostInterface);
        }

        ~Ocp1HostInterface()
        {
            Dispose(false);
        }

        /// <summary>The DNS-SD domain of link-local multicast DNS.</summary>
        public static string LocalRegistrationDomain
        {
            get { return "local"; }
        }

        /// <summary>
        /// Sets the host up with the platform factory. The three limits sized the native stack's pools
        /// (0 = default); the managed stack has no fixed pools.
        /// </summary>
        public bool Initialize(Ocp1HostInterfaceFactory factory, uint limit1, uint limit2, uint limit3, SupportedIpControlNetwork supportedIpControlNetwork)
        {
            if (factory == null)
            {
                throw new ArgumentNullException("factory");
            }
            if (!NativeModule.InitializeOcp1HostInterface(m_native, factory.op_Implicit(), supportedIpControlNetwork))
            {
                return false;
            }
            OcfHostInterface.LogInfo("Ocp1HostInterface initialized");
            return true;
        }

        /// <summary>A new service browser; null when the host is not initialized.</summary>
        public Ocp1ServiceBrowser RetrieveServiceBrowser()
        {
            Ocp1HostInterfaceModel model = NativeModule.Of(m_native);
            lock (model)
            {
                if (model.Factory == null)
                {
                    return null;
                }
                var browser = new Ocp1ServiceBrowser();
                model.Browsers.Add(browser);
                return browser;
            }
        }

        /// <summary>A new registration service (not registered yet); null when the host is not initialized.</summary>
        public Ocp1Service RetrieveRegistrationService()
        {
            Ocp1HostInterfaceModel model = NativeModule.Of(m_native);
            lock (model)
            {
                return model.Responder == null ? null : new Ocp1Service(model.Responder);
            }
        }

        public void Terminate()
        {
            NativeModule.TerminateOcp1HostInterface(m_native);
        }

        internal global::NativeOcp1HostInterface* op_Implicit()
        {
            return m_native;
        }

        private void Dispose(bool disposing)
        {
            if (m_native != null)
            {
                if (disposing)
                {
                    Terminate();
                }
                NativeHeap.Delete(m_native);
                m_native = null;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
