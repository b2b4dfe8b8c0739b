/*
 * Wraps a native ramper parameter block, allocated with size 136, and exposes a minimum and
 * maximum duration and the property to be ramped. Constructors allocate the block, call the native
 * construct function (empty, from another instance, or from a raw pointer), and store the result
 * in Native. If that function throws, the block is freed. The durations are plain float fields
 * converted to and from OcaTimeInterval. RampedProperty is read through a NativeModule accessor
 * and written by copying the property struct into the block. MinDuration and MaxDuration are not
 * compared against each other here.
 */
using System;
using Oca.Occ.DataTypes;
using Oca.Occ.DataTypes.Framework;
using Oca.Occ.DataTypes.Helpers;
using Oca.Occ.DataTypes.Worker;

namespace Oca.Occ.ConstructionParameters.Agents
{
	[global::System.Serializable]
	public class OcaRamperConstructionParameters : global::Oca.Occ.ConstructionParameters.Agents.OcaAgentConstructionParameters
	{
		protected OcaRamperConstructionParameters(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}

		/// <summary>
		/// Behind the explicit void* operator. It allocates its own block and fills it from native
		/// via the two-argument construct call.
		/// </summary>
		private protected unsafe OcaRamperConstructionParameters(global::OcaRamperConstructionParameters* native)
		{
			// The size 136 here and in the delete below must match.
			global::OcaRamperConstructionParameters* memory = (global::OcaRamperConstructionParameters*)NativeModule.@new(136ul);
			global::OcaRamperConstructionParameters* constructed = null;
			bool succeeded = false;
			try
			{
				// A null allocation leaves constructed null, so Native is set to null.
				if (memory != null)
				{
					constructed = NativeModule.ConstructRamperParameters(memory, native);
				}
				succeeded = true;
			}
			finally
			{
				// False only when the construct call threw. The block is released before the
				// exception leaves the constructor.
				if (!succeeded)
				{
					NativeModule.delete((void*)memory, 136ul);
				}
			}
			// Upcast to the root pointer type. The ramper members cast it back.
			Native = (global::OcaRootConstructionParameters*)constructed;
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Copy constructor: a null source throws before any allocation, so nothing needs freeing
		/// in that case.
		/// </summary>
		public unsafe OcaRamperConstructionParameters(global::Oca.Occ.ConstructionParameters.Agents.OcaRamperConstructionParameters source)
		{
			if (null == source)
			{
				throw new global::System.ArgumentNullException("source");
			}
			global::OcaRamperConstructionParameters* memory = (global::OcaRamperConstructionParameters*)NativeModule.@new(136ul);
			global::OcaRamperConstructionParameters* constructed = null;
			bool succeeded = false;
			try
			{
				if (memory != null)
				{
					constructed = NativeModule.ConstructRamperParameters(memory, (global::OcaRamperConstructionParameters*)source.Native);
				}
				succeeded = true;
			}
			finally
			{
				if (!succeeded)
				{
					NativeModule.delete((void*)memory, 136ul);
				}
			}
			Native = (global::OcaRootConstructionParameters*)constructed;
			GC.KeepAlive(source);
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Default constructor using the one-argument construct call.
		/// </summary>
		public unsafe OcaRamperConstructionParameters()
		{
			global::OcaRamperConstructionParameters* memory = (global::OcaRamperConstructionParameters*)NativeModule.@new(136ul);
			global::OcaRamperConstructionParameters* constructed = null;
			bool succeeded = false;
			try
			{
				if (memory != null)
				{
					constructed = NativeModule.ConstructRamperParameters(memory);
				}
				succeeded = true;
			}
			finally
			{
				if (!succeeded)
				{
					NativeModule.delete((void*)memory, 136ul);
				}
			}
			Native = (global::OcaRootConstructionParameters*)constructed;
			GC.KeepAlive(this);
		}

		public unsafe global::Oca.Occ.DataTypes.Worker.OcaTimeInterval MinDuration
		{
			get
			{
				float result = ((global::OcaRamperConstructionParameters*)Native)->MinDuration;
				// The float is converted to OcaTimeInterval by explicit cast. The setter below
				// casts back with (float).
				global::Oca.Occ.DataTypes.Worker.OcaTimeInterval converted = (global::Oca.Occ.DataTypes.Worker.OcaTimeInterval)result;
				GC.KeepAlive(this);
				return converted;
			}
			set
			{
				((global::OcaRamperConstructionParameters*)Native)->MinDuration = (float)value;
				GC.KeepAlive(this);
			}
		}

		public unsafe global::Oca.Occ.DataTypes.Worker.OcaTimeInterval MaxDuration
		{
			get
			{
				float result = ((global::OcaRamperConstructionParameters*)Native)->MaxDuration;
				global::Oca.Occ.DataTypes.Worker.OcaTimeInterval converted = (global::Oca.Occ.DataTypes.Worker.OcaTimeInterval)result;
				GC.KeepAlive(this);
				return converted;
			}
			set
			{
				((global::OcaRamperConstructionParameters*)Native)->MaxDuration = (float)value;
				GC.KeepAlive(this);
			}
		}

		public unsafe global::Oca.Occ.DataTypes.Framework.OcaProperty RampedProperty
		{
			get
			{
				// The void* cast routes the accessor's result through OcaProperty's explicit
				// pointer conversion.
				var result = (global::Oca.Occ.DataTypes.Framework.OcaProperty)(void*)NativeModule.GetRamperRampedProperty((global::OcaRamperConstructionParameters*)Native);
				global::System.GC.KeepAlive(this);
				return result;
			}

			set
			{
				((global::OcaRamperConstructionParameters*)Native)->RampedProperty = *(global::OcaProperty*)value.op_Implicit();
				GC.KeepAlive(value);
				GC.KeepAlive(this);
			}
		}

		public override int GetHashCode()
		{
			// Equal durations cancel out: if both are 0.5 they hash to the same h, and h ^ h = 0.
			// The result is then just RampedProperty's hash XOR base's hash.
			var result = (((MinDuration.GetHashCode() ^ MaxDuration.GetHashCode()) ^ RampedProperty.GetHashCode()) ^ base.GetHashCode());
			GC.KeepAlive(this);
			return result;
		}

		/// <summary>
		/// Native typed as the ramper native struct.
		/// </summary>
		internal unsafe global::OcaRamperConstructionParameters* op_Implicit()
		{
			return (global::OcaRamperConstructionParameters*)Native;
		}

		/// <summary>
		/// Wraps a fresh block built from value.
		/// </summary>
		public static unsafe explicit operator OcaRamperConstructionParameters(void* value)
		{
			return new OcaRamperConstructionParameters((global::OcaRamperConstructionParameters*)value);
		}
	}
}
