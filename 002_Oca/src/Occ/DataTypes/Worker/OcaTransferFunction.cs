/*
 * Wraps a native transfer function, three parallel lists of frequencies, amplitudes and phases, in
 * a managed class that owns a 56-byte native object through m_native. The copy constructor
 * allocates and fills that block. The list properties read it through routines in Module1 and
 * return read-only collections, and equality, hashing and serialization work from the same
 * pointer. A static check requires the three input lists to have equal counts. The finalizer frees
 * the native object through Dispose and ReleaseNative, and GC.KeepAlive after each native call
 * keeps the wrapper alive until the call returns.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Runtime;
using System.Runtime.ExceptionServices;
using System.Runtime.Serialization;
using System.Security;
using Oca.Occ.DataTypes.Helpers;

namespace Oca.Occ.DataTypes.Worker
{
	[Serializable]
	public sealed unsafe partial class OcaTransferFunction : ISerializable, IEquatable<OcaTransferFunction>
	{
		#region Constructors
		

		public OcaTransferFunction(OcaTransferFunction source)
		{
			// Null before the source check, so a throw here leaves ReleaseNative with nothing to
			// free.
			m_native = unchecked((global::OcaTransferFunction*)0);
			if (null == source)
			{
			    throw new ArgumentNullException("source");
			}
			
			global::OcaTransferFunction* native;
			unsafe
			{
				global::OcaTransferFunction* __ref_ptr_native = unchecked((global::OcaTransferFunction*)global::Module1.@new((ulong)56));
				// Covers the window in which git may throw; the finally block then frees the
				// 56-byte block so no memory leaks.
				bool __failed = true;
				try
				{
					if (__ref_ptr_native != unchecked((global::OcaTransferFunction*)0))
					{
						native = global::Module1.git(__ref_ptr_native, source.m_native);
						__failed = false;
					}
					else
					{
						native = unchecked((global::OcaTransferFunction*)0);
						__failed = false;
					}
				}
				finally
				{
					if (__failed)
					{
						global::Module1.delete(__ref_ptr_native, ((ulong)56));
					}
				}
			}
			m_native = native;
			// Keeps source alive until git has finished copying from its native object.
			GC.KeepAlive(source);
			GC.KeepAlive(this);
		}
		#endregion
		

		~OcaTransferFunction()
		{
			Dispose(false);
		}
		
		/// <summary>
		/// Owns the 56-byte native object; the size used by new and delete must stay the same in
		/// every place.
		/// </summary>
		[SecurityCritical]
		private unsafe global::OcaTransferFunction* m_native;
		

		/// <summary>
		/// Amplitude and phase must each have as many entries as frequency. With 3 frequencies and
		/// 2 amplitudes, it throws ArgumentOutOfRangeException naming amplitude, with a message
		/// that gives 3. Amplitude is checked first, so when both lists are off, only amplitude is
		/// reported. Null lists are not checked and fail when Count is read.
		/// </summary>
		private static void CheckConstructorArguments(IList<OcaFrequency> frequency, IList<OcaFloat32> amplitude, IList<OcaFloat32> phase)
		{
			if (frequency.Count != amplitude.Count)
			{
				throw new ArgumentOutOfRangeException("amplitude", String.Format(CultureInfo.InvariantCulture, "Length should be the same as the length of frequency ({0}).", frequency.Count));
			}
			
			if (frequency.Count != phase.Count)
			{
				throw new ArgumentOutOfRangeException("phase", String.Format(CultureInfo.InvariantCulture, "Length should be the same as the length of frequency ({0}).", frequency.Count));
			}
		}
		

		#region Properties
		

		public ReadOnlyCollection<OcaFrequency> Frequency
		{
			get
			{
				ReadOnlyCollection<OcaFrequency> __mptr_return_value;
				unsafe
				{
					// Each read calls the native getter and the conversion again, so repeated
					// reads redo the native work every time.
					__mptr_return_value = sd.ConvertNativeToManaged(global::Module1.giv(m_native));
				}
				GC.KeepAlive(this);
				return __mptr_return_value;
			}
		}
		

		public ReadOnlyCollection<OcaFloat32> Amplitude
		{
			get
			{
				ReadOnlyCollection<OcaFloat32> __mptr_return_value;
				unsafe
				{
					__mptr_return_value = se.ConvertNativeToManaged(global::Module1.giw(m_native));
				}
				GC.KeepAlive(this);
				return __mptr_return_value;
			}
		}
		

		public ReadOnlyCollection<OcaFloat32> Phase
		{
			get
			{
				ReadOnlyCollection<OcaFloat32> __mptr_return_value;
				unsafe
				{
					__mptr_return_value = se.ConvertNativeToManaged(global::Module1.gix(m_native));
				}
				GC.KeepAlive(this);
				return __mptr_return_value;
			}
		}
		#endregion
		

		#region Overrides
		

		public sealed override bool Equals(object obj)
		{
			// A non-matching type becomes null through the as cast and compares unequal rather
			// than throwing.
			OcaTransferFunction other = obj as OcaTransferFunction;
			return Equals(other);
		}
		

		public bool Equals(OcaTransferFunction other)
		{
			bool __b = (byte)(null == other ? 0 : 1)!=0;
			if (__b)
			{
			    __b = this == other;
			}
			return __b;
		}
		

		/// <summary>
		/// Combines the element counts of the three lists, so equal instances hash alike.
		/// </summary>
		public sealed override int GetHashCode()
		{
			// When the counts match at n, the result is n, since n XOR n XOR n equals n; three
			// lists of 4 entries hash to 4.
			int __hash_code = (((Frequency.Count ^ Amplitude.Count)) ^ Phase.Count);
			GC.KeepAlive(this);
			return __hash_code;
		}
		

		[SecurityCritical]
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if (null == info)
			{
			    throw new ArgumentNullException("info");
			}
			
			using (SerializationWriter writer = new SerializationWriter())
			{
				unsafe
				{
					// The native routine writes the whole function into the writer, and its bytes
					// are stored under the key byteStream.
					global::Module1.gja(m_native, SerializationWriter.Destination, writer.Writer);
				}
				info.AddValue("byteStream", writer.GetBuffer());
			}
			GC.KeepAlive(this);
		}
		#endregion
		

		#region Conversions
		

		internal global::OcaTransferFunction* op_Implicit()
		{
			// Returns the owned pointer without copying; the caller must keep this wrapper alive
			// while using it.
			return m_native;
		}
		

		public static explicit operator OcaTransferFunction(void* value)
		{
			return new OcaTransferFunction((global::OcaTransferFunction*)value);
		}
		

		public static bool operator ==(OcaTransferFunction lhs, OcaTransferFunction rhs)
		{
			bool cpp_cli_expr_6;
			unsafe
			{
				// Two nulls are equal, one null is unequal, and giy decides only when both
				// instances exist.
				cpp_cli_expr_6 = null != (object)lhs ? (null != (object)rhs ? global::Module1.giy(lhs.m_native, rhs.m_native) : false) : null == (object)rhs;
			}
			GC.KeepAlive(lhs);
			GC.KeepAlive(rhs);
			return cpp_cli_expr_6;
		}
		

		public static bool operator !=(OcaTransferFunction lhs, OcaTransferFunction rhs)
		{
			return 0 == (byte)(lhs == rhs ? 1 : 0);
		}
		#endregion
		

		private void ReleaseNative()
		{
			unsafe
			{
				global::OcaTransferFunction* __native_dtor_raw_ptr = m_native;
				if (__native_dtor_raw_ptr != unchecked((global::OcaTransferFunction*)0))
				{
					// Native cleanup first, then delete with the same 56-byte size used at
					// allocation.
					global::Module1.giu(__native_dtor_raw_ptr);
					global::Module1.delete(__native_dtor_raw_ptr, ((ulong)56));
				}
			}
			// Cleared so that a second release cannot free the block again.
			m_native = unchecked((global::OcaTransferFunction*)0u);
		}
		
		[HandleProcessCorruptedStateExceptions]
		protected void Dispose(bool disposing)
		{
			// Ignores disposing, so every path releases the native object the same way.
			ReleaseNative();
		}
	}
}
