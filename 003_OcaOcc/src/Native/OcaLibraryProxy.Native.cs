/*
 * Declares the OcaLibrary proxy's native handle and its entry points, and lets the managed
 * OcaLibraryProxy send ReplaceVolume, GetVolume and GetVolumes. Each Get has an End counterpart
 * that decodes the result when the call succeeds, parsing the same layout the device's
 * WriteVolumes produces.
 */
using System;

internal unsafe partial struct OcaLibraryProxy
{
    internal IntPtr Model;
}

internal unsafe partial class Module1
{
    internal static T* Ocp1ConstructOcaLibraryProxyProxyControllerSessionNo32ONo32<T>(T* block, void* controller, ushort sessionID, uint targetONo) where T : unmanaged { return OcaProxyNative.Construct<T>(block, controller, sessionID, targetONo); }
    internal static OcaProxyStatus Ocp1CommandOcaLibraryProxyEndReplaceVolume(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    /// <summary>
    /// DeleteVolume sends the volume ID as a single uint32 argument.
    /// </summary>
    internal static OcaProxyStatus Ocp1CommandOcaLibraryProxyDeleteVolume(void* p, uint a1) { return OcaProxyNative.Call(p, "OcaLibrary", "DeleteVolume", a1); }
    internal static OcaProxyStatus Ocp1CommandOcaLibraryProxyEndDeleteVolume(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
}

namespace Oca.Occ.Proxies.Agents
{
    using System.Collections.Generic;
    using Oca.Occ.DataTypes.Library;

    public partial class OcaLibraryProxy
    {
        private static unsafe global::OcaStatus ExecuteReplaceVolume<T>(global::OcaLibraryProxy* p, uint id, OcaLibVol<T> volume)
        {
            // Sends the ID, then the metadata, then the data, which is the order in which the
            // device decodes its ID and OcaLibVolModel.
            return OcaProxyNative.Call(p, "OcaLibrary", "ReplaceVolume", id, volume.Metadata, volume.Data);
        }

        private static unsafe global::OcaStatus ExecuteGetVolume<T>(global::OcaLibraryProxy* p, uint id, out OcaLibVol<T> volume)
        {
            // ReadVolume is passed in to decode the reply into volume.
            return OcaProxyNative.Get(p, "OcaLibrary", "GetVolume", ReadVolume<T>, out volume, id);
        }

        private static unsafe global::OcaStatus ExecuteEndGetVolume<T>(global::OcaLibraryProxy* p, uint handle, out OcaLibVol<T> volume)
        {
            Ocp1Io result;
            OcaProxyStatus status = OcaProxyNative.End(p, handle, out result);
            // A nonzero status leaves volume null and skips decoding, since the reply then carries
            // no volume.
            volume = status.Value == 0 ? ReadVolume<T>(result) : null;
            return status;
        }

        private static unsafe global::OcaStatus ExecuteGetVolumes<T>(global::OcaLibraryProxy* p, out IDictionary<OcaLibVolID, OcaLibVol<T>> volumes)
        {
            return OcaProxyNative.Get(p, "OcaLibrary", "GetVolumes", ReadVolumes<T>, out volumes);
        }

        private static unsafe global::OcaStatus ExecuteEndGetVolumes<T>(global::OcaLibraryProxy* p, uint handle, out IDictionary<OcaLibVolID, OcaLibVol<T>> volumes)
        {
            Ocp1Io result;
            OcaProxyStatus status = OcaProxyNative.End(p, handle, out result);
            // A nonzero status leaves volumes null rather than empty, so callers can tell a
            // failure apart from an empty library.
            volumes = status.Value == 0 ? ReadVolumes<T>(result) : null;
            return status;
        }

        /// <summary>OcaLibVol: metadata, then the volume's data.</summary>
        private static OcaLibVol<T> ReadVolume<T>(Ocp1Io io)
        {
            return new OcaLibVol<T>(OcaProxyNative.Read<OcaLibVolMetadata>(io), OcaProxyNative.Read<T>(io));
        }

        private static IDictionary<OcaLibVolID, OcaLibVol<T>> ReadVolumes<T>(Ocp1Io io)
        {
            // Reads the uint16 count and then that many pairs of a uint32 ID and a volume. An ID
            // that appears twice keeps the later volume, because the indexer overwrites. A count
            // of 0 returns an empty dictionary.
            ushort n = 0;
            io.U16(ref n);
            var volumes = new Dictionary<OcaLibVolID, OcaLibVol<T>>(n);
            for (int i = 0; i < n; i++)
            {
                uint id = 0;
                io.U32(ref id);
                volumes[(OcaLibVolID)id] = ReadVolume<T>(io);
            }
            return volumes;
        }
    }
}
