using Oca.Occ.ControlClasses.Workers.Sensors;
using Oca.Occ.Proxies;
using System.Diagnostics.CodeAnalysis;

namespace Oca.Occ.ControlClasses.Workers.Sensors
{
    /// <summary>
    /// Adds no members; the native pointer is upcast to the sensor base.
    /// </summary>
    public abstract class OcaVoltageSensor : OcaSensor
    {
        #region Native Constructor Support

        protected unsafe OcaVoltageSensor(global::OcaVoltageSensor* native)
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
