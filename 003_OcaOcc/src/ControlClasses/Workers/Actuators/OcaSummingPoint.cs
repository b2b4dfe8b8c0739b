using Oca.Occ.DataTypes.Framework;

namespace Oca.Occ.ControlClasses.Workers.Actuators
{
    /// <summary>
    /// Adds no setters of its own; it only provides the wrapping constructors.
    /// </summary>
    public class OcaSummingPoint : OcaActuator
    {
        
        unsafe protected OcaSummingPoint(global::OcaSummingPoint* native) : base(native)
        {
        }
        protected OcaSummingPoint()
        {
        }
    }
} // Oca.Occ.ControlClasses.Workers.Actuators
