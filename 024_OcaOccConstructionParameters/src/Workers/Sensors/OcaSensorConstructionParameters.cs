/*
 * Abstract base for the sensor construction parameters, adding no properties and no native
 * allocation. The Native pointer it exposes is set by the subclasses' constructors.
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
    public abstract class OcaSensorConstructionParameters : OcaWorkerConstructionParameters
    {
        protected OcaSensorConstructionParameters(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        protected OcaSensorConstructionParameters()
        {
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Declared without `new`. The level-sensor and basic-sensor subclasses hide this method
        /// with their own op_Implicit.
        /// </summary>
        internal unsafe global::OcaSensorConstructionParameters* op_Implicit()
        {
            return (global::OcaSensorConstructionParameters*)Native;
        }
    }
}
