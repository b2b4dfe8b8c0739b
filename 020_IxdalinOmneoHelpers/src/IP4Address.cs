using System;
using System.Collections.Generic;
using System.Globalization;



namespace Ixdalin.Omneo.Helpers
{
	/// <summary>
	/// IPv4 address helper functions.
	/// </summary>
	public class Ip4Address
	{
		#region Constants

		private const char IPSEPERATOR = '.';

	    private static readonly List<uint> s_validNetmasks =
	        new List<uint>(31)
	            {
	                Convert.ToUInt32("10000000000000000000000000000000", 2),
	                Convert.ToUInt32("11000000000000000000000000000000", 2),
	                Convert.ToUInt32("11100000000000000000000000000000", 2),
	                Convert.ToUInt32("11110000000000000000000000000000", 2),
	                Convert.ToUInt32("11111000000000000000000000000000", 2),
	                Convert.ToUInt32("11111100000000000000000000000000", 2),
	                Convert.ToUInt32("11111110000000000000000000000000", 2),
	                Convert.ToUInt32("11111111000000000000000000000000", 2),
	                Convert.ToUInt32("11111111100000000000000000000000", 2),
	                Convert.ToUInt32("11111111110000000000000000000000", 2),
	                Convert.ToUInt32("11111111111000000000000000000000", 2),
	                Convert.ToUInt32("11111111111100000000000000000000", 2),
	                Convert.ToUInt32("11111111111110000000000000000000", 2),
	                Convert.ToUInt32("11111111111111000000000000000000", 2),
	                Convert.ToUInt32("11111111111111100000000000000000", 2),
	                Convert.ToUInt32("11111111111111110000000000000000", 2),
	                Convert.ToUInt32("11111111111111111000000000000000", 2),
	                Convert.ToUInt32("11111111111111111100000000000000", 2),
	                Convert.ToUInt32("11111111111111111110000000000000", 2),
	                Convert.ToUInt32("11111111111111111111000000000000", 2),
	                Convert.ToUInt32("11111111111111111111100000000000", 2),
	                Convert.ToUInt32("11111111111111111111110000000000", 2),
	                Convert.ToUInt32("11111111111111111111111000000000", 2),
	                Convert.ToUInt32("11111111111111111111111100000000", 2),
	                Convert.ToUInt32("11111111111111111111111110000000", 2),
	                Convert.ToUInt32("11111111111111111111111111000000", 2),
	                Convert.ToUInt32("11111111111111111111111111100000", 2),
	                Convert.ToUInt32("11111111111111111111111111110000", 2),
	                Convert.ToUInt32("11111111111111111111111111111000", 2),
	                Convert.ToUInt32("11111111111111111111111111111100", 2),
	                Convert.ToUInt32("11111111111111111111111111111110", 2)
	            };

	    private static readonly List<uint> s_validEightBitAlignedNetmasks =
	        new List<uint>(3)
	            {
	                Convert.ToUInt32("11111111000000000000000000000000", 2),
	                Convert.ToUInt32("11111111111111110000000000000000", 2),
	                Convert.ToUInt32("11111111111111111111111100000000", 2)
	            };

	    #endregion // Constants

		#region Member Variables

		/// <summary>
		/// One IPv4 address as a 32-bit value, with the first octet in the most significant byte.
		/// The indexer makes instances mutable, and Equals and GetHashCode use the current value,
		/// so an instance must not be changed while it is a key in a hash-based collection.
		/// </summary>
		private uint m_address;

