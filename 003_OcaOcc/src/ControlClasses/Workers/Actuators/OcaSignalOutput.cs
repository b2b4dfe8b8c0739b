/*
 * Wraps a native signal output object and adds no members beyond its two constructors.
 */
namespace Oca.Occ.ControlClasses.Workers.Actuators
{
    using Oca.Occ.DataTypes.Framework;
    public unsafe class OcaSignalOutput : OcaActuator
    {
        
        /// <summary>
        /// Casts the pointer to the base actuator type.
        /// </summary>
        private protected unsafe OcaSignalOutput(global::OcaSignalOutput* native) : base((global::OcaActuator*)native)
        {
        }
        protected OcaSignalOutput()
        {
        }
    }
} // Oca.Occ.ControlClasses.Workers.Actuators
