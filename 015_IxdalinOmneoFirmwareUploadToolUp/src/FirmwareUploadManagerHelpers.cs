using System;

using Oca.Occ.DataTypes.Framework;
using Oca.Ocp1;

namespace Ixdalin.Omneo.FirmwareUploadTool.Upload
{
    /// <summary>
    /// Defines helpers for <see cref="FirmwareUploadManager"/>.
    /// </summary>
    public static class FirmwareUploadManagerHelpers
    {
        /// <summary>
        /// Registration type for Ixlato failsafe devices
        /// </summary>
        public const string REG_TYPE_IXLATO_FAILSAFE = "_ixlato-safe._udp.";

        /// <summary>
        /// Registration type for OCP
        /// </summary>
        public const string REG_TYPE_OCP = "_ocp._tcp.";

        /// <summary>
        /// Registration type for the OCP updater
        /// </summary>
        public const string REG_TYPE_OCP_UPDT = "_ocp-updt._tcp.";

        /// <summary>
        /// Registration type for OCA (unencrypted)
        /// </summary>
        public static readonly string REG_TYPE_OCA = Ocp1Network.InsecureRegistrationType + ".";

        /// <summary>
        /// Registration type for OCA (secure)
        /// </summary>
        public static readonly string REG_TYPE_OCA_SEC = Ocp1Network.SecureRegistrationType + ".";

        /// <summary>
        /// Registration type for the Omneo domain service
        /// </summary>
        public static readonly string REG_TYPE_DOMAIN = OmneoArniAgent.OmneoDomainServiceType + ".";

        /// <summary>
        /// Registration type for OmneoUpdt
        /// </summary>
        public static readonly string REG_TYPE_OMNEO_UPDT = "_omneo-updt._udp.";

        /// <summary>
        /// keep alive time out value
        /// </summary>
        public const int KEEP_ALIVE_TIMEOUT = 30000;

        /// <summary>
        /// The default FWUT network ONO.
        /// </summary>
        public static readonly OcaONo FWUT_OCA_NETWORK_ONO = (OcaONo)9000u;

        /// <summary>
        /// An invalid deviceId used by the PTP1508
        /// </summary>
        public const UInt64 INVALID_DEVICE_ID = 0;
    }
}
