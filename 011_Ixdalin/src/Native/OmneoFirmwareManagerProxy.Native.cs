/*
 * Adds firmware manager calls to the proxy: a synchronous version query, a CRC-based image check,
 * and the begin halves of two asynchronous commands. The asynchronous ones share one Begin helper
 * that sends the command with the proxy's AsyncDelegate and returns its handle through an out
 * parameter.
 */
using System;

namespace Ixdalin.Omneo
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Ixdalin.Omneo.DataTypes;

    public partial class OmneoFirmwareManagerProxy
    {
        public OmneoFirmwareManagerProxy(Oca.Ocf.Interfaces.IOcaCommandHandlerController controller, OcaSessionID sessionID)
            : base(controller, sessionID) { }

        /// <summary>The version of the operating-system package packageName installed on the device.</summary>
        public unsafe OcaStatus GetOperatingSystemComponentVersion(OcaString packageName, out OcaString version)
        {
            if (packageName == null)
                throw new ArgumentNullException("packageName");
            // The response is decoded as one string, which becomes the version.
            OcaStatus status = OcaProxyNative.Get(Native, OmneoMethodIDs.FirmwareManager, "GetOperatingSystemComponentVersion", io => new OcaString(OcaProxyNative.Str(io)), out version, packageName.Value);
            GC.KeepAlive(this);
            return status;
        }

        /// <summary>Starts AddImageData; ResponseReceived reports its handle, EndAddImageData(handle) its status.</summary>
        public unsafe bool BeginAddImageData(OcaUint32 id, OcaBlob imageData, out OcaUint32 handle)
        {
            if (imageData == null)
                throw new ArgumentNullException("imageData");
            return Begin("AddImageData", out handle, (uint)id, imageData);
        }

        /// <summary>VerifyImage with the CRC of the whole image as verify data (OCP.1 uint32).</summary>
        public OcaStatus VerifyImage(OmneoCrc crc)
        {
            if (crc == null)
                throw new ArgumentNullException("crc");
            var data = new System.Collections.Generic.List<byte>();
            // The blob holds exactly the four bytes Ocp1Codec writes for the CRC, which the blob
            // overload of VerifyImage then sends.
            Ocp1Codec.WriteUint32(data, (uint)crc.Crc);
            return VerifyImage(new OcaBlob(data.ToArray()));
        }

        /// <summary>Starts EndActiveImageUpdate; EndEndActiveImageUpdate(handle) gives its status.</summary>
        public bool BeginEndActiveImageUpdate(out OcaUint32 handle)
        {
            return Begin("EndActiveImageUpdate", out handle);
        }

        private unsafe bool Begin(string method, out OcaUint32 handle, params object[] args)
        {
            uint h;
            // The result tells whether the command was sent; h is copied to handle even when it
            // was not.
            bool sent = OcaProxyNative.Begin(Native, AsyncDelegate, OmneoMethodIDs.FirmwareManager, method, out h, IntPtr.Zero, args);
            handle = (OcaUint32)h;
            // GC.KeepAlive keeps the proxy reachable until the native call has returned.
            GC.KeepAlive(this);
            return sent;
        }
    }
}
