using System;
using System.Linq;
using System.Security;
using System.Runtime.ExceptionServices;
using System.Runtime.Serialization;

namespace Oca.Occ.DataTypes.BlockMatrix
{
    [Serializable]
    public sealed unsafe partial class OcaObjectSearchResult : ISerializable, IEquatable<OcaObjectSearchResult>
    {
        /// <summary>
        /// Raw pointer to a native object of 160 bytes owned by this wrapper.
        /// </summary>
        [SecurityCritical]
        private global::OcaObjectSearchResult* m_native;

        #region Constructors and Destructor

        /// <summary>
        /// Initializes a new instance of the <see cref="OcaObjectSearchResult"/> class.
        /// </summary>
        /// <param name="source">Other instance of the <see cref="OcaObjectSearchResult"/> class to clone.</param>
                
        public OcaObjectSearchResult(OcaObjectSearchResult source)
        {
            // The null check comes before any allocation, so a null source allocates nothing.
            if (null == source)
            {
                throw new ArgumentNullException("source");
            }
            
            // The 160 bytes must match the size used by OperatorDelete both here and in
            // ReleaseNative.
            global::OcaObjectSearchResult* memory = (global::OcaObjectSearchResult*)NativeMethods.OperatorNew(160);
            global::OcaObjectSearchResult* instance = null;
            bool constructed = false;
            try
            {
                if (null != memory)
                {
                    instance = NativeMethods.Construct(memory, source.m_native);
                }
                // This is reached only if Construct returned normally. Otherwise the finally block
                // frees the memory.
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    NativeMethods.OperatorDelete(memory, 160);
                }
            }

            m_native = instance;
            
            GC.KeepAlive(source);
            GC.KeepAlive(this);
        }

        #endregion // Constructors and Destructor

        #region Properties
		            /// <summary>
		            /// Each getter wraps the native value in a new managed object on every read.
		            /// </summary>
		            public Oca.Occ.DataTypes.Framework.OcaONo ONo
        {
            get 
            {
               Oca.Occ.DataTypes.Framework.OcaONo result = (Oca.Occ.DataTypes.Framework.OcaONo)NativeMethods.GetONo(m_native);
               GC.KeepAlive(this);
               return result;
			}
        }
    
        public Oca.Occ.DataTypes.Framework.OcaClassIdentification ClassIdentification
        {
            get 
            {
               Oca.Occ.DataTypes.Framework.OcaClassIdentification result = (Oca.Occ.DataTypes.Framework.OcaClassIdentification)NativeMethods.GetClassIdentification(m_native);
               GC.KeepAlive(this);
               return result;
			}
        }
    
        public OcaString Role
        {
            get 
            {
               OcaString result = (OcaString)NativeMethods.GetRole(m_native);
               GC.KeepAlive(this);
               return result;
			}
        }
    
        public OcaString Label
        {
            get 
            {
               OcaString result = (OcaString)NativeMethods.GetLabel(m_native);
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
            // A null object or an object of a non-matching type becomes null and is treated as not
            // equal.
            OcaObjectSearchResult instance = obj as OcaObjectSearchResult;
			
            return Equals(instance);
        }

        /// <summary>
        /// Returns true if <em>this</em> and <em>other</em> are equal.
        /// </summary>
        /// <param name="other">The <see cref="OcaObjectSearchResult" /> instance to compare to <em>this</em>.</param>
        /// <returns>The results of the comparison.</returns>
        public bool Equals(OcaObjectSearchResult other)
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
            // XOR of five hashes, so distinct values can collide; for example, 1 ^ 2 ^ 3 = 0, the
            // same as if all hashes were 0.
            int result = ONo.GetHashCode() ^ ContainerPath.GetHashCode() ^ ClassIdentification.GetHashCode() ^ Role.GetHashCode() ^ Label.GetHashCode();
            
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
            // The info argument is checked before any native serialization work starts.
            if (null == info)
            {
                throw new ArgumentNullException("info");
            }
            
            using (Oca.Occ.DataTypes.Helpers.SerializationWriter writer = new Oca.Occ.DataTypes.Helpers.SerializationWriter())
			{
			// The native object is written into the writer first, and only then is its buffer
			// read.
			NativeMethods.Serialize(m_native, Oca.Occ.DataTypes.Helpers.SerializationWriter.Destination, writer.Writer);
            // The key "byteStream" must match the name the deserializing side reads.
            info.AddValue("byteStream", writer.GetBuffer());
			}
            
            GC.KeepAlive(this);
        }

        #endregion // Public Methods

        #region Public Operators
				[global::System.Runtime.CompilerServices.SpecialName]
		internal unsafe global::OcaObjectSearchResult* op_Implicit()
		{
			// Returns the owned pointer itself. It is not valid after ReleaseNative runs.
			return m_native;
		}

		/// <summary>
		/// Casting from the native type global::OcaObjectSearchResult* to the wrapper type <see cref="OcaObjectSearchResult" />.
		/// </summary>
		/// <param name="value">
		/// The pointer, whose unmanaged native representation is converted to <see cref="OcaObjectSearchResult" />.
		/// </param>
		/// <returns>
		/// The type <see cref="OcaObjectSearchResult" /> equivalent value <paramref name="value"/> of the native type global::OcaObjectSearchResult*.
		/// </returns>
		public static explicit operator OcaObjectSearchResult(void* value)
		{
			// Each cast creates a new wrapper from the given native pointer.
			return new OcaObjectSearchResult((global::OcaObjectSearchResult*)value);
		}
		        /// <summary>
        /// Indicates whether two <see cref="OcaObjectSearchResult" /> instances are equal.
        /// </summary>
        /// <param name="lhs">Left hand side of the comparison.</param>
        /// <param name="rhs">Right hand side of the comparison.</param>
        /// <returns>The result of the operator.</returns>
        public static bool operator ==(OcaObjectSearchResult lhs, OcaObjectSearchResult rhs)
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
            
            GC.KeepAlive(lhs);
            GC.KeepAlive(rhs);
            return result;
        }
        /// <summary>
        /// Indicates whether two <see cref="OcaObjectSearchResult" /> instances are not equal.
        /// </summary>
        /// <param name="lhs">Left hand side of the comparison.</param>
        /// <param name="rhs">Right hand side of the comparison.</param>
        /// <returns>The result of the operator.</returns>
        public static bool operator !=(OcaObjectSearchResult lhs, OcaObjectSearchResult rhs)
        {
            return !(lhs == rhs);
        } 
        #endregion // Public Operators	
		
				#region Destructor and implementation of IDispose pattern
		/// <summary>
		/// Destruct runs before OperatorDelete, and the size matches the 160 bytes allocated.
		/// </summary>
		private void ReleaseNative()
		{			
			global::OcaObjectSearchResult* tmp0_ = this.m_native;
			// The null guard lets this run on a wrapper whose allocation failed, or a second time,
			// without touching freed memory.
			if (null != tmp0_)
			{
				NativeMethods.Destruct(tmp0_);
				NativeMethods.OperatorDelete(tmp0_, 160);
			}
			
			// Clearing the pointer keeps a later call from destructing or deleting it again.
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
