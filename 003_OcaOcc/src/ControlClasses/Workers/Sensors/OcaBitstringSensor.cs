/*
 * Abstract bitstring sensor wrapper with no operations of its own; it only forwards construction
 * to the basic sensor base.
 */
using System.Diagnostics.CodeAnalysis;

namespace Oca.Occ.ControlClasses.Workers.Sensors
{
    using Oca.Occ.ControlClasses.Workers.Sensors;
    using Oca.Occ.Proxies;
    public abstract unsafe class OcaBitstringSensor : OcaBasicSensor
    {
        #region Native Constructor Support

        /// <summary>
        /// The native pointer is passed up, cast to the basic sensor type.
        /// </summary>
        private protected unsafe OcaBitstringSensor(global::OcaBitstringSensor* native)
            : base( (global::OcaBasicSensor*) native )
        {
        }

        protected OcaBitstringSensor()
            : base()
        {
        }

        #endregion Native Constructor Support
    }
}
