using System;
using System.Linq;
using System.Security;
using System.Runtime.ExceptionServices;
using System.Runtime.Serialization;

namespace Oca.Occ.DataTypes.Network
{
    [Serializable]
    public sealed unsafe partial class OcaNetworkStatistics : ISerializable, IEquatable<OcaNetworkStatistics>
    {
        /// <summary>
        /// Raw pointer to a 16-byte native object owned by this wrapper.
        /// </summary>
        [SecurityCritical]
        private global::OcaNetworkStatistics* m_native;

        #region Constructors and Destructor

        /// <summary>
        /// Initializes a new instance of the <see cref="OcaNetworkStatistics"/> class.
        /// </summary>
        /// <param name="source">Other instance of the <see cref="OcaNetworkStatistics"/> class to clone.</param>
                
        public OcaNetworkStatistics(OcaNetworkStatistics source)
        {
            // The null check comes before allocation, so a null source allocates nothing.
            if (null == source)
            {
                throw new ArgumentNullException("source");
            }
            
            // The 16 bytes must equal the size used by OperatorDelete here and in ReleaseNative.
            global::OcaNetworkStatistics* memory = (global::OcaNetworkStatistics*)NativeMethods.OperatorNew(16);
            global::OcaNetworkStatistics* instance = null;
            bool constructed = false;
            try
            {
                if (null != memory)
                {
                    instance = NativeMethods.Construct(memory, source.m_native);
                }
                // This is reached only if Construct returned. Otherwise the finally block frees
                // the memory.
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    NativeMethods.OperatorDelete(memory, 16);
                }
            }

            m_native = instance;
            
            GC.KeepAlive(source);
            GC.KeepAlive(this);
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="OcaNetworkStatistics"/> class.
        /// </summary>
        /// <param name="txPacketErrors">The number of transmit packet errors.</param>
        /// <param name="rxPacketErrors">The number of receive packet errors.</param>
                
        public OcaNetworkStatistics(OcaUint32 txPacketErrors, OcaUint32 rxPacketErrors)
        {
            // This constructor has no null checks; the arguments are converted to uint below.
            global::OcaNetworkStatistics* memory = (global::OcaNetworkStatistics*)NativeMethods.OperatorNew(16);
            global::OcaNetworkStatistics* instance = null;
            bool constructed = false;
            try
            {
                if (null != memory)
                {
                    // Both counters are passed to the native constructor as plain uint values.
                    instance = NativeMethods.Construct(memory, (uint)txPacketErrors, (uint)rxPacketErrors);
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    NativeMethods.OperatorDelete(memory, 16);
                }
            }

            m_native = instance;
            
            GC.KeepAlive(this);
        }

        #endregion // Constructors and Destructor

        #region Properties
		            /// <summary>
		            /// The value is read from the native object on every access.
		            /// </summary>
		            public OcaUint32 TxPacketErrors
        {
            get 
            {
               OcaUint32 result = (OcaUint32)NativeMethods.GetTxPacketErrors(m_native);
               GC.KeepAlive(this);
               return result;
			}
        }
    
        public OcaUint32 RxPacketErrors
        {
            get 
            {
               OcaUint32 result = (OcaUint32)NativeMethods.GetRxPacketErrors(m_native);
               GC.KeepAlive(this);
               return result;
			}
        }
    
		#endregion // Properties
		
		#region Public Methods
		        /// <summary>
        /// Determines whether the specified <see cref="T:System.Object" /> is equal to the current <see cref="T:System.Object" />.
        /// </summary>
        /// <param name="obj">The <see cref="T:System.Object" /> to compare with the current <see cref="T:System.Object" />.</param>
        /// <returns><strong>true</strong> if the specified <see cref="T:System.Object" /> is equal to the current <see cref="T:System.Object" />; otherwise, <strong>false</strong>.</returns>
        public sealed override bool Equals(object obj)
        {
            // A null object or an object of another type becomes null and compares as not equal.
            OcaNetworkStatistics instance = obj as OcaNetworkStatistics;
			
            return Equals(instance);
        }

