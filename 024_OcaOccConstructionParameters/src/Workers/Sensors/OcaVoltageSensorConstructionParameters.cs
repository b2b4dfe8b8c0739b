/*
 * Wraps a native voltage-sensor parameter block whose minimum and maximum readings are held in
 * native memory. Each pointer-building constructor allocates 72 bytes, calls
 * ConstructVoltageSensorParameters, frees the bytes if that throws, and stores the result in the
 * base Native pointer. Every later member works through that pointer. Readings are exchanged as
 * float and converted to and from OcaVoltage on each access. GC.KeepAlive after native calls keeps
 * the wrapper alive until the call that used its pointer returns.
 */
using System;

namespace Oca.Occ.ConstructionParameters.Workers.Sensors
{
	[Serializable]
	public class OcaVoltageSensorConstructionParameters : Oca.Occ.ConstructionParameters.Workers.Sensors.OcaSensorConstructionParameters
	{
		/// <summary>
		/// Deserialization constructor; restoring is done entirely by the base.
		/// </summary>
		protected OcaVoltageSensorConstructionParameters(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}

		/// <summary>
		/// Behind the explicit void* operator. It allocates a separate 72-byte block and passes the
		/// given pointer only as the native constructor's second argument.
		/// </summary>
		private protected unsafe OcaVoltageSensorConstructionParameters(global::OcaVoltageSensorConstructionParameters* native)
		{
			global::OcaVoltageSensorConstructionParameters* native2 = (global::OcaVoltageSensorConstructionParameters*)NativeMethods.Allocate(72ul);
			bool flag = false;
			global::OcaVoltageSensorConstructionParameters* ptr;
			try
			{
				if (native2 != null)
				{
					ptr = NativeMethods.ConstructVoltageSensorParameters(native2, native);
				}
				else
				{
					ptr = null;
				}
				// Runs only on success; if the native constructor throws, the finally block sees
				// flag false and frees native2.
				flag = true;
			}
			finally
			{
				if (!flag)
				{
					// Use the same 72 as the Allocate call.
					NativeMethods.Free(native2, 72ul);
				}
			}
			base.Native = (global::OcaRootConstructionParameters*)ptr;
			GC.KeepAlive((object)this);
		}

		/// <summary>
		/// Builds a new native block from the source's; the null check comes before Allocate, so a
		/// null source allocates nothing.
		/// </summary>
		public unsafe OcaVoltageSensorConstructionParameters(OcaVoltageSensorConstructionParameters source)
		{
			if (null == (object)source)
			{
				throw new ArgumentNullException("source");
			}
			global::OcaVoltageSensorConstructionParameters* native = (global::OcaVoltageSensorConstructionParameters*)NativeMethods.Allocate(72ul);
			bool flag = false;
			global::OcaVoltageSensorConstructionParameters* ptr;
			try
			{
				if (native != null)
				{
					ptr = NativeMethods.ConstructVoltageSensorParameters(native, (global::OcaVoltageSensorConstructionParameters*)source.Native);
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
			// Ensures source stays reachable until its Native pointer has been handed over.
			GC.KeepAlive((object)source);
			GC.KeepAlive((object)this);
		}

		/// <summary>
		/// Starting readings are left to the native constructor, which receives only the new block.
		/// </summary>
		public unsafe OcaVoltageSensorConstructionParameters()
		{
			global::OcaVoltageSensorConstructionParameters* native = (global::OcaVoltageSensorConstructionParameters*)NativeMethods.Allocate(72ul);
			bool flag = false;
			global::OcaVoltageSensorConstructionParameters* ptr;
			try
			{
				if (native != null)
				{
					ptr = NativeMethods.ConstructVoltageSensorParameters(native);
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
		/// Each get reads native memory again and casts the float to OcaVoltage; each set casts the
		/// OcaVoltage back to float.
		/// </summary>
		public unsafe Oca.Occ.DataTypes.Worker.OcaVoltage MinReading
		{
			get
			{
				float reading = NativeMethods.GetVoltageSensorMinReading((global::OcaVoltageSensorConstructionParameters*)base.Native);
				Oca.Occ.DataTypes.Worker.OcaVoltage result = (Oca.Occ.DataTypes.Worker.OcaVoltage)reading;
				GC.KeepAlive((object)this);
				return result;
			}
			set
			{
				NativeMethods.SetVoltageSensorMinReading((global::OcaVoltageSensorConstructionParameters*)base.Native, (float)value);
				GC.KeepAlive((object)this);
			}
		}

		public unsafe Oca.Occ.DataTypes.Worker.OcaVoltage MaxReading
		{
			get
			{
				float reading = NativeMethods.GetVoltageSensorMaxReading((global::OcaVoltageSensorConstructionParameters*)base.Native);
				Oca.Occ.DataTypes.Worker.OcaVoltage result = (Oca.Occ.DataTypes.Worker.OcaVoltage)reading;
				GC.KeepAlive((object)this);
				return result;
			}
			set
			{
				NativeMethods.SetVoltageSensorMaxReading((global::OcaVoltageSensorConstructionParameters*)base.Native, (float)value);
				GC.KeepAlive((object)this);
			}
		}

		public override int GetHashCode()
		{
			Oca.Occ.DataTypes.Worker.OcaVoltage minReading = MinReading;
			Oca.Occ.DataTypes.Worker.OcaVoltage maxReading = MaxReading;
			// XOR of min hash, base hash and max hash: swapping min and max keeps the hash, and
			// equal reading hashes cancel, so 11 ^ (1 ^ 11) = 1.
			int result = minReading.GetHashCode() ^ (base.GetHashCode() ^ maxReading.GetHashCode());
			GC.KeepAlive((object)this);
			return result;
		}

		/// <summary>
		/// Returns Native typed as the voltage native struct; the cast assumes Native was set by a
		/// constructor above.
		/// </summary>
		internal unsafe global::OcaVoltageSensorConstructionParameters* op_Implicit()
		{
			return (global::OcaVoltageSensorConstructionParameters*)base.Native;
		}

		/// <summary>
		/// Builds the wrapper through the private constructor, so its Native is a fresh block and
		/// not value.
		/// </summary>
		public unsafe static explicit operator OcaVoltageSensorConstructionParameters(void* value)
		{
			return new OcaVoltageSensorConstructionParameters((global::OcaVoltageSensorConstructionParameters*)value);
		}
	}
}
