using System;
using System.Linq;
using System.Runtime.Serialization;

namespace Oca.Occ.DataTypes.Network.Media
{
	/// <summary>
	/// This data type is no longer used since AES70-2018.  It is retained for backwards compatibility.
	/// </summary>
[Serializable]
    [Obsolete("This data type is no longer used since AES70-2018. It is retained for backwards compatibility.")]
    public sealed unsafe partial class OcaNetworkSignalChannelIxlatoID : OcaNetworkSignalChannelID, IEquatable<OcaNetworkSignalChannelIxlatoID>
    {
        #region Constructors and Destructor
/// <summary>
/// Builds a new native object in freshly allocated memory from the native pointer passed in. The
/// wrapper holds that new object rather than the caller's pointer.
/// </summary>
private OcaNetworkSignalChannelIxlatoID(global::OcaNetworkSignalChannelIxlatoID* native)
        {
            // The 32 bytes here must equal the size passed to OperatorDelete. Every constructor of
            // this type uses the same figure.
            global::OcaNetworkSignalChannelIxlatoID* memory = (global::OcaNetworkSignalChannelIxlatoID*)NativeMethods.OperatorNew(32);
            global::OcaNetworkSignalChannelIxlatoID* instance = null;
            bool constructed = false;
            try
            {
                // If the allocation returns null, Construct is skipped, instance stays null, and
                // the wrapper ends up holding a null Native.
                if (null != memory)
                {
                    instance = NativeMethods.Construct(memory, native);
                }
                // This is set only after Construct returns. If Construct throws, the finally block
                // frees the raw memory so it is not leaked.
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    NativeMethods.OperatorDelete(memory, 32);
                }
            }

