using System;

using Ixdalin.CAP.OCP.Data;

namespace Ixdalin.Omneo.FirmwareUploadTool.Upload
{
    /// <summary>
    /// The base class for a number of event argument classes that provide event data related to an upload process.
    /// </summary>
    public abstract class BaseUploadEventArgs : EventArgs
    {
        /// <summary>
        /// A String used to denote that the host name for a target device is not known.
        /// </summary>
        private const string UNKNOWN_HOST_NAME = "<unknown>";

        /// <summary>
        /// Initializes a new instance of the BaseUploadEventArgs class.
        /// </summary>
        /// <param name="component">The relevant component.</param>
        /// <param name="hostOrIPAddress">The relevant host address.</param>
        /// <param name="port">The relevant port number.</param>
        protected BaseUploadEventArgs(OcpComponent component, string hostOrIPAddress, int port)
        {
            // Component is stored as given; no null check is made here, so subclasses and handlers
            // must allow a null component.
            Component = component;

            // Both null and empty collapse to the "<unknown>" marker, so HostOrIpAddress is never
            // null or empty and handlers can print it directly.
            if (string.IsNullOrEmpty(hostOrIPAddress))
            {
                HostOrIpAddress = UNKNOWN_HOST_NAME;
            }
            else
            {
                HostOrIpAddress = hostOrIPAddress;
            }

            // The port is stored unchecked; zero or negative values pass straight through to
            // handlers.
            Port = port;
        }

        /// <summary>
        /// Gets the component to which this event data relates.
        /// </summary>
        public OcpComponent Component
        {
            get;
        }

        /// <summary>
        /// Get the host address of the relevant target device; either a hostname or an IP address.
        /// </summary>
        /// <remarks>
        /// If the value of this property is "&lt;unknown&gt;" then the host address of the relevant target device is not known.
        /// </remarks>
        public string HostOrIpAddress
        {
            get;
        }

        /// <summary>
        /// Gets the port number of the relevant target device.
        /// </summary>
        public int Port
        {
            get;
        }
    }
}
