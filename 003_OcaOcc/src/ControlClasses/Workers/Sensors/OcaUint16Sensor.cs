/*
 * Abstract unsigned 16-bit sensor wrapper with no operations of its own; it only forwards
 * construction to the basic sensor base.
 */
using System.Diagnostics.CodeAnalysis;

namespace Oca.Occ.ControlClasses.Workers.Sensors
{
    using Oca.Occ.ControlClasses.Workers.Sensors;
    using Oca.Occ.Proxies;
    public abstract unsafe class OcaUint16Sensor : OcaBasicSensor
    {
        #region Native Constructor Support

        /// <summary>
        /// The native pointer is passed up, cast to the basic sensor type.
        /// </summary>
        private protected unsafe OcaUint16Sensor(global::OcaUint16Sensor* native)
            : base( (global::OcaBasicSensor*) native )
        {
        }

        protected OcaUint16Sensor()
            : base()
        {
        }

        #endregion Native Constructor Support
    }
}
