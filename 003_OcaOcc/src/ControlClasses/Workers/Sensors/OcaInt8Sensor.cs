/*
 * Abstract 8-bit integer sensor wrapper with no operations of its own; it only forwards
 * construction to the basic sensor base.
 */
using System.Diagnostics.CodeAnalysis;

namespace Oca.Occ.ControlClasses.Workers.Sensors
{
    using Oca.Occ.ControlClasses.Workers.Sensors;
    using Oca.Occ.Proxies;
    public abstract unsafe class OcaInt8Sensor : OcaBasicSensor
    {
        #region Native Constructor Support

        /// <summary>
        /// The native pointer is passed up, cast to the basic sensor type.
        /// </summary>
        private protected unsafe OcaInt8Sensor(global::OcaInt8Sensor* native)
            : base( (global::OcaBasicSensor*) native )
        {
        }

        protected OcaInt8Sensor()
            : base()
        {
        }

        #endregion Native Constructor Support
    }
}
