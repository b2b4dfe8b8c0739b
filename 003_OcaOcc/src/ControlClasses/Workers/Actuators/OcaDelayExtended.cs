using System;
using System.Runtime.InteropServices;

namespace Oca.Occ.ControlClasses.Workers.Actuators
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Worker;
    /// <summary>
    /// Class extending the OcaDelay class and supporting delay expressed as a sum of ticks and samples.
    /// </summary>
    public abstract unsafe partial class OcaDelayExtended : OcaDelay
    {
        /// <summary>
        /// Sets the delay value. The <b>Status</b> returned should be "BadSetting" if the time is outside the range specified by OcaDelayLowerLimit and OcaDelayUpperLimit.
        /// </summary>
        /// <param name="value">New delay.</param>
        /// <returns>See the status codes listed in the method definition.</returns>
        public OcaStatus SetDelayValue(Oca.Occ.DataTypes.Worker.OcaDelayValue value)
        {
            // Null is rejected before conversion so no native call is made with an undefined
            // value.
            if (null == value)
                throw new ArgumentNullException("value");

            // The delay value is converted to its native form and passed by value.
            var returnVal = OcaDelayExtended_SetDelayValue(Native, value.op_Implicit());
            // Keeps value reachable until the native call returns, as its converted form may refer
            // to memory it holds.
            GC.KeepAlive(value);
            // Keeps this wrapper reachable for the duration of the native call.
            GC.KeepAlive(this);

            return returnVal;
        }

        /// <summary>
        /// The native OcaDelayExtended must extend the native OcaDelay layout for this cast to be
        /// valid.
        /// </summary>
        private protected unsafe OcaDelayExtended(global::OcaDelayExtended* native)
            : base((global::OcaDelay*)native)
        {
        }

        /// <summary>
        /// Leaves native binding to the deriving class.
        /// </summary>
        protected OcaDelayExtended()
        {
        }
    }
}

#if false // second definition of the native OcaDelayValue (002_Oca/src/Native/OcaDelayValue.Native.cs)
[StructLayout(LayoutKind.Sequential, Size = 16)]
[System.CLSCompliant(false)]
public partial struct OcaDelayValue
{
    /// <summary>
    /// The struct is declared 16 bytes wide while this field covers 8, so the remaining bytes are
    /// still part of its native layout.
    /// </summary>
    private long storage;

    /// <summary>
    /// Caller must pass a valid pointer to a 16-byte value; no null check is made here.
    /// </summary>
    public static unsafe void Reset(OcaDelayValue* value)
    {
        OcaDelayValue_Reset(value);
    }
}
#endif