		#endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="Ip4Address"/> class.
		/// </summary>
		public Ip4Address()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Ip4Address"/> class.
		/// </summary>
		/// <param name="b0">The b0.</param>
		/// <param name="b1">The b1.</param>
		/// <param name="b2">The b2.</param>
		/// <param name="b3">The b3.</param>
		public Ip4Address(byte b0, byte b1, byte b2, byte b3)
			: this(((uint)b0 << 24) | ((uint)b1 << 16) | ((uint)b2 << 8) | b3)
		{
			// Nothing
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Ip4Address"/> class.
		/// </summary>
		/// <param name="address">The address.</param>
		private Ip4Address(uint address)
		{
			// For example, the byte constructor turns 192, 168, 1, 10 into 0xC0A8010A.
			m_address = address;
		}

		/// <summary>
		/// Gets or sets the <see cref="System.Byte"/> with the specified i.
		/// </summary>
		/// <value></value>
		public byte this[int i]
		{
			get
			{
				if (i < 0 || i > 3)
				{
					throw new ArgumentOutOfRangeException("i");
				}

				return (byte)(m_address >> ((3 - i) * 8));
			}

			set
			{
				if (i < 0 || i > 3)
				{
					throw new ArgumentOutOfRangeException("i");
				}

				// Clear current byte value
				uint mask = ((uint)255) << ((3 - i) * 8);
				// Set new byte value
				uint valueMask = (((uint)value) << ((3 - i) * 8));

				// Apply values to the mask
				m_address &= ~mask;
				m_address |= valueMask;
			}
		}

		/// <summary>
		/// Tries the parse.
		/// </summary>
		/// <param name="ipAddress">IPv4 address token which to parse</param>
		/// <param name="address">Ip4Address instance</param>
		/// <returns>TRUE if parsing worked; otherwise, FALSE</returns>
		public static bool TryParse(string ipAddress, out Ip4Address address)
		{
			// Returns false, with address null, for a wrong number of parts or for a part that is
			// not a number from 0 to 255. A null or empty string succeeds as 0.0.0.0.
			var result = false;
			address = null;

			try
			{
				address = Parse(ipAddress);
				result = address != null;
			}
			catch (FormatException)
			{
			}
			catch (OverflowException)
			{
			}

			return result;
		}

		/// <summary>
		/// Determines whether the specified ip4 address is empty or all zeros.
		/// </summary>
		/// <param name="ipAddress">The ip4 address.</param>
		/// <returns>
		///     <c>true</c> if the specified ip4 address is empty or all zeros; otherwise, <c>false</c>.
		/// </returns>
		public static bool IsEmpty(string ipAddress)
		{
		    // Null or empty counts as empty, and so does any text that parses to 0.0.0.0. A string
		    // that cannot be parsed is not empty.
		    var result = true;

		    if (!string.IsNullOrEmpty(ipAddress))
		    {
		        result = false;
		        Ip4Address address;
		        if (TryParse(ipAddress, out address))
		        {
                    // Check for all zeros
		            result = ((address[0] == 0) && (address[1] == 0) && (address[2] == 0) && (address[3] == 0));
		        }
		    }
		    return result;
		}

		/// <summary>
		/// Parses the specified IPv4 address.
		/// </summary>
		/// <param name="ipAddress">IPv4 address token which to parse</param>
		/// <returns>Created Ip4Address instance</returns>
		public static Ip4Address Parse(string ipAddress)
		{
		    Ip4Address address = null;

		    if (!string.IsNullOrEmpty(ipAddress))
		    {
		        var ipAddressList = ipAddress.Split(IPSEPERATOR);
		        if (ipAddressList.Length == 4)
		        {
		            address =
		                new Ip4Address(((uint) byte.Parse(ipAddressList[0], CultureInfo.InvariantCulture) << 24) |
		                               ((uint) byte.Parse(ipAddressList[1], CultureInfo.InvariantCulture) << 16) |
		                               ((uint) byte.Parse(ipAddressList[2], CultureInfo.InvariantCulture) << 8) |
		                               byte.Parse(ipAddressList[3], CultureInfo.InvariantCulture));
		        }
		    }
		    else
		    {
                // Zero
		        address = new Ip4Address(0);
		    }

		    return address;
		}

	    /// <summary>
	    /// Checks the validity of a DHCP IP range.  Validity is
	    /// based on not containing any loopback, multicast or reserved addresses.  The range
	    /// must also be in the correct order - start address must preceed the end address
	    /// </summary>
	    /// <param name="start"></param>
	    /// <param name="end"></param>
	    /// <returns></returns>
	    public static bool IsValidDHCPRange(Ip4Address start, Ip4Address end)
	    {
	        var result = false;

	        // Only the two ends are checked, not the addresses between them, which is why the
	        // spans below are tested separately. A null for either end gives false.
	        if ((start != null)
	            && (end != null)
	            && (start <= end)
	            && !start.IsLoopBackAddress()
	            && !start.IsMultiCastAddress()
	            && !start.IsReservedAddress()
	            && !end.IsLoopBackAddress()
	            && !end.IsMultiCastAddress()
	            && !end.IsReservedAddress())
	        {
	            result = true;

	            // Check for a range that crosses a subnet boundry
	            if ((start[0] < 127) && (end[0] > 127))
	            {
	                result = false;
	            }
	            // Likewise rejects a range that jumps over the whole multicast block 224 to 239.
	            if (result && (start[0] < 224) && (end[0] > 239))
	            {
	                result = false;
	            }
	            if (result && (start < new Ip4Address(169, 254, 0, 0))
	                && (end > new Ip4Address(169, 254, 255, 255)))
	            {
	                result = false;
	            }
	        }

	        return result;
	    }

	    /// <summary>
	    /// Creates a copy of this instance.
	    /// </summary>
	    /// <returns></returns>
	    public Ip4Address Clone()
	    {
	        // Copies the value, so later indexer writes on either instance do not affect the
	        // other.
	        return new Ip4Address(m_address);
	    }

	    /// <summary>
        /// Determines whether this instance is a valid netmask.
        /// </summary>
        public bool IsValidNetmask()
        {
            return s_validNetmasks.Contains(m_address);
        }

        /// <summary>
        /// Determines whether this instance is a valid 8-bit aligned eight bit aligned netmask.
        /// </summary>
        /// <returns></returns>
        public bool IsValidEightBitAlignedNetmask()
        {
            return s_validEightBitAlignedNetmasks.Contains(m_address);
        }

        /// <summary>
        /// Determines whether this instance is a loop back address.
        /// </summary>
        /// <returns></returns>
        public bool IsLoopBackAddress()
        {
            return this[0] == 127;
        }

        /// <summary>
        /// Determines whether this instance is a multiCast address (224 through 239).
        /// </summary>
        /// <returns></returns>
        public bool IsMultiCastAddress()
        {
            return (this[0] >= 224) && (this[0] <= 239);
        }

        /// <summary>
        /// Determines whether this instance is a reserved address.
        /// Reserved for RFC 3330 default address:
        /// - 0.0.0.0     is the initial value of the IP Source Address field in the IP 
        ///               datagram headers of hosts initializing IP.
        /// - 169.254.x.x is the LinkLocal Network (otherwise known as Automatic Private IP Addressing (APIPA)).
        /// </summary>
        /// <returns></returns>
        public bool IsReservedAddress()
        {
            return
                (this[0] == 0) ||
                ((this[0] == 169) && (this[1] == 254));
        }

		/// <summary>
		/// Implements the operator ++.
		/// </summary>
		/// <param name="x">The x.</param>
		/// <returns>
		/// The result of the operator.
		/// </returns>
		public static Ip4Address operator ++(Ip4Address x)
		{
			if (x == null)
			{
				throw new ArgumentNullException("x");
			}

			// Returns a new instance. With x++ the variable is rebound and the old object is left
			// unchanged.
			return new Ip4Address(x.m_address + 1);
		}

		/// <summary>
		/// Implements the operator &gt;.
		/// </summary>
		/// <param name="x">The x.</param>
		/// <param name="y">The y.</param>
		/// <returns>The result of the operator.</returns>
		public static bool operator >(Ip4Address x, Ip4Address y)
		{
			var result = false;

			// The comparison operators order null after every address, so null > address and
			// address < null are true. Two nulls compare false under every one of these operators.
			if ((x == null) && (y != null))
			{
				result = true;
			}
			else if ((x != null) && (y != null))
			{
				result = (x.m_address > y.m_address);
			}

			return result;
		}

		/// <summary>
		/// Implements the operator &gt;=.
		/// </summary>
		/// <param name="x">The x.</param>
		/// <param name="y">The y.</param>
		/// <returns>The result of the operator.</returns>
		public static bool operator >=(Ip4Address x, Ip4Address y)
		{
			var result = false;

			if ((x == null) && (y != null))
			{
				result = true;
			}
			else if ((x != null) && (y != null))
			{
				result = (x.m_address >= y.m_address);
			}

			return result;
		}

		/// <summary>
		/// Implements the operator &lt;.
		/// </summary>
		/// <param name="x">The x.</param>
		/// <param name="y">The y.</param>
		/// <returns>The result of the operator.</returns>
		public static bool operator <(Ip4Address x, Ip4Address y)
		{
			var result = false;

			if ((x != null) && (y == null))
			{
				result = true;
			}
			else if ((x != null) && (y != null))
			{
				result = (x.m_address < y.m_address);
			}

			return result;
		}

		/// <summary>
		/// Implements the operator &lt;=.
		/// </summary>
		/// <param name="x">The x.</param>
		/// <param name="y">The y.</param>
		/// <returns>The result of the operator.</returns>
		public static bool operator <=(Ip4Address x, Ip4Address y)
		{
			var result = false;

			if ((x != null) && (y == null))
			{
				result = true;
			}
			else if ((x != null) && (y != null))
			{
				result = (x.m_address <= y.m_address);
			}

			return result;
		}

		/// <summary>
		/// Implements the operator &amp;.
		/// </summary>
		/// <param name="x">The x.</param>
		/// <param name="y">The y.</param>
		/// <returns>The result of the operator.</returns>
		public static Ip4Address operator &(Ip4Address x, Ip4Address y)
		{
			Ip4Address result = new Ip4Address(0);

			if ((x != null) && (y != null))
			{
				result = new Ip4Address(x.m_address & y.m_address);
			}

			return result;
		}

		/// <summary>
		/// Implements the operator |.
		/// </summary>
		/// <param name="x">The x.</param>
		/// <param name="y">The y.</param>
		/// <returns>The result of the operator.</returns>
		public static Ip4Address operator |(Ip4Address x, Ip4Address y)
		{
			Ip4Address result = new Ip4Address(0);

			if ((x != null) && (y == null))
			{
				result = new Ip4Address(x.m_address);
			}
			else if ((x == null) && (y != null))
			{
				result = new Ip4Address(y.m_address);
			}
			else if ((x != null) && (y != null))
			{
				result = new Ip4Address(x.m_address | y.m_address);
			}

			return result;
		}

		/// <summary>
		/// Implements the operator ~.
		/// </summary>
		/// <param name="x">The x.</param>
		/// <returns>The result of the operator.</returns>
		public static Ip4Address operator ~(Ip4Address x)
		{
			if (x == null)
			{
				throw new ArgumentNullException("x");
			}

			return new Ip4Address(~x.m_address);
		}

		/// <summary>
		/// Determines whether the specified <see cref="System.Object"/> is equal to this instance.
		/// </summary>
		/// <param name="obj">The <see cref="System.Object"/> to compare with this instance.</param>
		/// <returns>
		/// 	<c>true</c> if the specified <see cref="System.Object"/> is equal to this instance; otherwise, <c>false</c>.
		/// </returns>
		public override bool Equals(object obj)
		{
			bool result = false;

			Ip4Address cmp = obj as Ip4Address;
			if (cmp != null)
			{
				result = (cmp.m_address == m_address);
			}

			return result;
		}

		/// <summary>
		/// Serves as a hash function for a particular type.
		/// </summary>
		/// <returns>
		/// A hash code for the current <see cref="Ip4Address"/>.
		/// </returns>
		public override int GetHashCode()
		{
			return m_address.GetHashCode();
		}

		/// <summary>
		/// Returns a <see cref="System.String"/> that represents this instance.
		/// </summary>
		/// <returns>
		/// A <see cref="System.String"/> that represents this instance.
		/// </returns>
		public override string ToString()
		{
			return String.Join(new string(IPSEPERATOR, 1),
			                   new[] {this[0].ToString(), this[1].ToString(), this[2].ToString(), this[3].ToString()});
		}
	}
}
