using System;

namespace Ixdalin.CAP.OCP.Data
{
    /// <summary>Status of a CAP OCP command; same values as the OCP.1 status on the wire.</summary>
    public enum OcpStatus : byte
    {
        OK = 0,
        ProtocolVersionError = 1,
        DeviceError = 2,
        Locked = 3,
        BadFormat = 4,
        BadONo = 5,
        ParameterError = 6,
        ParameterOutOfRange = 7,
        NotImplemented = 8,
        InvalidRequest = 9,
        ProcessingFailed = 10,
        BadMethod = 11,
        PartiallySucceeded = 12,
        Timeout = 13,
        BufferOverflow = 14,
        Failed = 0xFF,
    }

    [Flags]
    public enum OcpDeviceState : byte
    {
        None = 0,
        Active = 1,
        Updating = 2,
        Error = 4,
    }

    /// <summary>The CAP components; the tool converts to and from OmneoComponent by value.</summary>
    public enum OcpComponent : ushort
    {
        FPGA = 16,
        MicroBlaze = 17,
        Capsule = 18,
        OmneoGeneric = 19,
        OperatingSystemComponent = 20,
    }
}

namespace Ixdalin.CAP.OCP.IBonjourServices
{
    /// <summary>A DNS-SD browser the CAP controller asks to reconfirm a service it cannot reach.</summary>
    public interface IServiceBrowser
    {
        bool ReconfirmService(string serviceName, uint interfaceIndex, string domain);
    }
}

/// <summary>The native status enumeration; same values as Ixdalin.CAP.OCP.Data.OcpStatus.</summary>
internal enum OcpStatus : byte
{
    OK = 0,
    Locked = 3,
    BadFormat = 4,
    BadONo = 5,
    NotImplemented = 8,
    InvalidRequest = 9,
    BadMethod = 11,
}
