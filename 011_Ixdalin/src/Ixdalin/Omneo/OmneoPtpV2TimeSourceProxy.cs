/*
 * Sends settings to a native PTP version 2 time source. Each public method converts its OCA-typed
 * arguments to primitives and calls the matching Native method with the Native handle. It then
 * casts the returned code to OcaStatus and returns it. Each setting has a SetX method and an
 * EndSetX method that takes a 32-bit handle, and SetMultiple with EndSetMultiple covers all
 * settings in one call. Every method calls GC.KeepAlive(this) after its native call. Errors reach
 * the caller only as the returned status and are not checked here.
 */
using System;

namespace Ixdalin.Omneo
{
    using Oca.Ocf.Interfaces;
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.Proxies.Agents;
    using Ixdalin.Omneo.Events;
    using Ixdalin.Omneo.DataTypes;

    public partial class OmneoPtpV2TimeSourceProxy : OcaTimeSourceProxy
    {
        /// <summary>
        /// Stores the controller through the base class; the obsolete public constructor passes the
        /// director's CommandHandlerController through another overload.
        /// </summary>
        unsafe protected OmneoPtpV2TimeSourceProxy(IOcaCommandHandlerController controller)
            : base(controller)
        {
        }
        /// <summary>
        /// Constructs a proxy for a target object in the given session.
        /// </summary>
        /// <param name="sessionID">The session ID given to the node that represents a client application in the OCA application network instance.</param>
        /// <param name="targetONo">The object number of the target object.</param>
        [Obsolete("Use the constructor version that accepts a controller instance.")]
        public OmneoPtpV2TimeSourceProxy(OcaSessionID sessionID, OcaONo targetONo)
            : this(DirectorInstance.Director.CommandHandlerController, sessionID, targetONo)
        {
        }
        unsafe public OcaStatus SetMode(OmneoPtpv2Mode mode)
        {
            // The native call returns a plain code, and the cast turns it into OcaStatus so
            // callers can compare it against the named status values.
            OcaStatus status = ((OcaStatus)(this.NativeSetMode(Native, mode)));
            // Keeps the proxy reachable until the native call has returned, so the object that
            // owns Native is not collected while the call is still using it.
            GC.KeepAlive(this);
            return status;
        }
        /// <summary>
        /// Takes a handle as OcaUint32 and converts it to uint for the native call; the status
        /// comes back in the same way as for SetMode.
        /// </summary>
        unsafe public OcaStatus EndSetMode(OcaUint32 handle)
        {
            OcaStatus status = ((OcaStatus)(this.NativeEndSetMode(Native, (uint)handle)));
            GC.KeepAlive(this);
            return status;
        }
        unsafe public OcaStatus SetSlaveOnly(OcaBoolean slaveOnly)
        {
            // OcaBoolean is converted to bool before it crosses into native code.
            OcaStatus status = ((OcaStatus)(this.NativeSetSlaveOnly(Native, (bool)slaveOnly)));
            GC.KeepAlive(this);
            return status;
        }
        unsafe public OcaStatus EndSetSlaveOnly(OcaUint32 handle)
        {
            OcaStatus status = ((OcaStatus)(this.NativeEndSetSlaveOnly(Native, (uint)handle)));
            GC.KeepAlive(this);
            return status;
        }
        unsafe public OcaStatus SetPriority1(OcaUint8 priority)
        {
            // OcaUint8 is converted to byte; priority2, domainNumber and ttl are handled the same
            // way.
            OcaStatus status = ((OcaStatus)(this.NativeSetPriority1(Native, (byte)priority)));
            GC.KeepAlive(this);
            return status;
        }
        unsafe public OcaStatus EndSetPriority1(OcaUint32 handle)
        {
            OcaStatus status = ((OcaStatus)(this.NativeEndSetPriority1(Native, (uint)handle)));
            GC.KeepAlive(this);
            return status;
        }
        unsafe public OcaStatus SetPriority2(OcaUint8 priority)
        {
            OcaStatus status = ((OcaStatus)(this.NativeSetPriority2(Native, (byte)priority)));
            GC.KeepAlive(this);
            return status;
        }
        unsafe public OcaStatus EndSetPriority2(OcaUint32 handle)
        {
            OcaStatus status = ((OcaStatus)(this.NativeEndSetPriority2(Native, (uint)handle)));
            GC.KeepAlive(this);
            return status;
        }
        unsafe public OcaStatus SetDomainNumber(OcaUint8 domainNumber)
        {
            OcaStatus status = ((OcaStatus)(this.NativeSetDomainNumber(Native, (byte)domainNumber)));
            GC.KeepAlive(this);
            return status;
        }
        unsafe public OcaStatus EndSetDomainNumber(OcaUint32 handle)
        {
            OcaStatus status = ((OcaStatus)(this.NativeEndSetDomainNumber(Native, (uint)handle)));
            GC.KeepAlive(this);
            return status;
        }
        unsafe public OcaStatus SetSyncInterval(OcaInt8 syncInterval)
        {
            // Converted to sbyte, so a negative interval reaches the native side with its sign
            // unchanged.
            OcaStatus status = ((OcaStatus)(this.NativeSetSyncInterval(Native, (sbyte)syncInterval)));
            GC.KeepAlive(this);
            return status;
        }
        unsafe public OcaStatus EndSetSyncInterval(OcaUint32 handle)
        {
            OcaStatus status = ((OcaStatus)(this.NativeEndSetSyncInterval(Native, (uint)handle)));
            GC.KeepAlive(this);
            return status;
        }
        unsafe public OcaStatus SetAnnounceInterval(OcaInt8 announceInterval)
        {
            // Converted to sbyte, like the sync interval, so negative values keep their sign.
            OcaStatus status = ((OcaStatus)(this.NativeSetAnnounceInterval(Native, (sbyte)announceInterval)));
            GC.KeepAlive(this);
            return status;
        }
        unsafe public OcaStatus EndSetAnnounceInterval(OcaUint32 handle)
        {
            OcaStatus status = ((OcaStatus)(this.NativeEndSetAnnounceInterval(Native, (uint)handle)));
            GC.KeepAlive(this);
            return status;
        }
        unsafe public OcaStatus SetMulticastPortTtl(OcaUint8 ttl)
        {
            OcaStatus status = ((OcaStatus)(this.NativeSetMulticastPortTtl(Native, (byte)ttl)));
            GC.KeepAlive(this);
            return status;
        }
        unsafe public OcaStatus EndSetMulticastPortTtl(OcaUint32 handle)
        {
            OcaStatus status = ((OcaStatus)(this.NativeEndSetMulticastPortTtl(Native, (uint)handle)));
            GC.KeepAlive(this);
            return status;
        }
        /// <summary>
        /// All eight values are always sent, whatever the mask says; the mask and mode are passed
        /// through without conversion.
        /// </summary>
        unsafe public OcaStatus SetMultiple(OcaParameterMask mask, OmneoPtpv2Mode mode, OcaBoolean slaveOnly, OcaUint8 priority1, OcaUint8 priority2, OcaUint8 domainNumber, OcaInt8 syncInterval, OcaInt8 announceInterval, OcaUint8 ttl)
        {
            // The arguments go in the same order and with the same conversions as the single
            // setters: bool for slaveOnly, byte for the unsigned values and sbyte for the two
            // intervals.
            OcaStatus status = ((OcaStatus)(this.NativeSetMultiple(Native, mask, mode, (bool)slaveOnly, (byte)priority1, (byte)priority2, (byte)domainNumber, (sbyte)syncInterval, (sbyte)announceInterval, (byte)ttl)));
            GC.KeepAlive(this);
            return status;
        }
        unsafe public OcaStatus EndSetMultiple(OcaUint32 handle)
        {
            // Finishes the call started by SetMultiple using the handle; the status is returned
            // without being checked.
            OcaStatus status = ((OcaStatus)(this.NativeEndSetMultiple(Native, (uint)handle)));
            GC.KeepAlive(this);
            return status;
        }
    }
}
