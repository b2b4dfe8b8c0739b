/*
 * Wraps a native OcaPilotToneDetectorSpec, which holds a threshold, a frequency and a poll
 * interval, in a 32-byte block of unmanaged memory reached through m_native. The constructors
 * allocate the block, construct in place and free the block again if construction throws. The
 * getters, equality and serialization each hand m_native to a NativeMethods call and then call
 * GC.KeepAlive, so the wrapper outlives that call. Dispose calls cleanup, which destructs the
 * object, frees the block and sets the pointer to null.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security;
using Oca.Occ.DataTypes.Framework;
using Oca.Occ.DataTypes.Helpers;

namespace Oca.Occ.DataTypes.Worker {
	[Serializable]
	public sealed partial class OcaPilotToneDetectorSpec : ISerializable, IEquatable<OcaPilotToneDetectorSpec> {
		/// <summary>
		/// Owned pointer. Its 32-byte size must agree between New, Delete in the constructors and
		/// Delete in cleanup.
		/// </summary>
		[SecurityCritical]
		private unsafe global::OcaPilotToneDetectorSpec* m_native;

		unsafe public OcaPilotToneDetectorSpec(OcaPilotToneDetectorSpec source) {
			m_native = null;
			if (source == null)
				throw new ArgumentNullException("source");
			var memory = (global::OcaPilotToneDetectorSpec*)NativeMethods.New(32ul);
			var constructed = false;
			try {
				m_native = (null != memory) ? NativeMethods.OcaPilotToneDetectorSpec_Construct(memory, source.m_native) : null;
				constructed = true;
			} finally {
				if (!constructed)
					NativeMethods.Delete(memory, 32ul);
			}
			GC.KeepAlive(source);
			GC.KeepAlive(this);
		}

		unsafe public OcaPilotToneDetectorSpec(OcaDBr threshold, OcaFrequency frequency, OcaPeriod pollInterval) {
			m_native = null;
			// Only threshold is null-checked; frequency and pollInterval are converted to float
			// and uint before the call.
			if (null == (object)threshold)
				throw new ArgumentNullException("threshold");
			var memory = (global::OcaPilotToneDetectorSpec*)NativeMethods.New(32ul);
			var constructed = false;
			try {
				m_native = (null != memory) ? NativeMethods.OcaPilotToneDetectorSpec_Construct(memory, threshold.op_Implicit(), (float)frequency, (uint)pollInterval) : null;
				constructed = true;
			} finally {
				if (!constructed)
					NativeMethods.Delete(memory, 32ul);
			}
			// threshold stays reachable until the native constructor has read through its pointer.
			GC.KeepAlive(threshold);
			GC.KeepAlive(this);
		}

		unsafe public OcaDBr Threshold {
			get  {
				var ret = (OcaDBr)NativeMethods.OcaPilotToneDetectorSpec_GetThreshold(m_native);
				GC.KeepAlive(this);
				return ret;
			}
		}

		unsafe public OcaFrequency Frequency {
			get  {
				var ret = (OcaFrequency)NativeMethods.OcaPilotToneDetectorSpec_GetFrequency(m_native);
				GC.KeepAlive(this);
				return ret;
			}
		}

		unsafe public OcaPeriod PollInterval {
			get  {
				var ret = (OcaPeriod)NativeMethods.OcaPilotToneDetectorSpec_GetPollInterval(m_native);
				GC.KeepAlive(this);
				return ret;
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		override sealed public bool Equals(Object obj) {
			var that = obj as OcaPilotToneDetectorSpec;
			return Equals(that);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool Equals(OcaPilotToneDetectorSpec other) {
			var x = (null != (object)other);
			if(x)
				x = (this == other);
			return x;
		}

		override sealed public int GetHashCode() {
			// XOR is order-independent, so listing the fields in a different order from the
			// constructor does not change the result.
			var ret = Threshold.GetHashCode() ^ PollInterval.GetHashCode() ^ Frequency.GetHashCode();
			GC.KeepAlive(this);
			return ret;
		}

		[SecurityCritical]
		public unsafe void GetObjectData(SerializationInfo info,StreamingContext context) {
			if (null == info)
				throw new ArgumentNullException("info");
			using (var writer = new SerializationWriter()) {
				// Native code writes the object into the writer's buffer, which is stored as a
				// single byte array under byteStream.
				NativeMethods.OcaPilotToneDetectorSpec_Serialize(m_native, SerializationWriter.Destination, writer.Writer);
				info.AddValue("byteStream", writer.GetBuffer());
			}
			GC.KeepAlive(this);
		}

		[SpecialName]
		unsafe internal global::OcaPilotToneDetectorSpec* op_Implicit() {
			return m_native;
		}

		unsafe public static explicit operator OcaPilotToneDetectorSpec(void* value) {
			return new OcaPilotToneDetectorSpec((global::OcaPilotToneDetectorSpec*)value);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static bool operator ==(OcaPilotToneDetectorSpec lhs, OcaPilotToneDetectorSpec rhs) {
			// Null equals only null; a non-null pair is decided by the native equality test.
			bool ret = false;
			if (null != (object)lhs) {
				if (null != (object)rhs)
					ret = NativeMethods.OcaPilotToneDetectorSpec_Equals(lhs.m_native, rhs.m_native);
			} else
				ret = (null == (object)rhs);
			GC.KeepAlive(lhs);
			GC.KeepAlive(rhs);
			return ret;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator !=(OcaPilotToneDetectorSpec lhs, OcaPilotToneDetectorSpec rhs) {
			return !(lhs == rhs);
		}

		/// <summary>
		/// Destructs the object before freeing it, using the same 32-byte size as the allocation,
		/// then clears m_native so a second cleanup does nothing.
		/// </summary>
		unsafe private void cleanup() {
			var that = m_native;
			if(null != that) {
				NativeMethods.OcaPilotToneDetectorSpec_Destruct(that);
				NativeMethods.Delete(that, 32ul);
			}
			m_native = null;
		}

		[HandleProcessCorruptedStateExceptions]
		protected void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing) {
			cleanup();
		}
	}
}
