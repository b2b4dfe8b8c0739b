/*
 * Abstract identification sensor wrapper, derived directly from the sensor base and declaring
 * nothing besides its two constructors.
 */
using System.Diagnostics.CodeAnalysis;

namespace Oca.Occ.ControlClasses.Workers.Sensors
{
    using Oca.Occ.ControlClasses.Workers.Sensors;
    using Oca.Occ.Proxies;
    public abstract unsafe class OcaIdentificationSensor : OcaSensor
    {
        #region Native Constructor Support

        /// <summary>
        /// The native pointer is passed up, cast to the general sensor type.
        /// </summary>
        private protected unsafe OcaIdentificationSensor(global::OcaIdentificationSensor* native)
            : base( (global::OcaSensor*) native )
        {
        }

        protected OcaIdentificationSensor()
            : base()
        {
        }

        #endregion Native Constructor Support
    }
}
