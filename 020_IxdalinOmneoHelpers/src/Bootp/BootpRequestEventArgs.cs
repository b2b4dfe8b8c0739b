namespace Ixdalin.Omneo.Helpers.Bootp
{
    using System;
    using System.Net;
    using System.Net.NetworkInformation;

    /// <inheritdoc />
    /// <summary>
    /// Event arguments for request received
    /// </summary>
    public class BootpRequestEventArgs : EventArgs
    {
        /// <summary>
        /// Returned for any address that was not supplied, so the string properties never return
        /// null.
        /// </summary>
        private const string UNKNOWN_STRING = "<unknown>";
        private readonly PhysicalAddress m_physicalAddress;
        private readonly IPAddress m_clientAddress;
        private readonly IPAddress m_assignedAddress;
 
        /// <summary>
        /// Constructor for request event arguments
        /// </summary>
        /// <param name="state">State for the event</param>
        /// <param name="physicalAddress">Physical address of the message</param>
        /// <param name="secondsBooting">Number of seconds elapsed since the device has booted</param>
        /// <param name="clientAddress">IP address of the client</param>
        /// <param name="assignedAddress">The address that has been assigned to the client</param>
        internal BootpRequestEventArgs(BootpRequestState state, PhysicalAddress physicalAddress, int secondsBooting, IPAddress clientAddress, IPAddress assignedAddress)
        {
            State = state;
            SecondsBooting = secondsBooting;
            m_physicalAddress = physicalAddress;
            m_clientAddress = clientAddress;
            m_assignedAddress = assignedAddress;
        }

        /// <summary>
        /// State for the event
        /// </summary>
        public BootpRequestState State { get; }

        /// <summary>
        /// Physical address of the message. Will return the string '<unkown>' if NULL
        /// </summary>
        public string PhysicalAddress
        {
            get
            {
                if (m_physicalAddress != null)
                {
                    // PhysicalAddress.ToString gives the hexadecimal digits with no separators.
                    return m_physicalAddress.ToString();
                }
                return UNKNOWN_STRING;
            }
        }

        /// <summary>
        /// Number of seconds elapsed since the device has booted
        /// </summary>
        public int SecondsBooting { get; }

        /// <summary>
        /// IP address of the client sending the request. Will return the string '<unkown>' if NULL
        /// </summary>
        public string ClientAddress
        {
            get
            {
                if (m_clientAddress != null)
                {
                    return m_clientAddress.ToString();
                }
                return UNKNOWN_STRING;
            }
        }

        /// <summary>
        /// Address that has been assigned to the client. Will return the string '<unkown>' if NULL
        /// </summary>
        public string AssignedAddress
        {
            get
            {
                if (m_assignedAddress != null)
                {
                    return m_assignedAddress.ToString();
                }
                return UNKNOWN_STRING;
            }
        }
    }
}
