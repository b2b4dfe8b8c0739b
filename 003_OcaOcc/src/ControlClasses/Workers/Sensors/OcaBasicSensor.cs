/*
 * Abstract layer between the sensor base and the typed basic sensor wrappers; it has no members
 * beyond its constructors.
 */
using System.Diagnostics.CodeAnalysis;

namespace Oca.Occ.ControlClasses.Workers.Sensors
{
    using Oca.Occ.ControlClasses.Workers.Sensors;
    using Oca.Occ.Proxies;
    public abstract unsafe class OcaBasicSensor : OcaSensor
    {
        #region Native Constructor Support

        /// <summary>
        /// Passes the native pointer up as the sensor native type.
        /// </summary>
        private protected unsafe OcaBasicSensor(global::OcaBasicSensor* native)
            : base( (global::OcaSensor*) native )
        {
        }

        protected OcaBasicSensor()
            : base()
        {
        }

        #endregion Native Constructor Support
    }
}
