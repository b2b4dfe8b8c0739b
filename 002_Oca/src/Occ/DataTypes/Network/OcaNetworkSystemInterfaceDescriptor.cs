using System;
using System.Linq;
using System.Security;
using System.Runtime.ExceptionServices;
using System.Runtime.Serialization;

namespace Oca.Occ.DataTypes.Network
{
[Serializable]
    public unsafe partial class OcaNetworkSystemInterfaceDescriptor : ISerializable, IEquatable<OcaNetworkSystemInterfaceDescriptor>
    {
        /// <summary>
        /// Raw pointer to the native object this wrapper allocates and constructs.
        /// </summary>
        [SecurityCritical]
        private global::OcaNetworkSystemInterfaceDescriptor* m_native;

        #region Constructors and Destructor

/// <summary>
/// Leaves m_native null for derived classes. Until it is set, the property getters pass a null
/// pointer to the native calls.
/// </summary>
protected OcaNetworkSystemInterfaceDescriptor()
        {
            m_native = null;
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="OcaNetworkSystemInterfaceDescriptor"/> class.
        /// </summary>
        /// <param name="source">Other instance of the <see cref="OcaNetworkSystemInterfaceDescriptor"/> class to clone.</param>
                
        public OcaNetworkSystemInterfaceDescriptor(OcaNetworkSystemInterfaceDescriptor source)
        {
            // The null check comes before allocation, so a null source allocates nothing.
            if (null == source)
            {
                throw new ArgumentNullException("source");
            }
            
            // The 64 bytes here must equal the size passed to OperatorDelete on the failure path
            // below.
            global::OcaNetworkSystemInterfaceDescriptor* memory = (global::OcaNetworkSystemInterfaceDescriptor*)NativeMethods.OperatorNew(64);
            global::OcaNetworkSystemInterfaceDescriptor* instance = null;
            bool constructed = false;
            try
            {
                if (null != memory)
                {
                    instance = NativeMethods.Construct(memory, source.m_native);
                }
                // This is reached only if Construct did not throw. Otherwise the finally block
                // frees the 64 bytes.
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    NativeMethods.OperatorDelete(memory, 64);
                }
            }

            // Stays null if OperatorNew returned null.
            m_native = instance;
            
            GC.KeepAlive(source);
            GC.KeepAlive(this);
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="OcaNetworkSystemInterfaceDescriptor"/> class.
        /// </summary>
        /// <param name="systemInterfaceParameters">The system interface parameters.</param>
        /// <param name="myNetworkAddress">The network address of this interface.</param>
                
        public OcaNetworkSystemInterfaceDescriptor(OcaBlob systemInterfaceParameters, OcaNetworkAddress myNetworkAddress)
        {
            // Both arguments are checked before allocating, so a failure here leaves nothing to
            // free.
            if (null == systemInterfaceParameters)
            {
                throw new ArgumentNullException("systemInterfaceParameters");
            }
            
            if (null == myNetworkAddress)
            {
                throw new ArgumentNullException("myNetworkAddress");
            }
            
            global::OcaNetworkSystemInterfaceDescriptor* memory = (global::OcaNetworkSystemInterfaceDescriptor*)NativeMethods.OperatorNew(64);
            global::OcaNetworkSystemInterfaceDescriptor* instance = null;
            bool constructed = false;
            try
            {
                if (null != memory)
                {
                    // Passes the native pointers owned by both arguments. The KeepAlive calls
                    // below keep them valid until construction ends.
                    instance = NativeMethods.Construct(memory, systemInterfaceParameters.op_Implicit(), myNetworkAddress.op_Implicit());
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    NativeMethods.OperatorDelete(memory, 64);
                }
            }

            m_native = instance;
            
            GC.KeepAlive(systemInterfaceParameters);
            GC.KeepAlive(myNetworkAddress);
            GC.KeepAlive(this);
        }

        #endregion // Constructors and Destructor

        #region Properties
            /// <summary>
            /// Each read wraps the value returned by the native getter in a new OcaBlob.
            /// </summary>
            public OcaBlob SystemInterfaceParameters
        {
            get 
            {
               OcaBlob result = (OcaBlob)NativeMethods.GetSystemInterfaceParameters(m_native);
               GC.KeepAlive(this);
               return result;
			}
        }
    
        /// <summary>
        /// Each read returns a new OcaNetworkAddress wrapper.
        /// </summary>
        public OcaNetworkAddress MyNetworkAddress
        {
            get 
            {
               OcaNetworkAddress result = (OcaNetworkAddress)NativeMethods.GetMyNetworkAddress(m_native);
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
        public override bool Equals(object obj)
        {
            // A null object or an object of an unrelated type becomes null and compares as not
            // equal.
            OcaNetworkSystemInterfaceDescriptor instance = obj as OcaNetworkSystemInterfaceDescriptor;
			
            return Equals(instance);
        }

        /// <summary>
        /// Returns true if <em>this</em> and <em>other</em> are equal.
        /// </summary>
        /// <param name="other">The <see cref="OcaNetworkSystemInterfaceDescriptor" /> instance to compare to <em>this</em>.</param>
        /// <returns>The results of the comparison.</returns>
        public virtual bool Equals(OcaNetworkSystemInterfaceDescriptor other)
        {
            bool result = null != other;
            if (result)
            {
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
        public override int GetHashCode()
        {
            // XOR combines the two hashes, so two equal component hashes cancel to 0; for example,
            // 5 ^ 5 = 0.
            int result = SystemInterfaceParameters.GetHashCode() ^ MyNetworkAddress.GetHashCode();
            
            GC.KeepAlive(this);
            return result;
        }


		#endregion // Public Methods

        #region Public Operators
		/// <summary>
		/// Exposes the internal pointer without copying it.
		/// </summary>
		[global::System.Runtime.CompilerServices.SpecialName]
		internal global::OcaNetworkSystemInterfaceDescriptor* op_Implicit()
		{
			return m_native;
		}

		/// <summary>
		/// Casting from the native type global::OcaNetworkSystemInterfaceDescriptor* to the wrapper type <see cref="OcaNetworkSystemInterfaceDescriptor" />.
		/// </summary>
		/// <param name="value">
		/// The pointer, whose unmanaged native representation is converted to <see cref="OcaNetworkSystemInterfaceDescriptor" />.
		/// </param>
		/// <returns>
		/// The type <see cref="OcaNetworkSystemInterfaceDescriptor" /> equivalent value <paramref name="value"/> of the native type global::OcaNetworkSystemInterfaceDescriptor*.
		/// </returns>
		public static explicit operator OcaNetworkSystemInterfaceDescriptor(void* value)
		{
			return new OcaNetworkSystemInterfaceDescriptor((global::OcaNetworkSystemInterfaceDescriptor*)value);
		}
		        /// <summary>
        /// Indicates whether two <see cref="OcaNetworkSystemInterfaceDescriptor" /> instances are equal.
        /// </summary>
        /// <param name="lhs">Left hand side of the comparison.</param>
        /// <param name="rhs">Right hand side of the comparison.</param>
        /// <returns>The result of the operator.</returns>
        public static bool operator ==(OcaNetworkSystemInterfaceDescriptor lhs, OcaNetworkSystemInterfaceDescriptor rhs)
        {
            bool result = false;
            // The casts to object prevent recursion into this operator. Two nulls are equal.
            if (null != (object)lhs)
            {
                if (null != (object)rhs)
                {
                    // Compares the native contents through AreEqual, not the wrapper references.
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
            
            // Keeps both wrappers alive until the native comparison returns.
            GC.KeepAlive(lhs);
            GC.KeepAlive(rhs);
            return result;
        }
        /// <summary>
        /// Indicates whether two <see cref="OcaNetworkSystemInterfaceDescriptor" /> instances are not equal.
        /// </summary>
        /// <param name="lhs">Left hand side of the comparison.</param>
        /// <param name="rhs">Right hand side of the comparison.</param>
        /// <returns>The result of the operator.</returns>
        public static bool operator !=(OcaNetworkSystemInterfaceDescriptor lhs, OcaNetworkSystemInterfaceDescriptor rhs)
        {
            return !(lhs == rhs);
        } 
        #endregion // Public Operators


#region Inherited control logic hooks
		/// <summary>
		/// Read-only access to the pointer for derived classes. There is no setter, so only this
		/// class assigns m_native.
		/// </summary>
		private protected global::OcaNetworkSystemInterfaceDescriptor* Native
		{
			get
			{
				return m_native;
			}
		}
#endregion
		
		#region Overridables/Event & Notification wrappers
		/// <summary>
		/// Provides the <em>Dispose</em>(<paramref name="disposing" />) method of the type <see cref="OcaNetworkSystemInterfaceDescriptor">OcaNetworkSystemInterfaceDescriptor</see>.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool disposing)
		{
		// Releases the enclosed native object.
		ReleaseNative();
		}
		#endregion
    }
}
