/*
 * A managed class owns a pointer to a 40-byte native PTP time: a sign, an OcaPTPSeconds seconds
 * part and a nanoseconds part. Constructors allocate with Module1.@new and initialise through fjh
 * or fjc, using the same flag-and-finally cleanup as OcaPTPSeconds. Getters and operators hand
 * m_native to Module1 routines and keep the wrapper alive across each call. ReleaseNative runs
 * fjd, deletes the 40 bytes and leaves m_native null.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security;
using System.Security.Permissions;
using vc.cppcli.attributes.dt;
using Oca.Occ.DataTypes.Helpers;

namespace Oca.Occ.DataTypes.Clocking
{
	[Serializable]
	public sealed partial class OcaTimePTP : ISerializable, IEquatable<OcaTimePTP>
	{
		public unsafe OcaTimePTP(DateTime dateTime)
		{
			this.m_native = null;
			global::OcaTimePTP* ptr2;
			// For a DateTime of Unspecified kind, ToLocalTime treats the value as UTC. The local
			// value is what gets stored, and the UTC value is used only for the year check.
			DateTime localDateTime = dateTime.ToLocalTime();
			DateTime dateTime2 = localDateTime.ToUniversalTime();
			bool flag;
			// The check uses the UTC year. For example, a local time of 1970-01-01 00:30 in a zone
			// east of UTC is still in 1969 in UTC, so it throws before anything is allocated.
			if (dateTime2.Year < 1970)
			{
				throw new ArgumentOutOfRangeException("dateTime", string.Format(CultureInfo.InvariantCulture, "Year should be {0} or later", new object[]
				{
					1970
				}));
			}
			global::OcaTimePTP* ptr = (global::OcaTimePTP*)Module1.@new(40UL);
			flag = false;
			try
			{
				if (ptr != null)
				{
					// Only millisecond precision is kept: Millisecond × 1,000,000 gives
					// nanoseconds, so 12:00:00.250 becomes 250,000,000 ns and any finer ticks are
					// dropped.
					ptr2 = Module1.fjh(ptr, (UInt16)localDateTime.Year, (byte)localDateTime.Month, (byte)localDateTime.Day, (byte)localDateTime.Hour, (byte)localDateTime.Minute, (byte)localDateTime.Second, (UInt32)(localDateTime.Millisecond * 1000000));
					flag = true;
				}
				else
				{
					ptr2 = null;
					flag = true;
				}
			}
			finally
			{
				if (!flag)
				{
					Module1.delete((void*)ptr, 40UL);
				}
			}
			this.m_native = ptr2;
			GC.KeepAlive(this);
		}

		public unsafe OcaTimePTP(OcaTimePTP source)
		{
			this.m_native = null;
			if (source == null)
			{
				throw new ArgumentNullException("source");
			}
			global::OcaTimePTP* ptr = (global::OcaTimePTP*)Module1.@new(40UL);
			bool flag = false;
			global::OcaTimePTP* ptr2;
			try
			{
				if (ptr != null)
				{
					// Uses the fjc overload that copies from another native OcaTimePTP.
					ptr2 = Module1.fjc(ptr, source.m_native);
					flag = true;
				}
				else
				{
					ptr2 = null;
					flag = true;
				}
			}
			finally
			{
				if (!flag)
				{
					Module1.delete((void*)ptr, 40UL);
				}
			}
			this.m_native = ptr2;
			GC.KeepAlive(source);
			GC.KeepAlive(this);
		}

		public unsafe OcaTimePTP(OcaBoolean negative, OcaPTPSeconds seconds, OcaUint32 nanoSeconds)
		{
			this.m_native = null;
			if (seconds == null)
			{
				throw new ArgumentNullException("seconds");
			}
			global::OcaTimePTP* ptr = (global::OcaTimePTP*)Module1.@new(40UL);
			bool flag = false;
			global::OcaTimePTP* ptr2;
			try
			{
				if (ptr != null)
				{
					// The seconds argument is converted to its native pointer through
					// OcaPTPSeconds's void* conversion, so seconds must remain alive until fjc
					// returns.
					ptr2 = Module1.fjc(ptr, (bool)negative, (global::OcaPTPSeconds*)seconds, (UInt32)nanoSeconds);
					flag = true;
				}
				else
				{
					ptr2 = null;
					flag = true;
				}
			}
			finally
			{
				if (!flag)
				{
					Module1.delete((void*)ptr, 40UL);
				}
			}
			this.m_native = ptr2;
			GC.KeepAlive(seconds);
			GC.KeepAlive(this);
		}

		public unsafe OcaBoolean Negative
		{
			get
			{
				bool native = Module1.fje(this.m_native);
				OcaBoolean result = (OcaBoolean)native;
				GC.KeepAlive(this);
				return result;
			}
		}

		public unsafe OcaPTPSeconds Seconds
		{
			get
			{
				// Wraps the pointer that fjf returns in an OcaPTPSeconds through its explicit
				// pointer conversion.
				OcaPTPSeconds result = (OcaPTPSeconds)Module1.fjf(this.m_native);
				GC.KeepAlive(this);
				return result;
			}
		}

		public unsafe OcaUint32 NanoSeconds
		{
			get
			{
				OcaUint32 result = (OcaUint32)Module1.fjg(this.m_native);
				GC.KeepAlive(this);
				return result;
			}
		}

		public DateTime DateTimeUtc
		{
			get
			{
				// Derived from DateTimeLocal and converted with ToUniversalTime.
				DateTime result = this.DateTimeLocal;
				DateTime dateTime = result.ToUniversalTime();
				GC.KeepAlive(this);
				return dateTime;
			}
		}

		public unsafe TimeSpan TimeSpan
		{
			get
			{
				// Adds seconds and nanoseconds as a double, then applies the sign. For example, 90
				// s and 500,000,000 ns give 90.5, and with the negative flag set the result is
				// -90.5 s.
				double num = (double)Module1.fjb(Module1.fjf(this.m_native));
				num = (double)Module1.fjg(this.m_native) / 1.0E+09 + num;
				if ((bool)Module1.fje(this.m_native))
				{
					num = -num;
				}
				TimeSpan result = TimeSpan.FromSeconds(num);
				GC.KeepAlive(this);
				return result;
			}
		}

		public void Add(OcaTimePTP value)
		{
			OcaTimePTP ocaTimePTP = this + value;
		}

		public void Subtract(OcaTimePTP value)
		{
			OcaTimePTP ocaTimePTP = this - value;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public override bool Equals(object obj)
		{
			// Any object that is not an OcaTimePTP becomes null here, so Equals returns false for
			// it.
			OcaTimePTP other = obj as OcaTimePTP;
			return Equals(other);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool Equals(OcaTimePTP other)
		{
			int num;
			if (other == null)
			{
				num = 0;
			}
			else
			{
				num = 1;
			}
			bool flag = (byte)num != 0;
			if (flag)
			{
				flag = (this == other);
			}
			return flag;
		}

		public override int GetHashCode()
		{
			// Combines the hashes of the sign, the seconds and the nanoseconds with XOR.
			OcaBoolean negative = Negative;
			OcaUint32 nanoSeconds = NanoSeconds;
			int num = Seconds.GetHashCode() ^ nanoSeconds.GetHashCode();
			int result = negative.GetHashCode() ^ num;
			GC.KeepAlive(this);
			return result;
		}

		[SecurityCritical]
		public unsafe void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if (info == null)
			{
				throw new ArgumentNullException("info");
			}
			using (SerializationWriter serializationWriter = new SerializationWriter())
			{
				// gir writes the native object into the writer's stream, and the resulting bytes
				// are stored under "byteStream".
				Module1.gir(this.m_native, SerializationWriter.Destination, serializationWriter.Writer);
				info.AddValue("byteStream", serializationWriter.GetBuffer());
			}
			GC.KeepAlive(this);
		}

		public unsafe static implicit operator void*(OcaTimePTP value)
		{
			// Returns the owned pointer. It remains valid only while value is alive and not
			// disposed.
			return value.m_native;
		}

		public unsafe static explicit operator OcaTimePTP(void* value)
		{
			return new OcaTimePTP((global::OcaTimePTP*)value);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe static bool operator ==(OcaTimePTP lhs, OcaTimePTP rhs)
		{
			// Two nulls are equal and a single null is unequal. Two non-null values are compared
			// natively by gip.
			bool result = false;
			if ((object)lhs != null)
			{
				if ((object)rhs != null)
				{
					result = Module1.gip(lhs.m_native, rhs.m_native);
				}
			}
			else
			{
				bool flag;
				if ((object)rhs != null)
				{
					flag = result;
				}
				else
				{
					flag = true;
				}
				result = flag;
			}
			GC.KeepAlive(lhs);
			GC.KeepAlive(rhs);
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator !=(OcaTimePTP lhs, OcaTimePTP rhs)
		{
			return(byte) (!(lhs == rhs) ? 1 : 0) != 0;
		}

		/// <summary>
		/// fjd runs before the 40 bytes are deleted. Setting m_native to null makes a repeated call
		/// do nothing.
		/// </summary>
		private unsafe void ReleaseNative()
		{
			global::OcaTimePTP* native = this.m_native;
			if (native != null)
			{
				Module1.fjd(native);
				Module1.delete((void*)native, 40UL);
			}
			this.m_native = null;
		}

		[HandleProcessCorruptedStateExceptions]
		protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			this.ReleaseNative();
		}

		[SecurityCritical]
		private unsafe global::OcaTimePTP* m_native;
	}
}
