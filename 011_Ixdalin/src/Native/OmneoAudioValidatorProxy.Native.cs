/*
 * Holds the audio validator proxy: a native proxy struct with a model handle, a native copy of the
 * audio interface enum, command senders, End completers and the managed constructor. Unlike the
 * ARNI and bridge agent proxies, the constructor takes the target object number from the caller
 * instead of a fixed one.
 */
using System;

internal struct OmneoAudioValidatorProxy
{
    internal IntPtr Model;
}

/// <summary>The audio interface an audio validator checks; same values as the managed one.</summary>
internal enum OmneoAudioInterface : byte
{
}

internal static unsafe partial class NativeMethods
{
    /// <summary>
    /// Sends every validator command through the AudioValidator method table, so the method name
    /// must match a registered name.
    /// </summary>
    private static OcaProxyStatus Validator(OmneoAudioValidatorProxy* p, string method, params object[] args) { return OcaProxyNative.Call(p, OmneoMethodIDs.AudioValidator, method, args); }

    internal static OcaProxyStatus AudioValidatorSetInputInterface(OmneoAudioValidatorProxy* p, OmneoAudioInterface audioInterface) { return Validator(p, "SetInputInterface", audioInterface); }
    /// <summary>
    /// Channels are passed as raw uint numbers, and nothing here checks for duplicate or unknown
    /// channels.
    /// </summary>
    internal static OcaProxyStatus AudioValidatorAddInputChannel(OmneoAudioValidatorProxy* p, uint channel) { return Validator(p, "AddInputChannel", channel); }
    internal static OcaProxyStatus AudioValidatorRemoveInputChannel(OmneoAudioValidatorProxy* p, uint channel) { return Validator(p, "RemoveInputChannel", channel); }
    internal static OcaProxyStatus AudioValidatorSetOutputInterface(OmneoAudioValidatorProxy* p, OmneoAudioInterface audioInterface) { return Validator(p, "SetOutputInterface", audioInterface); }
    internal static OcaProxyStatus AudioValidatorAddOutputChannel(OmneoAudioValidatorProxy* p, uint channel) { return Validator(p, "AddOutputChannel", channel); }
    internal static OcaProxyStatus AudioValidatorRemoveOutputChannel(OmneoAudioValidatorProxy* p, uint channel) { return Validator(p, "RemoveOutputChannel", channel); }
    /// <summary>
    /// The transfer function is passed as an IntPtr, not converted.
    /// </summary>
    internal static OcaProxyStatus AudioValidatorSetOutputAudioSignal(OmneoAudioValidatorProxy* p, OcaTransferFunction* audioSignal) { return Validator(p, "SetOutputAudioSignal", (IntPtr)audioSignal); }
    /// <summary>
    /// The End methods share one body: each completes a pending command by its handle.
    /// </summary>
    internal static OcaProxyStatus AudioValidatorEndSetInputInterface(OmneoAudioValidatorProxy* p, uint handle) { return OcaProxyNative.End(p, handle); }
    internal static OcaProxyStatus AudioValidatorEndAddInputChannel(OmneoAudioValidatorProxy* p, uint handle) { return OcaProxyNative.End(p, handle); }
    internal static OcaProxyStatus AudioValidatorEndRemoveInputChannel(OmneoAudioValidatorProxy* p, uint handle) { return OcaProxyNative.End(p, handle); }
    internal static OcaProxyStatus AudioValidatorEndSetOutputInterface(OmneoAudioValidatorProxy* p, uint handle) { return OcaProxyNative.End(p, handle); }
    internal static OcaProxyStatus AudioValidatorEndAddOutputChannel(OmneoAudioValidatorProxy* p, uint handle) { return OcaProxyNative.End(p, handle); }
    internal static OcaProxyStatus AudioValidatorEndRemoveOutputChannel(OmneoAudioValidatorProxy* p, uint handle) { return OcaProxyNative.End(p, handle); }
    internal static OcaProxyStatus AudioValidatorEndSetOutputAudioSignal(OmneoAudioValidatorProxy* p, uint handle) { return OcaProxyNative.End(p, handle); }
}

namespace Ixdalin.Omneo
{
    using Oca.Ocf.Interfaces;
    using Oca.Occ.DataTypes.Framework;

    public partial class OmneoAudioValidatorProxy
    {
        public unsafe OmneoAudioValidatorProxy(IOcaCommandHandlerController controller, OcaSessionID sessionID, OcaONo targetONo)
            : base(controller)
        {
            // OmneoAgentProxyNative.New rejects an invalid targetONo. On any failure the base is
            // disposed and the exception is rethrown.
            try
            {
                Native = OmneoAgentProxyNative.New<global::OmneoAudioValidatorProxy>(controller, sessionID, targetONo);
            }
            catch (Exception)
            {
                base.Dispose(true);
                throw;
            }
        }
    }
}
