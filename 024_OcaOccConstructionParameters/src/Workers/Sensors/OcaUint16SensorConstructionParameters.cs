/*
 * Wraps a native 16-bit unsigned sensor parameter block whose min and max readings live in native
 * memory. The class derives from OcaBasicSensorConstructionParameters. Its three pointer-building
 * constructors share one pattern: allocate 72 bytes, call ConstructUint16SensorParameters, release
 * the bytes if that throws, and store the result as the base Native pointer. The readings pass
 * through native code as ushort and are wrapped as OcaUint16 on each read. GC.KeepAlive calls keep
 * the wrapper alive until each native call has finished with its pointer.
 */
using System;

namespace Oca.Occ.ConstructionParameters.Workers.Sensors
{
	[Serializable]
	public class OcaUint16SensorConstructionParameters : Oca.Occ.ConstructionParameters.Workers.Sensors.OcaBasicSensorConstructionParameters
	{
		/// <summary>
		/// Serialization path; all state recovery is left to the base constructor.
		/// </summary>
		protected OcaUint16SensorConstructionParameters(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}

		/// <summary>
		/// Backs the explicit void* operator. It allocates a separate block and gives the native
		/// constructor the incoming pointer as its source, so Native never equals the argument.
		/// </summary>
		private protected unsafe OcaUint16SensorConstructionParameters(global::OcaUint16SensorConstructionParameters* native)
		{
			global::OcaUint16SensorConstructionParameters* native2 = (global::OcaUint16SensorConstructionParameters*)NativeMethods.Allocate(72ul);
			bool flag = false;
			global::OcaUint16SensorConstructionParameters* ptr;
			try
			{
				if (native2 != null)
				{
					ptr = NativeMethods.ConstructUint16SensorParameters(native2, native);
				}
				else
				{
					ptr = null;
				}
				// Only reached on normal completion; an exception from the native constructor
				// leaves flag false so finally frees native2.
				flag = true;
			}
			finally
			{
				if (!flag)
				{
					// Keep this 72 in step with the Allocate call above.
					NativeMethods.Free(native2, 72ul);
				}
			}
			base.Native = (global::OcaRootConstructionParameters*)ptr;
			GC.KeepAlive((object)this);
		}

		/// <summary>
		/// Duplicates source into a new native block; a null source throws ArgumentNullException
		/// before any allocation.
		/// </summary>
		public unsafe OcaUint16SensorConstructionParameters(OcaUint16SensorConstructionParameters source)
		{
			if (null == (object)source)
			{
				throw new ArgumentNullException("source");
			}
			global::OcaUint16SensorConstructionParameters* native = (global::OcaUint16SensorConstructionParameters*)NativeMethods.Allocate(72ul);
			bool flag = false;
			global::OcaUint16SensorConstructionParameters* ptr;
			try
			{
				if (native != null)
				{
					ptr = NativeMethods.ConstructUint16SensorParameters(native, (global::OcaUint16SensorConstructionParameters*)source.Native);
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
			// Holds source reachable until the native constructor has received its pointer.
			GC.KeepAlive((object)source);
			GC.KeepAlive((object)this);
		}

		/// <summary>
		/// Default readings come from the native constructor, which gets nothing but the new block.
		/// </summary>
		public unsafe OcaUint16SensorConstructionParameters()
		{
			global::OcaUint16SensorConstructionParameters* native = (global::OcaUint16SensorConstructionParameters*)NativeMethods.Allocate(72ul);
			bool flag = false;
			global::OcaUint16SensorConstructionParameters* ptr;
			try
			{
				if (native != null)
				{
					ptr = NativeMethods.ConstructUint16SensorParameters(native);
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

		public unsafe Oca.Occ.DataTypes.OcaUint16 MinReading
		{
			get
			{
				// The native value arrives as ushort (0 to 65535) and is turned into OcaUint16 by
				// explicit cast.
				ushort reading = NativeMethods.GetUint16SensorMinReading((global::OcaUint16SensorConstructionParameters*)base.Native);
				Oca.Occ.DataTypes.OcaUint16 result = (Oca.Occ.DataTypes.OcaUint16)reading;
				GC.KeepAlive((object)this);
				return result;
			}
			set
			{
				// OcaUint16 is cast to ushort before the native store.
				NativeMethods.SetUint16SensorMinReading((global::OcaUint16SensorConstructionParameters*)base.Native, (ushort)value);
				GC.KeepAlive((object)this);
			}
		}

		public unsafe Oca.Occ.DataTypes.OcaUint16 MaxReading
		{
			get
			{
				ushort reading = NativeMethods.GetUint16SensorMaxReading((global::OcaUint16SensorConstructionParameters*)base.Native);
				Oca.Occ.DataTypes.OcaUint16 result = (Oca.Occ.DataTypes.OcaUint16)reading;
				GC.KeepAlive((object)this);
				return result;
			}
			set
			{
				NativeMethods.SetUint16SensorMaxReading((global::OcaUint16SensorConstructionParameters*)base.Native, (ushort)value);
				GC.KeepAlive((object)this);
			}
		}

		public override int GetHashCode()
		{
			Oca.Occ.DataTypes.OcaUint16 minReading = MinReading;
			Oca.Occ.DataTypes.OcaUint16 maxReading = MaxReading;
			// XOR combines the min hash, the base hash and the max hash, so order between min and
			// max does not matter. Equal reading hashes cancel, for example 7 ^ (20 ^ 7) = 20.
			int result = minReading.GetHashCode() ^ (base.GetHashCode() ^ maxReading.GetHashCode());
			GC.KeepAlive((object)this);
			return result;
		}

		/// <summary>
		/// Exposes Native as the uint16 native struct pointer; correct only when Native was built
		/// by one of the constructors above.
		/// </summary>
		internal unsafe global::OcaUint16SensorConstructionParameters* op_Implicit()
		{
			return (global::OcaUint16SensorConstructionParameters*)base.Native;
		}

		/// <summary>
		/// Goes through the private constructor, giving the result its own new block rather than
		/// value.
		/// </summary>
		public unsafe static explicit operator OcaUint16SensorConstructionParameters(void* value)
		{
			return new OcaUint16SensorConstructionParameters((global::OcaUint16SensorConstructionParameters*)value);
		}
	}
}
