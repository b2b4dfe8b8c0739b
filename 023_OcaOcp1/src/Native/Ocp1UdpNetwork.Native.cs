/*
 * Implements the native accessors of the two OCP.1 UDP network classes by forwarding each one to
 * the matching global::Ocp1Network function with the class's own native pointer type. Neither
 * class holds state or adds logic, so return values and arguments pass through unchanged. The two
 * lists are the same seven operations: two port getters, opening and closing the notification
 * socket, joining and leaving a multicast group, and a session ID check.
 */
namespace Oca.Ocp1
{
    /// <summary>Native half of Ocp1UdpNetwork: the OCP.1 functions of global::Ocp1Network.</summary>
    public partial class Ocp1UdpNetwork
    {
        /// <summary>
        /// Returns the shared function's port value unchanged.
        /// </summary>
        private static unsafe ushort get_native_Ocp1UdpNetwork_UdpNotificationSocketPort(global::Ocp1UdpNetwork* n) { return global::Ocp1Network.UdpNotificationSocketPort(n); }
        private static unsafe ushort get_native_Ocp1UdpNetwork_InsecureListenSocketPort(global::Ocp1UdpNetwork* n) { return global::Ocp1Network.InsecureListenSocketPort(n); }
        /// <summary>
        /// The requested port goes through as given, with no range check here, and the bool result
        /// is returned as is.
        /// </summary>
        private static unsafe bool invoke_native_Ocp1UdpNetwork_OpenUdpNotificationSocket(global::Ocp1UdpNetwork* n, ushort port) { return global::Ocp1Network.OpenUdpNotificationSocket(n, port); }
        private static unsafe bool invoke_native_Ocp1UdpNetwork_CloseUdpNotificationSocket(global::Ocp1UdpNetwork* n) { return global::Ocp1Network.CloseUdpNotificationSocket(n); }
        /// <summary>
        /// The group is a native Ocp1NetworkAddress pointer, the kind of block
        /// Ocp1NetworkAddress.New builds, whose blob holds host text and port.
        /// </summary>
        private static unsafe bool invoke_native_Ocp1UdpNetwork_JoinUdpNotificationMulticastGroup(global::Ocp1UdpNetwork* n, global::Ocp1NetworkAddress* a) { return global::Ocp1Network.JoinUdpNotificationMulticastGroup(n, a); }
        private static unsafe bool invoke_native_Ocp1UdpNetwork_LeaveUdpNotificationMulticastGroup(global::Ocp1UdpNetwork* n, global::Ocp1NetworkAddress* a) { return global::Ocp1Network.LeaveUdpNotificationMulticastGroup(n, a); }
        /// <summary>
        /// The session ID is passed as a raw ushort, and the answer comes entirely from the shared
        /// function.
        /// </summary>
        private static unsafe bool invoke_native_Ocp1UdpNetwork_IsSessionIDValid(global::Ocp1UdpNetwork* n, ushort sessionID) { return global::Ocp1Network.IsSessionIDValid(n, sessionID); }
    }

    /// <summary>Native half of Ocp1UdpControlNetwork: the OCP.1 functions of global::Ocp1Network.</summary>
    public partial class Ocp1UdpControlNetwork
    {
        /// <summary>
        /// Mirrors the Ocp1UdpNetwork forwarders one for one, differing only in pointer type, so
        /// edits to one list should be repeated in the other.
        /// </summary>
        private static unsafe ushort get_native_Ocp1UdpControlNetwork_UdpNotificationSocketPort(global::Ocp1UdpControlNetwork* n) { return global::Ocp1Network.UdpNotificationSocketPort(n); }
        private static unsafe ushort get_native_Ocp1UdpControlNetwork_InsecureListenSocketPort(global::Ocp1UdpControlNetwork* n) { return global::Ocp1Network.InsecureListenSocketPort(n); }
        private static unsafe bool invoke_native_Ocp1UdpControlNetwork_OpenUdpNotificationSocket(global::Ocp1UdpControlNetwork* n, ushort port) { return global::Ocp1Network.OpenUdpNotificationSocket(n, port); }
        private static unsafe bool invoke_native_Ocp1UdpControlNetwork_CloseUdpNotificationSocket(global::Ocp1UdpControlNetwork* n) { return global::Ocp1Network.CloseUdpNotificationSocket(n); }
        /// <summary>
        /// Join and leave take the same address pointer type as in Ocp1UdpNetwork.
        /// </summary>
        private static unsafe bool invoke_native_Ocp1UdpControlNetwork_JoinUdpNotificationMulticastGroup(global::Ocp1UdpControlNetwork* n, global::Ocp1NetworkAddress* a) { return global::Ocp1Network.JoinUdpNotificationMulticastGroup(n, a); }
        private static unsafe bool invoke_native_Ocp1UdpControlNetwork_LeaveUdpNotificationMulticastGroup(global::Ocp1UdpControlNetwork* n, global::Ocp1NetworkAddress* a) { return global::Ocp1Network.LeaveUdpNotificationMulticastGroup(n, a); }
        /// <summary>
        /// Forwards the session check exactly as Ocp1UdpNetwork does.
        /// </summary>
        private static unsafe bool invoke_native_Ocp1UdpControlNetwork_IsSessionIDValid(global::Ocp1UdpControlNetwork* n, ushort sessionID) { return global::Ocp1Network.IsSessionIDValid(n, sessionID); }
    }
}
