/*
 * Abstract root of the sensor wrappers; it derives from the worker wrapper and adds only
 * constructors.
 */
using System.Diagnostics.CodeAnalysis;

namespace Oca.Occ.ControlClasses.Workers.Sensors
{
    using Oca.Occ.DataTypes.Worker;
    using Oca.Occ.Proxies;
    public abstract unsafe class OcaSensor : OcaWorker
    {
        #region Native Constructor Support

        /// <summary>
        /// The native pointer goes up, cast to the worker type.
        /// </summary>
        private protected unsafe OcaSensor(global::OcaSensor* native)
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
