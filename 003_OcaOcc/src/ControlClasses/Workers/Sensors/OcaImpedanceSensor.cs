using Oca.Occ.ControlClasses.Workers.Sensors;
using Oca.Occ.Proxies;
using System.Diagnostics.CodeAnalysis;

namespace Oca.Occ.ControlClasses.Workers.Sensors
{
    /// <summary>
    /// Adds no members; the native pointer is upcast to the sensor base.
    /// </summary>
    public abstract class OcaImpedanceSensor : OcaSensor
    {
        #region Native Constructor Support

        protected unsafe OcaImpedanceSensor(global::OcaImpedanceSensor* native)
            : base( (global::OcaSensor*) native )
        {
        }

        protected OcaImpedanceSensor()
            : base()
        {
        }

        #endregion Native Constructor Support
    }
}
