using Oca.Occ.ControlClasses.Workers.Sensors;
using Oca.Occ.Proxies;
using System.Diagnostics.CodeAnalysis;

namespace Oca.Occ.ControlClasses.Workers.Sensors
{
    /// <summary>
    /// Common base for the typed basic sensors; it only forwards the native pointer.
    /// </summary>
    public abstract class OcaBasicSensor : OcaSensor
    {
        #region Native Constructor Support

        protected unsafe OcaBasicSensor(global::OcaBasicSensor* native)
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
