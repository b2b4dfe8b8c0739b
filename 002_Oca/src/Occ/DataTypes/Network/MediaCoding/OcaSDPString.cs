using System;
using System.Linq;
using System.Security;
using System.Runtime.ExceptionServices;
using System.Runtime.Serialization;

namespace Oca.Occ.DataTypes.Network.MediaCoding
{
    [Serializable]
    public sealed unsafe partial class OcaSDPString : ISerializable, IEquatable<OcaSDPString>
    {
        /// <summary>
        /// Raw pointer to a 48-byte native object owned by this wrapper.
        /// </summary>
        [SecurityCritical]
        private global::OcaSDPString* m_native;

        #region Constructors and Destructor

        /// <summary>
        /// Initializes a new instance of the <see cref="OcaSDPString"/> class.
        /// </summary>
        /// <param name="source">Other instance of the <see cref="OcaSDPString"/> class to clone.</param>
                
        public OcaSDPString(OcaSDPString source)
        {
            // The null check comes before allocation, so a null source allocates nothing.
            if (null == source)
            {
                throw new ArgumentNullException("source");
            }
            
            // The 48 bytes must match the size used on the failure path and in ReleaseNative.
            global::OcaSDPString* memory = (global::OcaSDPString*)NativeMethods.OperatorNew(48);
            global::OcaSDPString* instance = null;
            bool constructed = false;
            try
            {
                if (null != memory)
                {
                    instance = NativeMethods.Construct(memory, source.m_native);
                }
                // This is reached only if Construct did not throw. Otherwise the finally block
                // frees the raw memory.
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    NativeMethods.OperatorDelete(memory, 48);
                }
            }

            m_native = instance;
            
            GC.KeepAlive(source);
            GC.KeepAlive(this);
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="OcaSDPString"/> class.
        /// </summary>
        /// <param name="value">The session description text.</param>
                
        public OcaSDPString(OcaString value)
        {
            // The value is checked before any allocation.
            if (null == value)
            {
                throw new ArgumentNullException("value");
            }
            
            global::OcaSDPString* memory = (global::OcaSDPString*)NativeMethods.OperatorNew(48);
            global::OcaSDPString* instance = null;
            bool constructed = false;
            try
            {
                if (null != memory)
                {
                    // Uses the native pointer owned by value. The KeepAlive below keeps it valid
                    // through the call.
                    instance = NativeMethods.Construct(memory, value.op_Implicit());
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    NativeMethods.OperatorDelete(memory, 48);
                }
            }

            m_native = instance;
            
            GC.KeepAlive(value);
            GC.KeepAlive(this);
        }

        #endregion // Constructors and Destructor

        #region Properties
		            /// <summary>
		            /// Read from the native object on each access rather than cached.
		            /// </summary>
		            public OcaUint16 Length
        {
            get 
            {
               OcaUint16 result = (OcaUint16)NativeMethods.GetLength(m_native);
               GC.KeepAlive(this);
               return result;
			}
        }
    
        /// <summary>
        /// Each read returns a new OcaString wrapper.
        /// </summary>
        public OcaString Value
        {
            get 
            {
               OcaString result = (OcaString)NativeMethods.GetValue(m_native);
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
            // Non-matching or null objects map to null, which yields false.
            OcaSDPString instance = obj as OcaSDPString;
			
            return Equals(instance);
        }

        /// <summary>
        /// Returns true if <em>this</em> and <em>other</em> are equal.
        /// </summary>
        /// <param name="other">The <see cref="OcaSDPString" /> instance to compare to <em>this</em>.</param>
        /// <returns>The results of the comparison.</returns>
        public bool Equals(OcaSDPString other)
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
        public sealed override int GetHashCode()
        {
            // The hash uses only Value, not Length.
            int result = Value.GetHashCode();
            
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
            if (null == info)
            {
                throw new ArgumentNullException("info");
            }
            
            // The writer is disposed only after its buffer has been copied into info.
            using (Oca.Occ.DataTypes.Helpers.SerializationWriter writer = new Oca.Occ.DataTypes.Helpers.SerializationWriter())
			{
			NativeMethods.Serialize(m_native, Oca.Occ.DataTypes.Helpers.SerializationWriter.Destination, writer.Writer);
            // The key "byteStream" must match the name used on deserialization.
            info.AddValue("byteStream", writer.GetBuffer());
			}
            
            GC.KeepAlive(this);
        }

        #endregion // Public Methods

        #region Public Operators
				[global::System.Runtime.CompilerServices.SpecialName]
		internal unsafe global::OcaSDPString* op_Implicit()
		{
			// Returns the owned pointer without copying. It becomes invalid after ReleaseNative.
			return m_native;
		}

		/// <summary>
		/// Casting from the native type global::OcaSDPString* to the wrapper type <see cref="OcaSDPString" />.
		/// </summary>
		/// <param name="value">
		/// The pointer, whose unmanaged native representation is converted to <see cref="OcaSDPString" />.
		/// </param>
		/// <returns>
		/// The type <see cref="OcaSDPString" /> equivalent value <paramref name="value"/> of the native type global::OcaSDPString*.
		/// </returns>
		public static explicit operator OcaSDPString(void* value)
		{
			// Creates a new wrapper from the given native pointer.
			return new OcaSDPString((global::OcaSDPString*)value);
		}
		        /// <summary>
        /// Indicates whether two <see cref="OcaSDPString" /> instances are equal.
        /// </summary>
        /// <param name="lhs">Left hand side of the comparison.</param>
        /// <param name="rhs">Right hand side of the comparison.</param>
        /// <returns>The result of the operator.</returns>
        public static bool operator ==(OcaSDPString lhs, OcaSDPString rhs)
        {
            bool result = false;
            // The casts to object avoid calling this operator recursively. Null equals only null.
            if (null != (object)lhs)
            {
                if (null != (object)rhs)
                {
                    // Compares the native objects' contents.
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
            
            GC.KeepAlive(lhs);
            GC.KeepAlive(rhs);
            return result;
        }
        /// <summary>
        /// Indicates whether two <see cref="OcaSDPString" /> instances are not equal.
        /// </summary>
        /// <param name="lhs">Left hand side of the comparison.</param>
        /// <param name="rhs">Right hand side of the comparison.</param>
        /// <returns>The result of the operator.</returns>
        public static bool operator !=(OcaSDPString lhs, OcaSDPString rhs)
        {
            return !(lhs == rhs);
        } 
        #endregion // Public Operators	
		
				#region Destructor and implementation of IDispose pattern
		/// <summary>
		/// Destruct is called before OperatorDelete, using the same 48 bytes that were allocated.
		/// </summary>
		private void ReleaseNative()
		{			
			global::OcaSDPString* tmp0_ = this.m_native;
			// The null guard makes repeated calls, or calls after a failed allocation, do nothing.
			if (null != tmp0_)
			{
				NativeMethods.Destruct(tmp0_);
				NativeMethods.OperatorDelete(tmp0_, 48);
			}
			
			// The reset stops a second call from freeing the same memory.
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
