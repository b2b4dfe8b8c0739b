using Oca.Occ.DataTypes.Framework;

namespace Oca.Occ.ControlClasses.Workers.Actuators
{
    /// <summary>
    /// Adds no setters of its own; it only provides the wrapping constructors.
    /// </summary>
    public class OcaSignalOutput : OcaActuator
    {
        
        unsafe protected OcaSignalOutput(global::OcaSignalOutput* native) : base(native)
        {
        }
        protected OcaSignalOutput()
        {
        }
    }
} // Oca.Occ.ControlClasses.Workers.Actuators
