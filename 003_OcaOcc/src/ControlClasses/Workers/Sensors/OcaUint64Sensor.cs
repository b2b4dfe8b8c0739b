/*
 * Abstract unsigned 64-bit sensor wrapper with no operations of its own; it only forwards
 * construction to the basic sensor base.
 */
using System.Diagnostics.CodeAnalysis;

namespace Oca.Occ.ControlClasses.Workers.Sensors
{
    using Oca.Occ.ControlClasses.Workers.Sensors;
    using Oca.Occ.Proxies;
    public abstract unsafe class OcaUint64Sensor : OcaBasicSensor
    {
        #region Native Constructor Support

        /// <summary>
        /// The native pointer is passed up, cast to the basic sensor type.
        /// </summary>
        private protected unsafe OcaUint64Sensor(global::OcaUint64Sensor* native)
            : base( (global::OcaBasicSensor*) native )
        {
        }

        protected OcaUint64Sensor()
            : base()
        {
        }

        #endregion Native Constructor Support
    }
}
