/*
 * Wraps a native signal input object and adds no members beyond its two constructors.
 */
namespace Oca.Occ.ControlClasses.Workers.Actuators
{
    using Oca.Occ.DataTypes.Framework;
    public unsafe class OcaSignalInput : OcaActuator
    {
        
        /// <summary>
        /// Casts the pointer to the base actuator type.
        /// </summary>
        private protected unsafe OcaSignalInput(global::OcaSignalInput* native) : base((global::OcaActuator*)native)
        {
        }
        protected OcaSignalInput()
        {
        }
    }
} // Oca.Occ.ControlClasses.Workers.Actuators