        /// <summary>
        /// Returns true if <em>this</em> and <em>other</em> are equal.
        /// </summary>
        /// <param name="other">The <see cref="OcaNetworkStatistics" /> instance to compare to <em>this</em>.</param>
        /// <returns>The results of the comparison.</returns>
        public bool Equals(OcaNetworkStatistics other)
        {
            bool result = null != other;
            if (result)
            {
                // Equality is decided by operator ==, which compares native contents.
                result = this == other;
            } 
            
            return result;
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        /// <returns>
        /// A 32-bit signed integer that is the hash code for this instance.
        /// </returns>
        public sealed override int GetHashCode()
        {
            // XOR is symmetric, so swapping the transmit and receive counts gives the same hash.
            // Equal component hashes cancel to 0.
            int result = TxPacketErrors.GetHashCode() ^ RxPacketErrors.GetHashCode();
            
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Sets a <see cref="SerializationInfo"/> instance using the state information that is required to serialize the object.
        /// </summary>        
        /// <param name="info">The <see cref="SerializationInfo" />, to populate with data.</param>
        /// <param name="context">The destination (see <see cref="StreamingContext"/>) for this serialization.</param>
        [SecurityCritical]
        public unsafe void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The info argument is checked before serializing.
            if (null == info)
            {
                throw new ArgumentNullException("info");
            }
            
            using (Oca.Occ.DataTypes.Helpers.SerializationWriter writer = new Oca.Occ.DataTypes.Helpers.SerializationWriter())
			{
			// The native object is serialized into the writer before the buffer is taken from it.
			NativeMethods.Serialize(m_native, Oca.Occ.DataTypes.Helpers.SerializationWriter.Destination, writer.Writer);
            // The key "byteStream" must match the key read on deserialization.
            info.AddValue("byteStream", writer.GetBuffer());
			}
            
            GC.KeepAlive(this);
        }

        #endregion // Public Methods

        #region Public Operators
				[global::System.Runtime.CompilerServices.SpecialName]
		internal unsafe global::OcaNetworkStatistics* op_Implicit()
		{
			// Returns the owned pointer. It is invalid once ReleaseNative has run.
			return m_native;
		}

		/// <summary>
		/// Casting from the native type global::OcaNetworkStatistics* to the wrapper type <see cref="OcaNetworkStatistics" />.
		/// </summary>
		/// <param name="value">
		/// The pointer, whose unmanaged native representation is converted to <see cref="OcaNetworkStatistics" />.
		/// </param>
		/// <returns>
		/// The type <see cref="OcaNetworkStatistics" /> equivalent value <paramref name="value"/> of the native type global::OcaNetworkStatistics*.
		/// </returns>
		public static explicit operator OcaNetworkStatistics(void* value)
		{
			// Creates a new wrapper from the given native pointer.
			return new OcaNetworkStatistics((global::OcaNetworkStatistics*)value);
		}
		        /// <summary>
        /// Indicates whether two <see cref="OcaNetworkStatistics" /> instances are equal.
        /// </summary>
        /// <param name="lhs">Left hand side of the comparison.</param>
        /// <param name="rhs">Right hand side of the comparison.</param>
        /// <returns>The result of the operator.</returns>
        public static bool operator ==(OcaNetworkStatistics lhs, OcaNetworkStatistics rhs)
        {
            bool result = false;
            // The object casts avoid recursion. Null equals only null.
            if (null != (object)lhs)
            {
                if (null != (object)rhs)
                {
                    result = NativeMethods.AreEqual(lhs.m_native, rhs.m_native);
                }
            }
            else
            {
                if (null == (object)rhs)
                {
                    result = true;
                }
            }
            
            // Keeps both wrappers alive until AreEqual has used their pointers.
            GC.KeepAlive(lhs);
            GC.KeepAlive(rhs);
            return result;
        }
        /// <summary>
        /// Indicates whether two <see cref="OcaNetworkStatistics" /> instances are not equal.
        /// </summary>
        /// <param name="lhs">Left hand side of the comparison.</param>
        /// <param name="rhs">Right hand side of the comparison.</param>
        /// <returns>The result of the operator.</returns>
        public static bool operator !=(OcaNetworkStatistics lhs, OcaNetworkStatistics rhs)
        {
            return !(lhs == rhs);
        } 
        #endregion // Public Operators	
		
				#region Destructor and implementation of IDispose pattern
		/// <summary>
		/// Destruct runs first, then the 16 bytes are freed with a size matching the allocation.
		/// </summary>
		private void ReleaseNative()
		{			
			global::OcaNetworkStatistics* tmp0_ = this.m_native;
			// The null guard lets this run safely after a failed allocation or a previous release.
			if (null != tmp0_)
			{
				NativeMethods.Destruct(tmp0_);
				NativeMethods.OperatorDelete(tmp0_, 16);
			}
			
			// Clearing the pointer prevents a double delete on a later call.
			this.m_native = null;
		}
		
		/// <summary>
		/// Provides the <em>Dispose</em>(<paramref name="disposing" />) method.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected void Dispose(bool disposing)
		{
			// Releases the enclosed native object.
			ReleaseNative();
		}
		#endregion
    }
}
