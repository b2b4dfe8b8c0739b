/*
 * Wraps a native OmneoCertificateCSROptions object holding the subject fields Country through
 * Email and a SubjectAltNames list. The copy constructor allocates a 248-byte native block and
 * fills it from another instance. lpt, reached through Dispose, frees that block and clears
 * m_native. Each property accessor reads or writes through its own Module1 call and then uses
 * GC.KeepAlive, so the wrapper stays reachable until the native call is done. Equality goes to
 * Module1.kmn, GetHashCode mixes every field, GetObjectData stores the native serialization under
 * "byteStream", and op_Implicit hands the raw pointer to other wrappers.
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
	public sealed partial class OmneoCertificateCSROptions : ISerializable, IEquatable<OmneoCertificateCSROptions>
	{
		[SecurityCritical]
		private unsafe global::OmneoCertificateCSROptions* m_native;

		public unsafe OcaString Country
		{
			// The getter casts the result of Module1.GetCsrCountry to OcaString. The other string
			// getters follow this pattern, each with its own GetCsr call.
			get
			{
				OcaString result = (OcaString)Module1.GetCsrCountry(m_native);
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				// The setter passes the value's native pointer to Module1.kmx. Both value and this
				// are kept alive so that neither wrapper becomes collectable before the call
				// returns.
				Module1.kmx(m_native, (global::OcaString*)value.op_Implicit());
				GC.KeepAlive(value);
				GC.KeepAlive(this);
			}
		}

		public unsafe OcaString State
		{
			get
			{
				OcaString result = (OcaString)Module1.GetCsrState(m_native);
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				Module1.kmy(m_native, (global::OcaString*)value.op_Implicit());
				GC.KeepAlive(value);
				GC.KeepAlive(this);
			}
		}

		public unsafe OcaString Locality
		{
			get
			{
				OcaString result = (OcaString)Module1.GetCsrLocality(m_native);
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				Module1.kmz(m_native, (global::OcaString*)value.op_Implicit());
				GC.KeepAlive(value);
				GC.KeepAlive(this);
			}
		}

		public unsafe OcaString Organization
		{
			get
			{
				OcaString result = (OcaString)Module1.GetCsrOrganization(m_native);
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				Module1.kna(m_native, (global::OcaString*)value.op_Implicit());
				GC.KeepAlive(value);
				GC.KeepAlive(this);
			}
		}

		public unsafe OcaString OrganizationalUnit
		{
			get
			{
				OcaString result = (OcaString)Module1.GetCsrOrganizationalUnit(m_native);
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				Module1.knb(m_native, (global::OcaString*)value.op_Implicit());
				GC.KeepAlive(value);
				GC.KeepAlive(this);
			}
		}

		public unsafe OcaString CommonName
		{
			get
			{
				OcaString result = (OcaString)Module1.GetCsrCommonName(m_native);
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				Module1.knc(m_native, (global::OcaString*)value.op_Implicit());
				GC.KeepAlive(value);
				GC.KeepAlive(this);
			}
		}

		public unsafe OcaString Email
		{
			get
			{
				OcaString result = (OcaString)Module1.GetCsrEmail(m_native);
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				Module1.knd(m_native, (global::OcaString*)value.op_Implicit());
				GC.KeepAlive(value);
				GC.KeepAlive(this);
			}
		}

		public unsafe System.Collections.ObjectModel.ReadOnlyCollection<OcaString> SubjectAltNames
		{
			get
			{
				// There is no setter here. Each read calls Module1.kmw and
				// zn.ConvertNativeToManaged again, so keep the result rather than reading the
				// property inside a loop.
				System.Collections.ObjectModel.ReadOnlyCollection<OcaString> result = zn.ConvertNativeToManaged(Module1.kmw(m_native));
				GC.KeepAlive(this);
				return result;
			}
		}

		public unsafe OmneoCertificateCSROptions(OmneoCertificateCSROptions source)
		{
			// m_native is cleared first, so the field is null if the null check below throws.
			m_native = (global::OmneoCertificateCSROptions*)0L;
			if (null == (object)source)
			{
				throw new ArgumentNullException("source");
			}
			// This allocates 248 bytes. Module1.jck then receives the new block and the native
			// pointer of source, and its return value becomes m_native.
			global::OmneoCertificateCSROptions* ptr = (global::OmneoCertificateCSROptions*)Module1.@new(248uL);
			global::OmneoCertificateCSROptions* native;
			// flag turns true only after jck returns. If jck throws, flag is still false and the
			// finally block gives the block back through Module1.delete before the exception
			// propagates.
			bool flag = false;
			global::OmneoCertificateCSROptions* native2;
			try
			{
				if (ptr != null)
				{
					native = Module1.jck(ptr, source.m_native);
					flag = true;
				}
				else
				{
					// When Module1.@new returns null, no jck call is made and m_native stays null.
					native = (global::OmneoCertificateCSROptions*)0L;
					flag = true;
				}
			}
			finally
			{
				if (!flag)
				{
					Module1.delete(ptr, 248uL);
				}
			}
			native2 = native;
			m_native = native2;
			GC.KeepAlive(source);
			GC.KeepAlive(this);
		}

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public sealed override bool Equals(object obj)
		{
			// The as-cast turns an object of any other type into null, so the result is false for
			// it as well as for null.
			global::Ixdalin.Omneo.DataTypes.OmneoCertificateCSROptions omneoCertificateCSROptions = obj as global::Ixdalin.Omneo.DataTypes.OmneoCertificateCSROptions;
			return Equals(omneoCertificateCSROptions);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool Equals(OmneoCertificateCSROptions other)
		{
			int num;
			// A null other gives false. Otherwise the == operator decides, which compares the two
			// native objects with Module1.kmn.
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
			// The hashes of the seven string fields are XORed, then each SubjectAltNames entry is
			// folded in as hash*31+entry, with overflow wrapping. XOR ignores which field holds
			// which value, but the 31 step does not: a start value h with entries hashing 2 then 5
			// gives (h*31+2)*31+5, and the reverse order gives (h*31+5)*31+2, which is 90 apart.
			// An empty list returns the XOR value unchanged.
			OcaString country = Country;
			int hashCode = country.GetHashCode();
			country = State;
			int num = hashCode ^ country.GetHashCode();
			country = Locality;
			int num2 = num ^ country.GetHashCode();
			country = Organization;
			int num3 = num2 ^ country.GetHashCode();
			country = OrganizationalUnit;
			int num4 = num3 ^ country.GetHashCode();
			country = CommonName;
			int num5 = num4 ^ country.GetHashCode();
			country = Email;
			int num6 = num5 ^ country.GetHashCode();
			System.Collections.ObjectModel.ReadOnlyCollection<OcaString> subjectAltNames = SubjectAltNames;
			int num7 = num6;
			foreach (OcaString subjectAltName in subjectAltNames)
			{
				num7 = unchecked(num7 * 31 + subjectAltName.GetHashCode());
			}
			GC.KeepAlive(this);
			return num7;
		}

		[SecurityCritical]
		public unsafe void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if (null == info)
			{
				throw new ArgumentNullException("info");
			}
			// A null info throws before anything is written. Module1.knf then receives the native
			// object and the writer, the writer's buffer is stored under "byteStream", and the
			// finally block disposes the writer even if knf throws.
			SerializationWriter serializationWriter = new SerializationWriter();
			try
			{
				Module1.knf(m_native, SerializationWriter.Destination, (IOcaWriter*)serializationWriter.Writer);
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
		/// This returns the raw pointer without giving up ownership. lpt still frees it, so a
		/// caller must keep this wrapper alive and undisposed while it uses the pointer.
		/// </summary>
		[SpecialName]
		internal unsafe global::OmneoCertificateCSROptions* op_Implicit()
		{
			return m_native;
		}

		/// <summary>
		/// This wraps any native pointer in a new instance through the pointer-taking constructor.
		/// The void* is cast unchecked, so it must point to a native OmneoCertificateCSROptions.
		/// </summary>
		public static unsafe explicit operator OmneoCertificateCSROptions(void* value)
		{
			return new OmneoCertificateCSROptions((global::OmneoCertificateCSROptions*)value);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static unsafe bool operator ==(OmneoCertificateCSROptions lhs, OmneoCertificateCSROptions rhs)
		{
			// Two null operands give true and exactly one null gives false. Two non-null operands
			// are compared by Module1.kmn. For example, a == null with a set returns false without
			// calling kmn.
			bool flag = false;
			if (null != (object)lhs)
			{
				if (null != (object)rhs)
				{
					flag = Module1.kmn(lhs.m_native, rhs.m_native);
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
		public static bool operator !=(OmneoCertificateCSROptions lhs, OmneoCertificateCSROptions rhs)
		{
			// This is the negation of ==, so it follows the same null rules.
			return (byte)(!(lhs == rhs) ? 1 : 0) != 0;
		}

		private unsafe void lpt()
		{
			// Module1.jcl runs on the block before Module1.delete releases its 248 bytes. m_native
			// is then nulled, so a second call finds null and does nothing.
			global::OmneoCertificateCSROptions* ptr = m_native;
			if (ptr != null)
			{
				Module1.jcl(ptr);
				Module1.delete(ptr, 248uL);
			}
			m_native = (global::OmneoCertificateCSROptions*)0L;
		}

		[HandleProcessCorruptedStateExceptions]
		protected void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool A_0)
		{
			// Whatever A_0 is, lpt runs and frees the native block.
			lpt();
		}
	}
}
