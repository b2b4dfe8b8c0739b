/*
 * Abstract level sensor wrapper that sits under the audio level sensor; it declares only its two
 * constructors.
 */
using System.Diagnostics.CodeAnalysis;

namespace Oca.Occ.ControlClasses.Workers.Sensors
{
    using Oca.Occ.ControlClasses.Workers.Sensors;
    using Oca.Occ.Proxies;
    public abstract unsafe class OcaLevelSensor : OcaSensor
    {
        #region Native Constructor Support

        /// <summary>
        /// The native pointer is passed up, cast to the general sensor type.
        /// </summary>
        private protected unsafe OcaLevelSensor(global::OcaLevelSensor* native)
            : base( (global::OcaSensor*) native )
        {
        }

        protected OcaLevelSensor()
            : base()
        {
        }

        #endregion Native Constructor Support
    }
}
