/*
 * Lets a signal channel ID carry its value as text: the bytes in the shared
 * OcaNetworkSignalChannelIDModel are the UTF-8 form of a string. Construction encodes the string,
 * and GetChannelID decodes the stored bytes. A base OcaNetworkSignalChannelID block is turned into
 * this type by a pointer cast, which works because both structs are a single Model handle over the
 * same model type.
 */
using System.Text;

/// <summary>
/// Native half of Oca.Occ.DataTypes.Network.Media.OcaNetworkSignalChannelIxlatoID: an OcaNetworkSignalChannelID
/// whose value is the UTF-8 form of the channel ID string, so it shares the base block and model.
/// </summary>
internal struct OcaNetworkSignalChannelIxlatoID
{
    internal System.IntPtr Model;
}

internal static unsafe partial class NativeMethods
{
    internal static OcaNetworkSignalChannelIxlatoID* Construct(OcaNetworkSignalChannelIxlatoID* block, OcaNetworkSignalChannelIxlatoID* source) { return NativeRecords.Copy(block, source); }
    /// <summary>
    /// The string is stored as its UTF-8 bytes, so channel ID "ab" becomes the two bytes 0x61 0x62
    /// in the shared model.
    /// </summary>
    internal static OcaNetworkSignalChannelIxlatoID* Construct(OcaNetworkSignalChannelIxlatoID* block, OcaString* channelID) { return NativeRecords.Make<OcaNetworkSignalChannelIxlatoID>(block, new OcaNetworkSignalChannelIDModel { Value = Encoding.UTF8.GetBytes(NativeRecords.Str(channelID)) }); }
    /// <summary>
    /// Only reinterprets the pointer; no new block is made and both views share one model.
    /// </summary>
    internal static OcaNetworkSignalChannelIxlatoID* ToOcaNetworkSignalChannelIxlatoID(OcaNetworkSignalChannelID* native) { return (OcaNetworkSignalChannelIxlatoID*)native; }
    internal static bool AreEqual(OcaNetworkSignalChannelID* lhs, OcaNetworkSignalChannelID* rhs) { return NativeRecords.Equal(lhs, rhs); }
    /// <summary>
    /// Decodes as UTF-8. Bytes that are not valid UTF-8, as a block made from an arbitrary blob may
    /// hold, come back as replacement characters.
    /// </summary>
    internal static OcaString* GetChannelID(OcaNetworkSignalChannelIxlatoID* native) { return NativeRecords.NewStr(Encoding.UTF8.GetString(NativeRecords.Of<OcaNetworkSignalChannelIDModel>(native).Value)); }
}

namespace Oca.Occ.DataTypes.Network.Media
{
    public sealed partial class OcaNetworkSignalChannelIxlatoID
    {
        public unsafe OcaString ChannelID
        {
            get
            {
                var result = (OcaString)NativeMethods.GetChannelID(op_Implicit());
                // Keeps this object reachable until the native read has finished.
                System.GC.KeepAlive(this);
                return result;
            }
        }
    }
}