            // Native is typed as the base native type, so the derived object is stored through a
            // base pointer. Members of this class cast it back.
            Native = (global::OcaNetworkSignalChannelID*)instance;
            // Keeps this wrapper reachable until Native has been assigned.
            GC.KeepAlive(this);
        }
        /// <summary>
			/// This data type is no longer used since AES70-2018.  It is retained for backwards compatibility.        /// </summary>
        internal OcaNetworkSignalChannelIxlatoID(SerializationInfo info, StreamingContext context) : base (info, context)
        {
            // The base constructor restores Native from serialized data. This call re-types that
            // result as the derived native object.
            Native = (global::OcaNetworkSignalChannelID*)NativeMethods.ToOcaNetworkSignalChannelIxlatoID(Native);
            GC.KeepAlive(this);
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="OcaNetworkSignalChannelIxlatoID"/> class.
        /// </summary>
        /// <param name="source">Other instance of the <see cref="OcaNetworkSignalChannelIxlatoID"/> class to clone.</param>
                
        public OcaNetworkSignalChannelIxlatoID(OcaNetworkSignalChannelIxlatoID source)
        {
            // The null check comes before any allocation, so a null source allocates nothing.
            if (null == source)
            {
                throw new ArgumentNullException("source");
            }
            
            global::OcaNetworkSignalChannelIxlatoID* memory = (global::OcaNetworkSignalChannelIxlatoID*)NativeMethods.OperatorNew(32);
            global::OcaNetworkSignalChannelIxlatoID* instance = null;
            bool constructed = false;
            try
            {
                if (null != memory)
                {
                    // The source is read through its own Native pointer, cast to the derived
                    // native type.
                    instance = NativeMethods.Construct(memory, (global::OcaNetworkSignalChannelIxlatoID*)source.Native);
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    NativeMethods.OperatorDelete(memory, 32);
                }
            }

            Native = (global::OcaNetworkSignalChannelID*)instance;
            
            // Keeps source from being collected while its native pointer is still in use by the
            // copy.
            GC.KeepAlive(source);
            GC.KeepAlive(this);
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="OcaNetworkSignalChannelIxlatoID"/> class.
        /// </summary>
        /// <param name="channelID">The channel identifier.</param>
                
        public OcaNetworkSignalChannelIxlatoID(OcaString channelID)
        {
            if (null == channelID)
            {
                throw new ArgumentNullException("channelID");
            }
            
            global::OcaNetworkSignalChannelIxlatoID* memory = (global::OcaNetworkSignalChannelIxlatoID*)NativeMethods.OperatorNew(32);
            global::OcaNetworkSignalChannelIxlatoID* instance = null;
            bool constructed = false;
            try
            {
                if (null != memory)
                {
                    // Passes the native pointer owned by channelID. The KeepAlive below keeps that
                    // pointer valid for the whole call.
                    instance = NativeMethods.Construct(memory, channelID.op_Implicit());
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    NativeMethods.OperatorDelete(memory, 32);
                }
            }

            Native = (global::OcaNetworkSignalChannelID*)instance;
            
            GC.KeepAlive(channelID);
            GC.KeepAlive(this);
        }

        #endregion // Constructors and Destructor

        #region Public Methods
		        /// <summary>
        /// Determines whether the specified <see cref="T:System.Object" /> is equal to the current <see cref="T:System.Object" />.
        /// </summary>
        /// <param name="obj">The <see cref="T:System.Object" /> to compare with the current <see cref="T:System.Object" />.</param>
        /// <returns><strong>true</strong> if the specified <see cref="T:System.Object" /> is equal to the current <see cref="T:System.Object" />; otherwise, <strong>false</strong>.</returns>
        public sealed override bool Equals(object obj)
        {
            // A null object or an object of another type becomes null here, which Equals(other)
            // turns into false.
            OcaNetworkSignalChannelIxlatoID instance = obj as OcaNetworkSignalChannelIxlatoID;
			
            return Equals(instance);
        }

        /// <summary>
        /// Returns true if <em>this</em> and <em>other</em> are equal.
        /// </summary>
        /// <param name="other">The <see cref="OcaNetworkSignalChannelIxlatoID" /> instance to compare to <em>this</em>.</param>
        /// <returns>The results of the comparison.</returns>
        public bool Equals(OcaNetworkSignalChannelIxlatoID other)
        {
            bool result = null != other;
            if (result)
            {
                // Delegates to operator ==, which compares the native objects rather than the
                // wrapper references.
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
            // Equal objects must hash alike, and this hash depends only on ChannelID.
            int result = ChannelID.GetHashCode();
            
            GC.KeepAlive(this);
            return result;
        }

        #endregion // Public Methods

        #region Public Operators
		/// <summary>
		/// Returns the wrapper's own pointer, not a new object. It stays valid only while this
		/// wrapper keeps its native object.
		/// </summary>
		[global::System.Runtime.CompilerServices.SpecialName]
		internal global::OcaNetworkSignalChannelIxlatoID* op_Implicit()
		{
			return (global::OcaNetworkSignalChannelIxlatoID*)Native;
		}

		/// <summary>
		/// Casting from the native type global::OcaNetworkSignalChannelIxlatoID* to the wrapper type <see cref="OcaNetworkSignalChannelIxlatoID" />.
		/// </summary>
		/// <param name="value">
		/// The pointer, whose unmanaged native representation is converted to <see cref="OcaNetworkSignalChannelIxlatoID" />.
		/// </param>
		/// <returns>
		/// The type <see cref="OcaNetworkSignalChannelIxlatoID" /> equivalent value <paramref name="value"/> of the native type global::OcaNetworkSignalChannelIxlatoID*.
		/// </returns>
		public static explicit operator OcaNetworkSignalChannelIxlatoID(void* value)
		{
			// Each cast creates a new wrapper around a native object constructed from value.
			return new OcaNetworkSignalChannelIxlatoID((global::OcaNetworkSignalChannelIxlatoID*)value);
		}
        /// <summary>
        /// Indicates whether two <see cref="OcaNetworkSignalChannelIxlatoID" /> instances are equal.
        /// </summary>
        /// <param name="lhs">Left hand side of the comparison.</param>
        /// <param name="rhs">Right hand side of the comparison.</param>
        /// <returns>The result of the operator.</returns>
        public static bool operator ==(OcaNetworkSignalChannelIxlatoID lhs, OcaNetworkSignalChannelIxlatoID rhs)
        {
            bool result = false;
            // The casts to object stop these null checks from recursing into this operator. Two
            // nulls are equal; exactly one null is not equal.
            if (null != (object)lhs)
            {
                if (null != (object)rhs)
                {
					global::OcaNetworkSignalChannelID* tmp0_ = lhs.Native;
					// The rhs pointer is fetched as the derived type and cast back to the base
					// type for AreEqual.
					global::OcaNetworkSignalChannelIxlatoID* tmp1_ = rhs.op_Implicit();
                    result = NativeMethods.AreEqual(tmp0_, (global::OcaNetworkSignalChannelID*)tmp1_);
                }
            }
            else
            {
                if (null == (object)rhs)
                {
                    result = true;
                }
            }
            
            // Keeps both operands alive until AreEqual has finished with their pointers.
            GC.KeepAlive(lhs);
            GC.KeepAlive(rhs);
            return result;
        }
        /// <summary>
        /// Indicates whether two <see cref="OcaNetworkSignalChannelIxlatoID" /> instances are not equal.
        /// </summary>
        /// <param name="lhs">Left hand side of the comparison.</param>
        /// <param name="rhs">Right hand side of the comparison.</param>
        /// <returns>The result of the operator.</returns>
        public static bool operator !=(OcaNetworkSignalChannelIxlatoID lhs, OcaNetworkSignalChannelIxlatoID rhs)
        {
            // Defined as the exact negation of ==, so the two operators can never disagree.
            return !(lhs == rhs);
        } 
        #endregion // Public Operators	
    }
}
