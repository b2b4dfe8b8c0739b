using Oca.Occ.ControlClasses.Workers.Sensors;
using Oca.Occ.Proxies;
using System.Diagnostics.CodeAnalysis;

namespace Oca.Occ.ControlClasses.Workers.Sensors
{
    /// <summary>
    /// Adds no members; exists so level sensors share a common managed base.
    /// </summary>
    public abstract class OcaLevelSensor : OcaSensor
    {
        #region Native Constructor Support

        protected unsafe OcaLevelSensor(global::OcaLevelSensor* native)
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
