/// <summary>Model of the OCP.1 connect parameters: what the controller's Connect reads.</summary>
internal sealed class Ocp1ConnectParametersModel
{
    internal string DestHostOrIPAddress;
    internal ushort Port;
    internal bool Udp;
    internal bool IsSecure;
    internal string PskIdentity;
    internal byte[] Psk;
}
