/*
 * Wraps a native 64-bit unsigned sensor parameter block whose min and max readings live in native
 * memory. The class derives from OcaBasicSensorConstructionParameters. Unlike the 72-byte sensor
 * blocks, it allocates and frees 80 bytes. Each pointer-building constructor calls
 * ConstructUint64SensorParameters on the new block, frees it if that throws, and stores the result
 * as the base Native pointer. The properties pass readings across as ulong and wrap them as
 * OcaUint64.
 */
using System;

namespace Oca.Occ.ConstructionParameters.Workers.Sensors
{
	[Serializable]
	public class OcaUint64SensorConstructionParameters : Oca.Occ.ConstructionParameters.Workers.Sensors.OcaBasicSensorConstructionParameters
	{
		/// <summary>
		/// Hands deserialization entirely to the base constructor.
		/// </summary>
		protected OcaUint64SensorConstructionParameters(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}

		/// <summary>
		/// Backs the explicit void* operator; Native is set to the 80-byte block allocated here,
		/// while the argument is only passed to the native constructor.
		/// </summary>
		private protected unsafe OcaUint64SensorConstructionParameters(global::OcaUint64SensorConstructionParameters* native)
		{
			global::OcaUint64SensorConstructionParameters* native2 = (global::OcaUint64SensorConstructionParameters*)NativeMethods.Allocate(80ul);
			bool flag = false;
			global::OcaUint64SensorConstructionParameters* ptr;
			try
			{
				if (native2 != null)
				{
					ptr = NativeMethods.ConstructUint64SensorParameters(native2, native);
				}
				else
				{
					ptr = null;
				}
				// Reached only without an exception, so a throwing native constructor leads
				// finally to release native2.
				flag = true;
			}
			finally
			{
				if (!flag)
				{
					// Must stay 80 to match Allocate; the size differs from the other sensor
					// wrappers.
					NativeMethods.Free(native2, 80ul);
				}
			}
			base.Native = (global::OcaRootConstructionParameters*)ptr;
			GC.KeepAlive((object)this);
		}

		/// <summary>
		/// Throws on a null source before allocating, then builds the new 80-byte block from the
		/// source's native block.
		/// </summary>
		public unsafe OcaUint64SensorConstructionParameters(OcaUint64SensorConstructionParameters source)
		{
			if (null == (object)source)
			{
				throw new ArgumentNullException("source");
			}
			global::OcaUint64SensorConstructionParameters* native = (global::OcaUint64SensorConstructionParameters*)NativeMethods.Allocate(80ul);
			bool flag = false;
			global::OcaUint64SensorConstructionParameters* ptr;
			try
			{
				if (native != null)
				{
					ptr = NativeMethods.ConstructUint64SensorParameters(native, (global::OcaUint64SensorConstructionParameters*)source.Native);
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
					NativeMethods.Free(native, 80ul);
				}
			}
			base.Native = (global::OcaRootConstructionParameters*)ptr;
			// Keeps source alive until its Native has been passed to the native constructor.
			GC.KeepAlive((object)source);
			GC.KeepAlive((object)this);
		}

		/// <summary>
		/// Only the new block is passed, so starting readings come from the native constructor.
		/// </summary>
		public unsafe OcaUint64SensorConstructionParameters()
		{
			global::OcaUint64SensorConstructionParameters* native = (global::OcaUint64SensorConstructionParameters*)NativeMethods.Allocate(80ul);
			bool flag = false;
			global::OcaUint64SensorConstructionParameters* ptr;
			try
			{
				if (native != null)
				{
					ptr = NativeMethods.ConstructUint64SensorParameters(native);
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
					NativeMethods.Free(native, 80ul);
				}
			}
			base.Native = (global::OcaRootConstructionParameters*)ptr;
			GC.KeepAlive((object)this);
		}

		public unsafe Oca.Occ.DataTypes.OcaUint64 MinReading
		{
			get
			{
				// The ulong read from native code is cast directly to OcaUint64.
				Oca.Occ.DataTypes.OcaUint64 result = (Oca.Occ.DataTypes.OcaUint64)NativeMethods.GetUint64SensorMinReading((global::OcaUint64SensorConstructionParameters*)base.Native);
				GC.KeepAlive((object)this);
				return result;
			}
			set
			{
				// OcaUint64 is cast to ulong for the native store.
				NativeMethods.SetUint64SensorMinReading((global::OcaUint64SensorConstructionParameters*)base.Native, (ulong)value);
				GC.KeepAlive((object)this);
			}
		}

		public unsafe Oca.Occ.DataTypes.OcaUint64 MaxReading
		{
			get
			{
				Oca.Occ.DataTypes.OcaUint64 result = (Oca.Occ.DataTypes.OcaUint64)NativeMethods.GetUint64SensorMaxReading((global::OcaUint64SensorConstructionParameters*)base.Native);
				GC.KeepAlive((object)this);
				return result;
			}
			set
			{
				NativeMethods.SetUint64SensorMaxReading((global::OcaUint64SensorConstructionParameters*)base.Native, (ulong)value);
				GC.KeepAlive((object)this);
			}
		}

		public override int GetHashCode()
		{
			Oca.Occ.DataTypes.OcaUint64 minReading = MinReading;
			Oca.Occ.DataTypes.OcaUint64 maxReading = MaxReading;
			// XOR of min hash, base hash and max hash; swapping the readings keeps the hash and
			// equal reading hashes cancel, as in 6 ^ (15 ^ 6) = 15.
			int result = minReading.GetHashCode() ^ (base.GetHashCode() ^ maxReading.GetHashCode());
			GC.KeepAlive((object)this);
			return result;
		}

		/// <summary>
		/// Exposes Native as the uint64 native struct pointer; correct only for a Native set by a
		/// constructor above.
		/// </summary>
		internal unsafe global::OcaUint64SensorConstructionParameters* op_Implicit()
		{
			return (global::OcaUint64SensorConstructionParameters*)base.Native;
		}

		/// <summary>
		/// Runs the private constructor, so the wrapper holds a newly allocated 80-byte block
		/// rather than value.
		/// </summary>
		public unsafe static explicit operator OcaUint64SensorConstructionParameters(void* value)
		{
			return new OcaUint64SensorConstructionParameters((global::OcaUint64SensorConstructionParameters*)value);
		}
	}
}
