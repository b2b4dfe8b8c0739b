/*
 * Wraps a native time-interval sensor parameter block and exposes its minimum and maximum readings
 * as OcaTimeInterval values. Every constructor follows the same steps: allocate 72 bytes, run
 * ConstructTimeIntervalSensorParameters on them, free the bytes if that call throws, and store the
 * result in the base Native pointer. The properties and GetHashCode then go through that pointer
 * on each call, so the native block is the only state. Readings travel as float across the native
 * boundary. GC.KeepAlive follows native calls so the wrapper stays reachable while its pointer is
 * in use.
 */
using System;

namespace Oca.Occ.ConstructionParameters.Workers.Sensors
{
	[Serializable]
	public class OcaTimeIntervalSensorConstructionParameters : Oca.Occ.ConstructionParameters.Workers.Sensors.OcaSensorConstructionParameters
	{
		/// <summary>
		/// Deserialization goes straight to the base constructor; this class restores no values of
		/// its own.
		/// </summary>
		protected OcaTimeIntervalSensorConstructionParameters(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}

		/// <summary>
		/// Used by the explicit void* conversion. The incoming pointer only feeds the native
		/// constructor as its second argument; Native is set to the block allocated here.
		/// </summary>
		private protected unsafe OcaTimeIntervalSensorConstructionParameters(global::OcaTimeIntervalSensorConstructionParameters* native)
		{
			global::OcaTimeIntervalSensorConstructionParameters* native2 = (global::OcaTimeIntervalSensorConstructionParameters*)NativeMethods.Allocate(72ul);
			bool flag = false;
			global::OcaTimeIntervalSensorConstructionParameters* ptr;
			try
			{
				if (native2 != null)
				{
					ptr = NativeMethods.ConstructTimeIntervalSensorParameters(native2, native);
				}
				else
				{
					ptr = null;
				}
				// Marks success; it is skipped only when the native constructor throws, which is
				// the one case where finally frees native2.
				flag = true;
			}
			finally
			{
				if (!flag)
				{
					// The size passed to Free has to match the 72 given to Allocate.
					NativeMethods.Free(native2, 72ul);
				}
			}
			base.Native = (global::OcaRootConstructionParameters*)ptr;
			GC.KeepAlive((object)this);
		}

		/// <summary>
		/// Copy constructor. It rejects a null source before allocating, then feeds the source's
		/// native block to the native constructor alongside the new one.
		/// </summary>
		public unsafe OcaTimeIntervalSensorConstructionParameters(OcaTimeIntervalSensorConstructionParameters source)
		{
			if (null == (object)source)
			{
				throw new ArgumentNullException("source");
			}
			global::OcaTimeIntervalSensorConstructionParameters* native = (global::OcaTimeIntervalSensorConstructionParameters*)NativeMethods.Allocate(72ul);
			bool flag = false;
			global::OcaTimeIntervalSensorConstructionParameters* ptr;
			try
			{
				if (native != null)
				{
					ptr = NativeMethods.ConstructTimeIntervalSensorParameters(native, (global::OcaTimeIntervalSensorConstructionParameters*)source.Native);
				}
				else
				{
					ptr = null;
				}
				flag = true;
			}
			finally
			{
				if (!flag)
				{
					NativeMethods.Free(native, 72ul);
				}
			}
			base.Native = (global::OcaRootConstructionParameters*)ptr;
			// Keeps source alive until after source.Native has been read and passed on.
			GC.KeepAlive((object)source);
			GC.KeepAlive((object)this);
		}

		/// <summary>
		/// Starts from the native constructor's default readings, since only the empty block is
		/// passed in.
		/// </summary>
		public unsafe OcaTimeIntervalSensorConstructionParameters()
		{
			global::OcaTimeIntervalSensorConstructionParameters* native = (global::OcaTimeIntervalSensorConstructionParameters*)NativeMethods.Allocate(72ul);
			bool flag = false;
			global::OcaTimeIntervalSensorConstructionParameters* ptr;
			try
			{
				if (native != null)
				{
					ptr = NativeMethods.ConstructTimeIntervalSensorParameters(native);
				}
				else
				{
					ptr = null;
				}
				flag = true;
			}
			finally
			{
				if (!flag)
				{
					NativeMethods.Free(native, 72ul);
				}
			}
			base.Native = (global::OcaRootConstructionParameters*)ptr;
			GC.KeepAlive((object)this);
		}

		/// <summary>
		/// The getter converts the native float to OcaTimeInterval with an explicit cast; the
		/// setter casts back to float before storing.
		/// </summary>
		public unsafe Oca.Occ.DataTypes.Worker.OcaTimeInterval MinReading
		{
			get
			{
				float reading = NativeMethods.GetTimeIntervalSensorMinReading((global::OcaTimeIntervalSensorConstructionParameters*)base.Native);
				Oca.Occ.DataTypes.Worker.OcaTimeInterval result = (Oca.Occ.DataTypes.Worker.OcaTimeInterval)reading;
				GC.KeepAlive((object)this);
				return result;
			}
			set
			{
				NativeMethods.SetTimeIntervalSensorMinReading((global::OcaTimeIntervalSensorConstructionParameters*)base.Native, (float)value);
				GC.KeepAlive((object)this);
			}
		}

		public unsafe Oca.Occ.DataTypes.Worker.OcaTimeInterval MaxReading
		{
			get
			{
				float reading = NativeMethods.GetTimeIntervalSensorMaxReading((global::OcaTimeIntervalSensorConstructionParameters*)base.Native);
				Oca.Occ.DataTypes.Worker.OcaTimeInterval result = (Oca.Occ.DataTypes.Worker.OcaTimeInterval)reading;
				GC.KeepAlive((object)this);
				return result;
			}
			set
			{
				NativeMethods.SetTimeIntervalSensorMaxReading((global::OcaTimeIntervalSensorConstructionParameters*)base.Native, (float)value);
				GC.KeepAlive((object)this);
			}
		}

		public override int GetHashCode()
		{
			Oca.Occ.DataTypes.Worker.OcaTimeInterval minReading = MinReading;
			Oca.Occ.DataTypes.Worker.OcaTimeInterval maxReading = MaxReading;
			// XOR of min hash, base hash and max hash. Swapping min and max gives the same result,
			// and matching reading hashes cancel: hashes 3, 10 and 3 give 3 ^ (10 ^ 3) = 10.
			int result = minReading.GetHashCode() ^ (base.GetHashCode() ^ maxReading.GetHashCode());
			GC.KeepAlive((object)this);
			return result;
		}

		/// <summary>
		/// Hands out Native typed as the time-interval native struct; valid only while Native came
		/// from one of the pointer-building constructors above.
		/// </summary>
		internal unsafe global::OcaTimeIntervalSensorConstructionParameters* op_Implicit()
		{
			return (global::OcaTimeIntervalSensorConstructionParameters*)base.Native;
		}

		/// <summary>
		/// Routes through the private constructor, so the wrapper gets a fresh 72-byte block
		/// instead of adopting value.
		/// </summary>
		public unsafe static explicit operator OcaTimeIntervalSensorConstructionParameters(void* value)
		{
			return new OcaTimeIntervalSensorConstructionParameters((global::OcaTimeIntervalSensorConstructionParameters*)value);
		}
	}
}
