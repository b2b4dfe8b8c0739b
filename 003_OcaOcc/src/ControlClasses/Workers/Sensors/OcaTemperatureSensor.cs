using Oca.Occ.ControlClasses.Workers.Sensors;
using Oca.Occ.Proxies;
using System.Diagnostics.CodeAnalysis;

namespace Oca.Occ.ControlClasses.Workers.Sensors
{
    /// <summary>
    /// Adds no members; the native pointer is upcast directly to the sensor base.
    /// </summary>
    public abstract class OcaTemperatureSensor : OcaSensor
    {
        #region Native Constructor Support

        protected unsafe OcaTemperatureSensor(global::OcaTemperatureSensor* native)
            : base( (global::OcaSensor*) native )
        {
        }

        protected OcaTemperatureSensor()
            : base()
        {
        }

        #endregion Native Constructor Support
    }
}
