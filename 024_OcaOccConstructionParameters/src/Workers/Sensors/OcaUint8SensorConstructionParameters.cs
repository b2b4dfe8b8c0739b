/*
 * Wraps a native 8-bit unsigned sensor parameter block whose readings are kept in native memory.
 * The class derives from OcaBasicSensorConstructionParameters. The pointer-building constructors
 * each allocate 72 bytes, run ConstructUint8SensorParameters, free the bytes if that throws, and
 * put the result into the base Native pointer. Readings cross as byte (0 to 255) and are wrapped
 * as OcaUint8 on each read. GC.KeepAlive after native calls keeps the wrapper reachable for as
 * long as its pointer is in use.
 */
using System;

namespace Oca.Occ.ConstructionParameters.Workers.Sensors
{
	[Serializable]
	public class OcaUint8SensorConstructionParameters : Oca.Occ.ConstructionParameters.Workers.Sensors.OcaBasicSensorConstructionParameters
	{
		/// <summary>
		/// All deserialization is done by the base constructor.
		/// </summary>
		protected OcaUint8SensorConstructionParameters(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}

		/// <summary>
		/// Used by the explicit void* conversion; the argument is passed as the native
		/// constructor's source, and Native points at the block allocated here.
		/// </summary>
		private protected unsafe OcaUint8SensorConstructionParameters(global::OcaUint8SensorConstructionParameters* native)
		{
			global::OcaUint8SensorConstructionParameters* native2 = (global::OcaUint8SensorConstructionParameters*)NativeMethods.Allocate(72ul);
			bool flag = false;
			global::OcaUint8SensorConstructionParameters* ptr;
			try
			{
				if (native2 != null)
				{
					ptr = NativeMethods.ConstructUint8SensorParameters(native2, native);
				}
				else
				{
					ptr = null;
				}
				// Not reached if the native constructor throws, so flag stays false and the block
				// is freed.
				flag = true;
			}
			finally
			{
				if (!flag)
				{
					// Free's 72 must match Allocate's.
					NativeMethods.Free(native2, 72ul);
				}
			}
			base.Native = (global::OcaRootConstructionParameters*)ptr;
			GC.KeepAlive((object)this);
		}

		/// <summary>
		/// Null source throws before allocation; otherwise a new block is built from source.Native.
		/// </summary>
		public unsafe OcaUint8SensorConstructionParameters(OcaUint8SensorConstructionParameters source)
		{
			if (null == (object)source)
			{
				throw new ArgumentNullException("source");
			}
			global::OcaUint8SensorConstructionParameters* native = (global::OcaUint8SensorConstructionParameters*)NativeMethods.Allocate(72ul);
			bool flag = false;
			global::OcaUint8SensorConstructionParameters* ptr;
			try
			{
				if (native != null)
				{
					ptr = NativeMethods.ConstructUint8SensorParameters(native, (global::OcaUint8SensorConstructionParameters*)source.Native);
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
			// Keeps source reachable until its pointer has been consumed by the native
			// constructor.
			GC.KeepAlive((object)source);
			GC.KeepAlive((object)this);
		}

		/// <summary>
		/// The native constructor gets only the new block and chooses the starting readings.
		/// </summary>
		public unsafe OcaUint8SensorConstructionParameters()
		{
			global::OcaUint8SensorConstructionParameters* native = (global::OcaUint8SensorConstructionParameters*)NativeMethods.Allocate(72ul);
			bool flag = false;
			global::OcaUint8SensorConstructionParameters* ptr;
			try
			{
				if (native != null)
				{
					ptr = NativeMethods.ConstructUint8SensorParameters(native);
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

		public unsafe Oca.Occ.DataTypes.OcaUint8 MinReading
		{
			get
			{
				// The native byte is converted to OcaUint8 by explicit cast.
				byte reading = NativeMethods.GetUint8SensorMinReading((global::OcaUint8SensorConstructionParameters*)base.Native);
				Oca.Occ.DataTypes.OcaUint8 result = (Oca.Occ.DataTypes.OcaUint8)reading;
				GC.KeepAlive((object)this);
				return result;
			}
			set
			{
				// OcaUint8 is cast to byte before the native store.
				NativeMethods.SetUint8SensorMinReading((global::OcaUint8SensorConstructionParameters*)base.Native, (byte)value);
				GC.KeepAlive((object)this);
			}
		}

		public unsafe Oca.Occ.DataTypes.OcaUint8 MaxReading
		{
			get
			{
				byte reading = NativeMethods.GetUint8SensorMaxReading((global::OcaUint8SensorConstructionParameters*)base.Native);
				Oca.Occ.DataTypes.OcaUint8 result = (Oca.Occ.DataTypes.OcaUint8)reading;
				GC.KeepAlive((object)this);
				return result;
			}
			set
			{
				NativeMethods.SetUint8SensorMaxReading((global::OcaUint8SensorConstructionParameters*)base.Native, (byte)value);
				GC.KeepAlive((object)this);
			}
		}

		public override int GetHashCode()
		{
			Oca.Occ.DataTypes.OcaUint8 minReading = MinReading;
			Oca.Occ.DataTypes.OcaUint8 maxReading = MaxReading;
			// XOR of min hash, base hash and max hash; order of min and max is irrelevant and
			// equal hashes cancel: 2 ^ (8 ^ 2) = 8.
			int result = minReading.GetHashCode() ^ (base.GetHashCode() ^ maxReading.GetHashCode());
			GC.KeepAlive((object)this);
			return result;
		}

		/// <summary>
		/// Gives Native typed as the uint8 native struct, valid when a constructor above set it.
		/// </summary>
		internal unsafe global::OcaUint8SensorConstructionParameters* op_Implicit()
		{
			return (global::OcaUint8SensorConstructionParameters*)base.Native;
		}

		/// <summary>
		/// The private constructor allocates a new block for the result instead of adopting value.
		/// </summary>
		public unsafe static explicit operator OcaUint8SensorConstructionParameters(void* value)
		{
			return new OcaUint8SensorConstructionParameters((global::OcaUint8SensorConstructionParameters*)value);
		}
	}
}
