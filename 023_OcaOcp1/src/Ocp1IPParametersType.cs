namespace Oca.Ocp1
{
    /// <summary>
    /// Defines the OcaNetworkSystemInterfaceDescriptor parameter mode
    /// </summary>
    public enum Ocp1IPParametersType : short
    {
        /// <summary>
        /// Static IP parameters
        /// </summary>
        static_ = 0,
        /// <summary>
        /// DHCP derived IP parameters
        /// </summary>
        dhcp = 1,
        /// <summary>
        /// AutoIP derived IP parameters
        /// </summary>
        autoIp = 2,
        /// <summary>
        /// IP parameters are not set
        /// </summary>
        unset = 3
    }
}
