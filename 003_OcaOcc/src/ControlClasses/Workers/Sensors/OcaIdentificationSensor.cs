using Oca.Occ.ControlClasses.Workers.Sensors;
using Oca.Occ.Proxies;
using System.Diagnostics.CodeAnalysis;

namespace Oca.Occ.ControlClasses.Workers.Sensors
{
    /// <summary>
    /// Adds no members; the native pointer is upcast directly to the sensor base.
    /// </summary>
    public abstract class OcaIdentificationSensor : OcaSensor
    {
        #region Native Constructor Support

        protected unsafe OcaIdentificationSensor(global::OcaIdentificationSensor* native)
            : base( (global::OcaSensor*) native )
        {
        }

        protected OcaIdentificationSensor()
            : base()
        {
        }

        #endregion Native Constructor Support
    }
}
