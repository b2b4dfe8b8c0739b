namespace Ixdalin.Omneo.Helpers
{
    using System;
    using System.Globalization;

    /// <summary>
    /// Service type and domain pair.
    /// </summary>
    public class ServiceTypeDomain
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ServiceTypeDomain"/> class.
        /// </summary>
        /// <param name="serviceType">Service type</param>
        /// <param name="serviceDomain">Service domain</param>
        public ServiceTypeDomain(string serviceType, string serviceDomain)
        {
            // An empty string is rejected here along with null, but both are reported as
            // ArgumentNullException.
            if (string.IsNullOrEmpty(serviceType))
            {
                throw new ArgumentNullException(nameof(serviceType));
            }

            if (string.IsNullOrEmpty(serviceDomain))
            {
                throw new ArgumentNullException(nameof(serviceDomain));
            }

            // Upper-casing here lets Equals compare ordinally yet match regardless of input case.
            // Type and Domain always hold upper-case text.
            Type = serviceType.ToUpperInvariant();
            Domain = serviceDomain.ToUpperInvariant();
        }

        /// <summary>
        /// Gets the type of the service.
        /// </summary>
        /// <value>
        /// Type of the service.
        /// </value>
        public string Type { get; }

        /// <summary>
        /// Gets the domain.
        /// </summary>
        /// <value>
        /// The service domain.
        /// </value>
        public string Domain { get; }

        /// <summary>
        /// Determines whether the specified <see cref="System.Object" />, is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="System.Object" /> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="System.Object" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            bool resolution = false;
            ServiceTypeDomain objServiceTypeDomain = obj as ServiceTypeDomain;

            if (objServiceTypeDomain != null)
            {
                // The ordinal comparison is enough because both sides were upper-cased invariantly
                // in the constructor. Subclass instances also pass the as-cast.
                resolution = objServiceTypeDomain.Type.Equals(Type, StringComparison.Ordinal) && objServiceTypeDomain.Domain.Equals(Domain, StringComparison.Ordinal);
            }

            return resolution;
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.
        /// </returns>
        public override int GetHashCode()
        {
            // XOR makes the hash symmetric, so swapping Type and Domain yields the same hash.
            // Equals still tells such pairs apart.
            return Type.GetHashCode() ^ Domain.GetHashCode();
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>
        /// A string that represents the current object.
        /// </returns>
        public override string ToString()
        {
            // The invariant culture keeps the "TYPE.DOMAIN" text the same on every machine.
            return string.Format(CultureInfo.InvariantCulture, "{0}.{1}", Type, Domain);
        }
    }
}
