/*
 * Abstract layer between the generic sensor parameters and concrete basic-sensor parameters. It
 * adds no properties, allocates no native block of its own, and only retypes the inherited Native
 * pointer.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using Oca.Occ.ConstructionParameters.Workers;

namespace Oca.Occ.ConstructionParameters.Workers.Sensors
{
    /// <summary>
    /// This class declares the configurable default properties
    /// </summary>
    [Serializable]
    public abstract class OcaBasicSensorConstructionParameters : OcaSensorConstructionParameters
    {
        protected OcaBasicSensorConstructionParameters(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        protected OcaBasicSensorConstructionParameters()
        {
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Hides the base op_Implicit with `new`, returning the same Native address typed for
        /// basic-sensor callers.
        /// </summary>
        internal new unsafe global::OcaBasicSensorConstructionParameters* op_Implicit()
        {
            return (global::OcaBasicSensorConstructionParameters*)Native;
        }
    }
}
