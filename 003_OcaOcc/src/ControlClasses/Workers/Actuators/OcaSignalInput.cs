using Oca.Occ.DataTypes.Framework;

namespace Oca.Occ.ControlClasses.Workers.Actuators
{
    /// <summary>
    /// Adds no setters of its own; it only provides the wrapping constructors.
    /// </summary>
    public class OcaSignalInput : OcaActuator
    {
        
        unsafe protected OcaSignalInput(global::OcaSignalInput* native) : base(native)
        {
        }
        protected OcaSignalInput()
        {
        }
    }
} // Oca.Occ.ControlClasses.Workers.Actuators
