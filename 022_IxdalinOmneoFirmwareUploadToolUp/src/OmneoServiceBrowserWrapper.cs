/*
 * Wraps an OmneoServiceBrowser so it can be held as an IServiceBrowser; DeviceDiscovery uses it
 * for the _ocp._tcp. and _ocp-updt._tcp. types.
 */
using Ixdalin.CAP.OCP.IBonjourServices;
using Ixdalin.Omneo.HostInterface.Interfaces;

namespace Ixdalin.Omneo.FirmwareUploadTool.Upload
{
    internal sealed class OmneoServiceBrowserWrapper : IServiceBrowser
    {
        private readonly OmneoServiceBrowser m_serviceBrowser;

        public OmneoServiceBrowserWrapper(OmneoServiceBrowser serviceBrowser)
        {
            m_serviceBrowser = serviceBrowser;
        }

        /// <summary>
        /// The interface index and domain are ignored; reconfirmation is by service name only.
        /// </summary>
        public bool ReconfirmService(string serviceName, uint interfaceIndex, string domain)
        {
            return m_serviceBrowser.ReconfirmService(serviceName);
        }

        public OmneoServiceBrowser OmneoServiceBrowser
        {
            get { return m_serviceBrowser; }
        }
    }
}
