/*
 * Wraps a native 32-bit unsigned sensor parameter block whose readings are stored in native
 * memory. The class derives from OcaBasicSensorConstructionParameters. Each pointer-building
 * constructor allocates 72 bytes, runs ConstructUint32SensorParameters, frees the bytes if that
 * throws, and keeps the result in the base Native pointer. MinReading, MaxReading, GetHashCode and
 * the pointer accessor read through that one pointer. Readings cross as uint and are wrapped as
 * OcaUint32 on each read.
 */
using System;

namespace Oca.Occ.ConstructionParameters.Workers.Sensors
{
	[Serializable]
	public class OcaUint32SensorConstructionParameters : Oca.Occ.ConstructionParameters.Workers.Sensors.OcaBasicSensorConstructionParameters
	{
		/// <summary>
		/// Base constructor does all deserialization; nothing extra is restored here.
		/// </summary>
		protected OcaUint32SensorConstructionParameters(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}

		/// <summary>
		/// Serves the explicit void* conversion: a fresh block is allocated and the passed pointer
		/// is only the native constructor's second argument.
		/// </summary>
		private protected unsafe OcaUint32SensorConstructionParameters(global::OcaUint32SensorConstructionParameters* native)
		{
			global::OcaUint32SensorConstructionParameters* native2 = (global::OcaUint32SensorConstructionParameters*)NativeMethods.Allocate(72ul);
			bool flag = false;
			global::OcaUint32SensorConstructionParameters* ptr;
			try
			{
				if (native2 != null)
				{
					ptr = NativeMethods.ConstructUint32SensorParameters(native2, native);
				}
				else
				{
					ptr = null;
				}
				// Skipped when the native constructor throws, which leaves flag false and triggers
				// the Free below.
				flag = true;
			}
			finally
			{
				if (!flag)
				{
					// 72 here must equal the size given to Allocate.
					NativeMethods.Free(native2, 72ul);
				}
			}
			base.Native = (global::OcaRootConstructionParameters*)ptr;
			GC.KeepAlive((object)this);
		}

		/// <summary>
		/// A null source throws before anything is allocated; otherwise the source's native block
		/// is handed to the native constructor with the new block.
		/// </summary>
		public unsafe OcaUint32SensorConstructionParameters(OcaUint32SensorConstructionParameters source)
		{
			if (null == (object)source)
			{
				throw new ArgumentNullException("source");
			}
			global::OcaUint32SensorConstructionParameters* native = (global::OcaUint32SensorConstructionParameters*)NativeMethods.Allocate(72ul);
			bool flag = false;
			global::OcaUint32SensorConstructionParameters* ptr;
			try
			{
				if (native != null)
				{
					ptr = NativeMethods.ConstructUint32SensorParameters(native, (global::OcaUint32SensorConstructionParameters*)source.Native);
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
			// Prevents source from being collected before its pointer reaches native code.
			GC.KeepAlive((object)source);
			GC.KeepAlive((object)this);
		}

		/// <summary>
		/// Builds from the empty block alone, so initial readings are set by the native
		/// constructor.
		/// </summary>
		public unsafe OcaUint32SensorConstructionParameters()
		{
			global::OcaUint32SensorConstructionParameters* native = (global::OcaUint32SensorConstructionParameters*)NativeMethods.Allocate(72ul);
			bool flag = false;
			global::OcaUint32SensorConstructionParameters* ptr;
			try
			{
				if (native != null)
				{
					ptr = NativeMethods.ConstructUint32SensorParameters(native);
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

		public unsafe Oca.Occ.DataTypes.OcaUint32 MinReading
		{
			get
			{
				// The uint from native code is cast straight to OcaUint32 without a temporary.
				Oca.Occ.DataTypes.OcaUint32 result = (Oca.Occ.DataTypes.OcaUint32)NativeMethods.GetUint32SensorMinReading((global::OcaUint32SensorConstructionParameters*)base.Native);
				GC.KeepAlive((object)this);
				return result;
			}
			set
			{
				// OcaUint32 is cast to uint before being stored natively.
				NativeMethods.SetUint32SensorMinReading((global::OcaUint32SensorConstructionParameters*)base.Native, (uint)value);
				GC.KeepAlive((object)this);
			}
		}

		public unsafe Oca.Occ.DataTypes.OcaUint32 MaxReading
		{
			get
			{
				Oca.Occ.DataTypes.OcaUint32 result = (Oca.Occ.DataTypes.OcaUint32)NativeMethods.GetUint32SensorMaxReading((global::OcaUint32SensorConstructionParameters*)base.Native);
				GC.KeepAlive((object)this);
				return result;
			}
			set
			{
				NativeMethods.SetUint32SensorMaxReading((global::OcaUint32SensorConstructionParameters*)base.Native, (uint)value);
				GC.KeepAlive((object)this);
			}
		}

		public override int GetHashCode()
		{
			Oca.Occ.DataTypes.OcaUint32 minReading = MinReading;
			Oca.Occ.DataTypes.OcaUint32 maxReading = MaxReading;
			// Mixes min hash, base hash and max hash by XOR; swapping min and max changes nothing,
			// and equal reading hashes cancel: 9 ^ (4 ^ 9) = 4.
			int result = minReading.GetHashCode() ^ (base.GetHashCode() ^ maxReading.GetHashCode());
			GC.KeepAlive((object)this);
			return result;
		}

		/// <summary>
		/// Returns Native typed as the uint32 native struct; this holds only when a constructor
		/// above set Native.
		/// </summary>
		internal unsafe global::OcaUint32SensorConstructionParameters* op_Implicit()
		{
			return (global::OcaUint32SensorConstructionParameters*)base.Native;
		}

		/// <summary>
		/// Creates a new wrapper with its own allocated block through the private constructor, not
		/// a view onto value.
		/// </summary>
		public unsafe static explicit operator OcaUint32SensorConstructionParameters(void* value)
		{
			return new OcaUint32SensorConstructionParameters((global::OcaUint32SensorConstructionParameters*)value);
		}
	}
}
