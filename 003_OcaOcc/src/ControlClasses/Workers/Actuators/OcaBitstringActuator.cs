using System;

namespace Oca.Occ.ControlClasses.Workers.Actuators
{
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.BlockMatrix;
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Worker;
    using Oca.Occ.ControlClasses.Workers.BlockMatrix;
	/// <summary>
	/// Actuator that holds a bitstring setting.
	/// </summary>
	public abstract unsafe partial class OcaBitstringActuator : OcaBasicActuator
	{
        /// <summary>
        /// Beginning with Bit0, sets the specified bit in the current bitstring.
        /// Status codes: See the event description for setSetting.
        /// </summary>
        /// <param name="bitNr">The bit number to change.</param>
        /// <param name="value">True or false.</param>
        /// <returns>See the status codes listed in the method definition.</returns>
        public OcaStatus SetBit(OcaUint16 bitNr, OcaBoolean value )
        {
            // The bit number is not range checked here; an out-of-range bit is left to the device
            // to report in the returned status.
            OcaStatus result = OcaBitstringActuator_SetBit(Native, bitNr, value);
            // Keeps this alive until the native call finishes, since only the raw pointer is
            // passed.
            GC.KeepAlive(this);

            return result;
        }

        /// <summary>
        /// Sets the bitstring setting.
        /// Status codes: See the event description for setSetting.
        /// </summary>
        /// <param name="bitString">The new bitstring value.</param>
        /// <returns>See the status codes listed in the method definition.</returns>
        public OcaStatus SetBitstring(OcaBitstring bitString)
        {
            // Null is rejected here rather than forwarded, because op_Implicit needs an instance.
            if (null == bitString)
                throw new ArgumentNullException("bitString");

            // The converted bitstring is passed by value to the native side.
            OcaStatus result = OcaBitstringActuator_SetBitstring(Native, bitString.op_Implicit());
            // Keeps bitString reachable through the call in case its conversion refers to memory
            // it owns.
            GC.KeepAlive(bitString);
            GC.KeepAlive(this);

            return result;
        }

        /// <summary>
        /// The native pointer is cast to its native base, mirroring the managed inheritance.
        /// </summary>
        private protected unsafe OcaBitstringActuator(global::OcaBitstringActuator* native)
            : base((global::OcaBasicActuator*)native)
        {
        }

        /// <summary>
        /// Leaves native binding to the deriving class.
        /// </summary>
        protected OcaBitstringActuator()
        {
        }
    }
}
