/*
 * Wraps a native temperature-sensor parameter block whose minimum and maximum readings are kept in
 * native memory, not in managed fields. Each constructor allocates 72 bytes through NativeMethods,
 * runs a native constructor on that block, and stores the result in the base class's Native
 * pointer. The properties, the hash code and the pointer accessor all read that pointer. Readings
 * cross the boundary as float and are converted to and from OcaTemperature on every access.
 * GC.KeepAlive after each native call keeps the wrapper reachable until the call that used its
 * pointer has returned.
 */
using System;

namespace Oca.Occ.ConstructionParameters.Workers.Sensors
{
	[Serializable]
	public class OcaTemperatureSensorConstructionParameters : Oca.Occ.ConstructionParameters.Workers.Sensors.OcaSensorConstructionParameters
	{
		/// <summary>
		/// Serialization constructor; it reads nothing itself and leaves all restoring to the base
		/// constructor.
		/// </summary>
		protected OcaTemperatureSensorConstructionParameters(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}

		/// <summary>
		/// The explicit void* conversion calls this constructor. It allocates its own block and
		/// passes the given pointer to the native constructor as the second argument, so Native
		/// ends up at the new block, not at the one passed in.
		/// </summary>
		private protected unsafe OcaTemperatureSensorConstructionParameters(global::OcaTemperatureSensorConstructionParameters* native)
		{
			global::OcaTemperatureSensorConstructionParameters* native2 = (global::OcaTemperatureSensorConstructionParameters*)NativeMethods.Allocate(72ul);
			bool flag = false;
			global::OcaTemperatureSensorConstructionParameters* ptr;
			try
			{
				if (native2 != null)
				{
					ptr = NativeMethods.ConstructTemperatureSensorParameters(native2, native);
				}
				else
				{
					ptr = null;
				}
				// Set only when the try body finishes; if the native constructor throws, flag
				// stays false and the finally block releases the allocation.
				flag = true;
			}
			finally
			{
				if (!flag)
				{
					// Free must get the same 72 that Allocate got; change both sizes together.
					NativeMethods.Free(native2, 72ul);
				}
			}
			// If Allocate returned null, ptr is null and that is what Native receives.
			base.Native = (global::OcaRootConstructionParameters*)ptr;
			GC.KeepAlive((object)this);
		}

		/// <summary>
		/// Builds a second native block from the source's block. The null check runs before
		/// Allocate, so a null source throws without allocating anything.
		/// </summary>
		public unsafe OcaTemperatureSensorConstructionParameters(OcaTemperatureSensorConstructionParameters source)
		{
			if (null == (object)source)
			{
				throw new ArgumentNullException("source");
			}
			global::OcaTemperatureSensorConstructionParameters* native = (global::OcaTemperatureSensorConstructionParameters*)NativeMethods.Allocate(72ul);
			bool flag = false;
			global::OcaTemperatureSensorConstructionParameters* ptr;
			try
			{
				if (native != null)
				{
					ptr = NativeMethods.ConstructTemperatureSensorParameters(native, (global::OcaTemperatureSensorConstructionParameters*)source.Native);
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
			// Keeps source reachable until its Native pointer has been handed to the native
			// constructor.
			GC.KeepAlive((object)source);
			GC.KeepAlive((object)this);
		}

		/// <summary>
		/// Only the fresh block reaches the native constructor, so the starting readings are
		/// whatever native code puts there.
		/// </summary>
		public unsafe OcaTemperatureSensorConstructionParameters()
		{
			global::OcaTemperatureSensorConstructionParameters* native = (global::OcaTemperatureSensorConstructionParameters*)NativeMethods.Allocate(72ul);
			bool flag = false;
			global::OcaTemperatureSensorConstructionParameters* ptr;
			try
			{
				if (native != null)
				{
					ptr = NativeMethods.ConstructTemperatureSensorParameters(native);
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
		/// There is no managed cache; every get reads native memory again, so it sees any change
		/// made through the same pointer.
		/// </summary>
		public unsafe Oca.Occ.DataTypes.Worker.OcaTemperature MinReading
		{
			get
			{
				float reading = NativeMethods.GetTemperatureSensorMinReading((global::OcaTemperatureSensorConstructionParameters*)base.Native);
				Oca.Occ.DataTypes.Worker.OcaTemperature result = (Oca.Occ.DataTypes.Worker.OcaTemperature)reading;
				GC.KeepAlive((object)this);
				return result;
			}
			set
			{
				NativeMethods.SetTemperatureSensorMinReading((global::OcaTemperatureSensorConstructionParameters*)base.Native, (float)value);
				GC.KeepAlive((object)this);
			}
		}

		public unsafe Oca.Occ.DataTypes.Worker.OcaTemperature MaxReading
		{
			get
			{
				float reading = NativeMethods.GetTemperatureSensorMaxReading((global::OcaTemperatureSensorConstructionParameters*)base.Native);
				Oca.Occ.DataTypes.Worker.OcaTemperature result = (Oca.Occ.DataTypes.Worker.OcaTemperature)reading;
				GC.KeepAlive((object)this);
				return result;
			}
			set
			{
				NativeMethods.SetTemperatureSensorMaxReading((global::OcaTemperatureSensorConstructionParameters*)base.Native, (float)value);
				GC.KeepAlive((object)this);
			}
		}

		public override int GetHashCode()
		{
			Oca.Occ.DataTypes.Worker.OcaTemperature minReading = MinReading;
			Oca.Occ.DataTypes.Worker.OcaTemperature maxReading = MaxReading;
			// Combines the two reading hashes and the base hash with XOR, which ignores order, so
			// swapping min and max keeps the hash. Equal hashes also cancel: hashes 5, 12 and 5
			// give 5 ^ (12 ^ 5) = 12.
			int result = minReading.GetHashCode() ^ (base.GetHashCode() ^ maxReading.GetHashCode());
			GC.KeepAlive((object)this);
			return result;
		}

		/// <summary>
		/// Returns Native reinterpreted as this class's native type; the cast relies on Native
		/// having been set by one of the constructors above.
		/// </summary>
		internal unsafe global::OcaTemperatureSensorConstructionParameters* op_Implicit()
		{
			return (global::OcaTemperatureSensorConstructionParameters*)base.Native;
		}

		/// <summary>
		/// Passes the untyped pointer to the private constructor, so the returned object's Native
		/// is a newly allocated block, not value itself.
		/// </summary>
		public unsafe static explicit operator OcaTemperatureSensorConstructionParameters(void* value)
		{
			return new OcaTemperatureSensorConstructionParameters((global::OcaTemperatureSensorConstructionParameters*)value);
		}
	}
}
