using Oca.Occ.ControlClasses.Workers.Sensors;
using Oca.Occ.Proxies;
using System.Diagnostics.CodeAnalysis;

namespace Oca.Occ.ControlClasses.Workers.Sensors
{
    /// <summary>
    /// Adds no members; the native pointer is upcast to the sensor base.
    /// </summary>
    public abstract class OcaGainSensor : OcaSensor
    {
        #region Native Constructor Support

        protected unsafe OcaGainSensor(global::OcaGainSensor* native)
            : base( (global::OcaSensor*) native )
        {
        }

        protected OcaGainSensor()
            : base()
        {
        }

        #endregion Native Constructor Support
    }
}
