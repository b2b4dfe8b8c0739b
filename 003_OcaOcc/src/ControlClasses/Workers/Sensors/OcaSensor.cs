using Oca.Occ.DataTypes.Worker;
using Oca.Occ.Proxies;
using System.Diagnostics.CodeAnalysis;

namespace Oca.Occ.ControlClasses.Workers.Sensors
{
    /// <summary>
    /// Root of the sensor wrappers; it adds no members and only passes the native pointer up.
    /// </summary>
    public abstract class OcaSensor : OcaWorker
    {
        #region Native Constructor Support

        protected unsafe OcaSensor(global::OcaSensor* native)
            : base( (global::OcaWorker*) native )
        {
        }

        protected OcaSensor()
            : base()
        {
        }

        #endregion Native Constructor Support
    }
}
