/*
 * Holds one discovered service's name, host name and registration type, and remembers the type it
 * had before the latest change. It derives a DeviceSpecific key from the dashed suffix of its host
 * or service name, so HandleServiceBrowseReply can match registrations of the same device.
 */
using System;

namespace Ixdalin.Omneo.FirmwareUploadTool.Upload
{
    internal sealed class DeviceRegistration
    {
        private string m_registrationType;
        private string m_registrationTypeOld;
        private readonly string m_registrationHostName;
        private readonly string m_registrationName;

        public DeviceRegistration(string registrationType, string registrationName, string registrationHostName)
        {
            m_registrationType = registrationType;
            m_registrationHostName = registrationHostName;
            m_registrationName = registrationName;
        }

        public string RegistrationName
        {
            get { return m_registrationName; }
        }

        public string RegistrationType
        {
            get { return m_registrationType; }
        }

        public string RegistrationTypeOld
        {
            get { return m_registrationTypeOld; }
        }

        public string DeviceSpecific
        {
            get
            {
                string deviceSpecific = string.Empty;
                // The host name wins when it contains a dash. Example: host dev-1a2b.local. gives
                // last part 1a2b.local., which is cut at the dot and upper-cased to 1A2B. A name
                // dev-1a2b with no dot stays 1a2b in its original case, and no dash anywhere
                // yields an empty string.
                if (!string.IsNullOrEmpty(m_registrationHostName) && m_registrationHostName.Contains("-"))
                {
                    deviceSpecific = m_registrationHostName;
                }
                else if (!string.IsNullOrEmpty(m_registrationName) && m_registrationName.Contains("-"))
                {
                    deviceSpecific = m_registrationName;
                }

                if (!string.IsNullOrEmpty(deviceSpecific))
                {
                    string[] deviceSpecificArray = deviceSpecific.Split('-');
                    if (deviceSpecificArray.Length >= 2)
                    {
                        deviceSpecific = deviceSpecificArray[deviceSpecificArray.Length - 1];
                        if (deviceSpecific.Contains("."))
                        {
                            deviceSpecific = deviceSpecific.Split('.')[0];
                            deviceSpecific = deviceSpecific.ToUpperInvariant();
                        }
                    }
                    else
                    {
                        deviceSpecific = string.Empty;
                    }
                }

                return deviceSpecific;
            }
        }

        public void UpdateRegistationType(string newRegistrationType)
        {
            // Example: A then B gives old A and current B; a further C gives old B and current C.
            if (m_registrationTypeOld != m_registrationType)
            {
                m_registrationTypeOld = m_registrationType;
            }

            m_registrationType = newRegistrationType;
        }
    }
}
