/*
 * Wraps a 48-byte native OmneoCertificateKeyPairOptions object that a constructor builds either by
 * copying another instance or from a key size and an OcaString passphrase. lpu, reached through
 * Dispose, frees the block and clears m_native. Equality is decided by Module1.knh on the two
 * native pointers, and hashing mixes Passphrase with KeySize. GetObjectData stores the native
 * serialization under "byteStream". OmneoCertificateAgent.GenerateKeyPair passes the raw pointer
 * from op_Implicit into native code.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security;
namespace Ixdalin.Omneo.DataTypes
{
	using Oca.Occ.DataTypes;
	using Oca.Occ.DataTypes.Helpers;

	[Serializable]
	public sealed partial class OmneoCertificateKeyPairOptions : ISerializable, IEquatable<OmneoCertificateKeyPairOptions>
	{
		/// <summary>
		/// This is the owned native block. It is null before construction completes and after lpu
		/// has run.
		/// </summary>
		[SecurityCritical]
		private unsafe global::OmneoCertificateKeyPairOptions* m_native;

		public unsafe OcaUint32 KeySize
		{
			get
			{
				// The getter casts the value returned by Module1.knj to OcaUint32 and keeps this
				// alive until the read has finished.
				OcaUint32 result = (OcaUint32)Module1.knj(m_native);
				GC.KeepAlive(this);
				return result;
			}
		}

		public unsafe OmneoCertificateKeyPairOptions(OmneoCertificateKeyPairOptions source)
		{
			m_native = (global::OmneoCertificateKeyPairOptions*)0L;
			if (null == (object)source)
			{
				throw new ArgumentNullException("source");
			}
			// This allocates 48 bytes. Module1.jci receives the block and the native pointer of
			// source, and Module1.delete releases the block only if jci throws.
			global::OmneoCertificateKeyPairOptions* ptr = (global::OmneoCertificateKeyPairOptions*)Module1.@new(48uL);
			global::OmneoCertificateKeyPairOptions* native;
			bool flag = false;
			global::OmneoCertificateKeyPairOptions* native2;
			try
			{
				if (ptr != null)
				{
					native = Module1.jci(ptr, source.m_native);
					flag = true;
				}
				else
				{
					native = (global::OmneoCertificateKeyPairOptions*)0L;
					flag = true;
				}
			}
			finally
			{
				if (!flag)
				{
					Module1.delete(ptr, 48uL);
				}
			}
			native2 = native;
			m_native = native2;
			GC.KeepAlive(source);
			GC.KeepAlive(this);
		}

		public unsafe OmneoCertificateKeyPairOptions(OcaUint32 keySize, OcaString passphrase)
		{
			m_native = (global::OmneoCertificateKeyPairOptions*)0L;
			// Only passphrase is checked for null; keySize reaches jci as a plain uint.
			if (null == (object)passphrase)
			{
				throw new ArgumentNullException("passphrase");
			}
			global::OmneoCertificateKeyPairOptions* ptr = (global::OmneoCertificateKeyPairOptions*)Module1.@new(48uL);
			global::OmneoCertificateKeyPairOptions* native;
			// If jci throws, flag stays false and the finally block frees the 48 bytes. A null
			// block from Module1.@new instead leaves m_native null without throwing.
			bool flag = false;
			global::OmneoCertificateKeyPairOptions* native2;
			try
			{
				if (ptr != null)
				{
					native = Module1.jci(ptr, (uint)keySize, (global::OcaString*)passphrase.op_Implicit());
					flag = true;
				}
				else
				{
					native = (global::OmneoCertificateKeyPairOptions*)0L;
					flag = true;
				}
			}
			finally
			{
				if (!flag)
				{
					Module1.delete(ptr, 48uL);
				}
			}
			native2 = native;
			m_native = native2;
			// passphrase stays reachable until jci has finished with its native pointer.
			GC.KeepAlive(passphrase);
			GC.KeepAlive(this);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public sealed override bool Equals(object obj)
		{
			// Objects of other types become null through the as-cast and give false. Non-null
			// instances are compared with ==.
			OmneoCertificateKeyPairOptions omneoCertificateKeyPairOptions = obj as OmneoCertificateKeyPairOptions;
			return Equals(omneoCertificateKeyPairOptions);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool Equals(OmneoCertificateKeyPairOptions other)
		{
			int num;
			if (null == (object)other)
			{
				num = 0;
			}
			else
			{
				num = 1;
			}
			bool obj = (byte)num != 0;
			if (obj)
			{
				obj = this == other;
			}
			return obj;
		}

		public sealed override int GetHashCode()
		{
			OcaUint32 keySize = KeySize;
			// The Passphrase and KeySize hashes are combined with XOR, so the order of the
			// operands makes no difference to the result.
			int num = Passphrase.GetHashCode() ^ keySize.GetHashCode();
			GC.KeepAlive(this);
			return num;
		}

		[SecurityCritical]
		public unsafe void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if (null == info)
			{
				throw new ArgumentNullException("info");
			}
			SerializationWriter serializationWriter = new SerializationWriter();
			try
			{
				// Module1.knl receives the native object and the writer, and the buffer is stored
				// under "byteStream". The finally block disposes the writer even if knl throws.
				Module1.knl(m_native, SerializationWriter.Destination, (IOcaWriter*)serializationWriter.Writer);
				string name = "byteStream";
				info.AddValue(name, serializationWriter.GetBuffer());
			}
			finally
			{
				serializationWriter?.Dispose();
			}
			GC.KeepAlive(this);
		}

		/// <summary>
		/// The raw pointer stays owned by this object. GenerateKeyPair keeps the options alive for
		/// exactly this reason while the native call runs.
		/// </summary>
		[SpecialName]
		internal unsafe global::OmneoCertificateKeyPairOptions* op_Implicit()
		{
			return m_native;
		}

		public static unsafe explicit operator OmneoCertificateKeyPairOptions(void* value)
		{
			// The void* is cast unchecked and passed to the pointer-taking constructor.
			return new OmneoCertificateKeyPairOptions((global::OmneoCertificateKeyPairOptions*)value);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static unsafe bool operator ==(OmneoCertificateKeyPairOptions lhs, OmneoCertificateKeyPairOptions rhs)
		{
			// Two null operands give true and exactly one null gives false. Otherwise Module1.knh
			// compares the two native objects.
			bool flag = false;
			if (null != (object)lhs)
			{
				if (null != (object)rhs)
				{
					flag = Module1.knh(lhs.m_native, rhs.m_native);
				}
			}
			else
			{
				bool num;
				if (null != (object)rhs)
				{
					num = flag;
				}
				else
				{
					num = true;
				}
				flag = num;
			}
			GC.KeepAlive(lhs);
			GC.KeepAlive(rhs);
			return flag;
		}

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public static bool operator !=(OmneoCertificateKeyPairOptions lhs, OmneoCertificateKeyPairOptions rhs)
		{
			// This is the negation of ==, with the same null rules.
			return (byte)(!(lhs == rhs) ? 1 : 0) != 0;
		}

		private unsafe void lpu()
		{
			// Module1.jcj runs on the block, then Module1.delete releases the 48 bytes. Clearing
			// m_native afterwards turns a repeated call into a no-op.
			global::OmneoCertificateKeyPairOptions* ptr = m_native;
			if (ptr != null)
			{
				Module1.jcj(ptr);
				Module1.delete(ptr, 48uL);
			}
			m_native = (global::OmneoCertificateKeyPairOptions*)0L;
		}

		[HandleProcessCorruptedStateExceptions]
		protected void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool A_0)
		{
			// A_0 has no effect here; lpu runs either way.
			lpu();
		}
	}
}
