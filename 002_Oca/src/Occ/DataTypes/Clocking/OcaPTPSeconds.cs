/*
 * A managed class owns a pointer to a 16-byte native seconds object. Each constructor allocates
 * with Module1.@new and initialises the block with Module1.fiz. A flag-guarded finally frees the
 * raw block if initialisation throws. Properties, comparisons and conversions hand m_native to
 * Module1 routines and then call GC.KeepAlive, so the wrapper stays reachable until the native
 * call returns. Arithmetic builds a fresh instance, and TakeNative swaps that instance's pointer
 * into this one and frees the old block. ReleaseNative runs fja and then delete, and leaves
 * m_native null.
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
	public sealed partial class OcaPTPSeconds : ISerializable, IFormattable, IComparable<OcaPTPSeconds>, IEquatable<OcaPTPSeconds>
	{
		public unsafe OcaPTPSeconds(OcaPTPSeconds source)
		{
			this.m_native = null;
			// A null source is rejected before anything is allocated, so no cleanup is needed on
			// this path.
			if (source == null)
			{
				throw new ArgumentNullException("source");
			}
			global::OcaPTPSeconds* ptr = (global::OcaPTPSeconds*)Module1.@new(16UL);
			// flag becomes true only after fiz returns. If fiz throws, the finally block deletes
			// the 16-byte block so it does not leak, and on success ownership passes to m_native.
			bool flag = false;
			global::OcaPTPSeconds* ptr2;
			try
			{
				if (ptr != null)
				{
					ptr2 = Module1.fiz(ptr, source.m_native);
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
					Module1.delete((void*)ptr, 16UL);
				}
			}
			this.m_native = ptr2;
			// Keeps source reachable until fiz has finished reading its native object.
			GC.KeepAlive(source);
			GC.KeepAlive(this);
		}

		public unsafe OcaPTPSeconds(OcaUint64 seconds)
		{
			this.m_native = null;
			// The range check runs before allocation, so a value that is too large throws with
			// nothing to free.
			OcaPTPSeconds.CheckConstructorArguments(seconds);
			global::OcaPTPSeconds* ptr = (global::OcaPTPSeconds*)Module1.@new(16UL);
			bool flag = false;
			global::OcaPTPSeconds* ptr2;
			try
			{
				if (ptr != null)
				{
					ptr2 = Module1.fiz(ptr, (UInt64)seconds);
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
					Module1.delete((void*)ptr, 16UL);
				}
			}
			this.m_native = ptr2;
			GC.KeepAlive(this);
		}

		public unsafe OcaUint64 Seconds
		{
			get
			{
				// Reads the value from the native object through gbn.
				OcaUint64 result = (OcaUint64)Module1.gbn(this.m_native);
				GC.KeepAlive(this);
				return result;
			}
		}

		public void Increment()
		{
			OcaPTPSeconds value = this;
			value++;
		}

		public void Decrement()
		{
			OcaPTPSeconds value = this;
			value--;
		}

		public void Add(OcaUint64 value)
		{
			// The + operator returns a new instance. TakeNative then moves that instance's native
			// object into this one, so this instance changes in place and the temporary ends up
			// holding this instance's old block, which it frees.
			OcaPTPSeconds ocaPTPSeconds = this + value;
			this.TakeNative(ocaPTPSeconds);
		}

		public void Add(OcaPTPSeconds value)
		{
			OcaPTPSeconds ocaPTPSeconds = this + value;
			this.TakeNative(ocaPTPSeconds);
		}

		public void Subtract(OcaUint64 value)
		{
			OcaPTPSeconds ocaPTPSeconds = this - value;
			this.TakeNative(ocaPTPSeconds);
		}

		public void Subtract(OcaPTPSeconds value)
		{
			OcaPTPSeconds ocaPTPSeconds = this - value;
			this.TakeNative(ocaPTPSeconds);
		}

		/// <summary>
		/// Takes over the native value of other and releases this instance's previous native value.
		/// </summary>
		private unsafe void TakeNative(OcaPTPSeconds other)
		{
			// The pointers are swapped instead of copied, so other's ReleaseNative frees this
			// instance's old block. Afterwards other holds null, and disposing it again does
			// nothing.
			global::OcaPTPSeconds* native = this.m_native;
			this.m_native = other.m_native;
			other.m_native = native;
			other.ReleaseNative();
			GC.KeepAlive(other);
			GC.KeepAlive(this);
		}

		public string ToString(IFormatProvider formatProvider)
		{
			// Formats the plain OcaUint64 from Seconds, so format strings behave as they do for
			// that number type.
			OcaUint64 seconds = Seconds;
			string result = seconds.ToString(formatProvider);
			GC.KeepAlive(this);
			return result;
		}

		public string ToString(string format, IFormatProvider formatProvider)
		{
			OcaUint64 seconds = Seconds;
			string result = seconds.ToString(format, formatProvider);
			GC.KeepAlive(this);
			return result;
		}

		/// <summary>
		/// A null other gives 1, so non-null values sort after null. Otherwise the result is -1
		/// when this &lt; other, 1 when this &gt; other and 0 otherwise. For example, 5 against 7
		/// gives -1, and 7 against 7 gives 0.
		/// </summary>
		public int CompareTo(OcaPTPSeconds other)
		{
			int result = 1;
			if (other != null)
			{
				result = 0;
				if (this < other)
				{
					result = -1;
				}
				else
				{
					int num;
					if (!(this > other))
					{
						num = result;
					}
					else
					{
						num = 1;
					}
					result = num;
				}
			}
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public override bool Equals(object obj)
		{
			// Any object that is not an OcaPTPSeconds becomes null here, so Equals returns false
			// for it.
			OcaPTPSeconds other = obj as OcaPTPSeconds;
			return Equals(other);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool Equals(OcaPTPSeconds other)
		{
			// A null other gives false. Otherwise the result comes from operator ==, which
			// compares through gbq.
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
			// The hash is taken from the Seconds value.
			OcaUint64 seconds = Seconds;
			int result = seconds.GetHashCode();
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
				// gbw writes the native object into the writer's stream, and the resulting bytes
				// are stored under the single key "byteStream".
				Module1.gbw(this.m_native, SerializationWriter.Destination, serializationWriter.Writer);
				info.AddValue("byteStream", serializationWriter.GetBuffer());
			}
			GC.KeepAlive(this);
		}

		public static OcaPTPSeconds Parse(string s, IFormatProvider formatProvider)
		{
			// Goes through the OcaUint64 constructor, so parsed text is held to the same 48-bit
			// limit as direct construction.
			return new OcaPTPSeconds(OcaUint64.Parse(s, formatProvider));
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static bool TryParse(string s, IFormatProvider formatProvider, out OcaPTPSeconds result)
		{
			// Only ArgumentNullException and FormatException are turned into false. The
			// ArgumentOutOfRangeException from the range check is not caught and reaches the
			// caller, and result stays null whenever false is returned.
			bool result2 = false;
			result = null;
			try
			{
				result = OcaPTPSeconds.Parse(s, formatProvider);
				result2 = true;
			}
			catch (ArgumentNullException)
			{
			}
			catch (FormatException)
			{
			}
			return result2;
		}

		public unsafe static implicit operator void*(OcaPTPSeconds value)
		{
			// Returns the owned pointer itself. The instance keeps ownership, so the pointer is
			// valid only while value is alive and not disposed.
			return value.m_native;
		}

		public unsafe static implicit operator OcaUint64(OcaPTPSeconds value)
		{
			// Reads the number through fjb, which the TimeSpan property of OcaTimePTP also uses on
			// a native seconds object.
			OcaUint64 result = (OcaUint64)Module1.fjb(value.m_native);
			GC.KeepAlive(value);
			return result;
		}

		public unsafe static explicit operator OcaPTPSeconds(void* value)
		{
			return new OcaPTPSeconds((global::OcaPTPSeconds*)value);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe static bool operator ==(OcaPTPSeconds lhs, OcaPTPSeconds rhs)
		{
			// The casts to object test for null without calling this operator again. If both sides
			// are null the result is true, if one side is null it is false, and otherwise gbq
			// compares the native objects.
			bool result = false;
			if ((object)lhs != null)
			{
				if ((object)rhs != null)
				{
					result = Module1.gbq(lhs.m_native, rhs.m_native);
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
		public static bool operator !=(OcaPTPSeconds lhs, OcaPTPSeconds rhs)
		{
			// Defined as the exact negation of ==, so both operators agree on null handling.
			return(byte) (!(lhs == rhs) ? 1 : 0) != 0;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe static bool operator <(OcaPTPSeconds lhs, OcaUint64 rhs)
		{
			if (lhs == null)
			{
				throw new ArgumentNullException("lhs");
			}
			bool result = Module1.gbr(lhs.m_native, (UInt64)rhs);
			GC.KeepAlive(lhs);
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe static bool operator <(OcaPTPSeconds lhs, OcaPTPSeconds rhs)
		{
			if (lhs == null)
			{
				throw new ArgumentNullException("lhs");
			}
			if (rhs == null)
			{
				throw new ArgumentNullException("rhs");
			}
			bool result = Module1.gbr(lhs.m_native, rhs.m_native);
			GC.KeepAlive(lhs);
			GC.KeepAlive(rhs);
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe static bool operator <=(OcaPTPSeconds lhs, OcaUint64 rhs)
		{
			if (lhs == null)
			{
				throw new ArgumentNullException("lhs");
			}
			bool result = Module1.gbs(lhs.m_native, (UInt64)rhs);
			GC.KeepAlive(lhs);
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe static bool operator <=(OcaPTPSeconds lhs, OcaPTPSeconds rhs)
		{
			if (lhs == null)
			{
				throw new ArgumentNullException("lhs");
			}
			if (rhs == null)
			{
				throw new ArgumentNullException("rhs");
			}
			bool result = Module1.gbs(lhs.m_native, rhs.m_native);
			GC.KeepAlive(lhs);
			GC.KeepAlive(rhs);
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe static bool operator >(OcaPTPSeconds lhs, OcaUint64 rhs)
		{
			if (lhs == null)
			{
				throw new ArgumentNullException("lhs");
			}
			bool result = Module1.gbt(lhs.m_native, (UInt64)rhs);
			GC.KeepAlive(lhs);
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe static bool operator >(OcaPTPSeconds lhs, OcaPTPSeconds rhs)
		{
			if (lhs == null)
			{
				throw new ArgumentNullException("lhs");
			}
			if (rhs == null)
			{
				throw new ArgumentNullException("rhs");
			}
			bool result = Module1.gbt(lhs.m_native, rhs.m_native);
			GC.KeepAlive(lhs);
			GC.KeepAlive(rhs);
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe static bool operator >=(OcaPTPSeconds lhs, OcaUint64 rhs)
		{
			if (lhs == null)
			{
				throw new ArgumentNullException("lhs");
			}
			bool result = Module1.gbu(lhs.m_native, (UInt64)rhs);
			GC.KeepAlive(lhs);
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe static bool operator >=(OcaPTPSeconds lhs, OcaPTPSeconds rhs)
		{
			if (lhs == null)
			{
				throw new ArgumentNullException("lhs");
			}
			if (rhs == null)
			{
				throw new ArgumentNullException("rhs");
			}
			bool result = Module1.gbu(lhs.m_native, rhs.m_native);
			GC.KeepAlive(lhs);
			GC.KeepAlive(rhs);
			return result;
		}

		public unsafe static OcaPTPSeconds operator ++(OcaPTPSeconds value)
		{
			if (value == null)
			{
				throw new ArgumentNullException("value");
			}
			return new OcaPTPSeconds(Module1.gbo(value.m_native));
		}

		public unsafe static OcaPTPSeconds operator --(OcaPTPSeconds value)
		{
			if (value == null)
			{
				throw new ArgumentNullException("value");
			}
			return new OcaPTPSeconds(Module1.gbp(value.m_native));
		}

		/// <summary>
		/// Runs fja on the native object before its 16 bytes are deleted. m_native is then set to
		/// null, so a second call finds null and does nothing.
		/// </summary>
		private unsafe void ReleaseNative()
		{
			global::OcaPTPSeconds* native = this.m_native;
			if (native != null)
			{
				Module1.fja(native);
				Module1.delete((void*)native, 16UL);
			}
			this.m_native = null;
		}

		private static void CheckConstructorArguments(OcaUint64 seconds)
		{
			// 281474976710655 is 2^48 - 1, the largest unsigned 48-bit value. For example, passing
			// 2^48 throws with the message "The maximum value is 281474976710655", formatted with
			// the invariant culture.
			OcaUint64 maximum = (OcaUint64)281474976710655UL;
			if (seconds > maximum)
			{
				throw new ArgumentOutOfRangeException("seconds", string.Format(CultureInfo.InvariantCulture, "The maximum value is {0}", new object[]
				{
					maximum
				}));
			}
		}

		[HandleProcessCorruptedStateExceptions]
		protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			this.ReleaseNative();
		}

		[SecurityCritical]
		private unsafe global::OcaPTPSeconds* m_native;
	}
}

namespace vc.cppcli.attributes.dt
{
	[AttributeUsage(AttributeTargets.Assembly, AllowMultiple=true)]
	internal class CppInlineNamespaceAttribute : Attribute
	{
		public CppInlineNamespaceAttribute(string name)
			: base()
		{
		}
	}
}
