/*
 * Abstract voltage sensor wrapper, derived directly from the sensor base and declaring nothing
 * besides its two constructors.
 */
using System.Diagnostics.CodeAnalysis;

namespace Oca.Occ.ControlClasses.Workers.Sensors
{
    using Oca.Occ.ControlClasses.Workers.Sensors;
    using Oca.Occ.Proxies;
    public abstract unsafe class OcaVoltageSensor : OcaSensor
    {
        #region Native Constructor Support

        /// <summary>
        /// The native pointer is passed up, cast to the general sensor type.
        /// </summary>
        private protected unsafe OcaVoltageSensor(global::OcaVoltageSensor* native)
            : base( (global::OcaSensor*) native )
        {
        }

        protected OcaVoltageSensor()
            : base()
        {
        }

        #endregion Native Constructor Support
    }
}
