/*
 * Wraps a native summing point object and adds no members beyond its two constructors.
 */
namespace Oca.Occ.ControlClasses.Workers.Actuators
{
    using Oca.Occ.DataTypes.Framework;
    public unsafe class OcaSummingPoint : OcaActuator
    {
        
        /// <summary>
        /// Casts the pointer to the base actuator type.
        /// </summary>
        private protected unsafe OcaSummingPoint(global::OcaSummingPoint* native) : base((global::OcaActuator*)native)
        {
        }
        protected OcaSummingPoint()
        {
        }
    }
} // Oca.Occ.ControlClasses.Workers.Actuators
