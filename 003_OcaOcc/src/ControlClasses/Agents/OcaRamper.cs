/*
 * Wraps a native ramper object for managed callers. Each public method converts its arguments to
 * native form and passes them, with the pointer held in Native, to a Module1 function. It then
 * casts the returned code to OcaStatus. A GC.KeepAlive follows every native call, so the wrapper
 * and any reference-type argument stay reachable until that call has returned. Instances come from
 * derived classes, either over an existing native pointer or through the parameterless
 * constructor.
 */
using System;
using System.Runtime.CompilerServices;

namespace Oca.Occ.ControlClasses.Agents
{
    using Oca.Occ.DataTypes.Agent;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Worker;
    using Oca.Occ.DataTypes;
    public unsafe abstract class OcaRamper : OcaAgent
    {
        public OcaStatus Control(OcaRamperRunCommand command)
        {
            OcaStatus ret;
            // The run command enum is passed unchanged, and the native return value is cast to
            // OcaStatus, so the status code comes straight from native code.
            ret = (OcaStatus)Module1.ocaRamper_Control_Cli((global::OcaRamper*) this.Native, command);
            GC.KeepAlive(this);
            return ret;
        }

        public OcaStatus SetRampedProperty(OcaProperty property)
        {
            OcaStatus ret;
            // A null property is rejected here, before op_Implicit is called on it and before
            // anything reaches native code.
            if (null == property)
            {
                throw new ArgumentNullException("property");
            }
            ret = (OcaStatus)Module1.ocaRamper_SetRampedProperty_Cli((global::OcaRamper*) this.Native, property.op_Implicit());
            // The property is kept alive as well as this, because the native call is still using
            // the value op_Implicit produced from it.
            GC.KeepAlive(property);
            GC.KeepAlive(this);
            return ret;
        }

        public OcaStatus SetTimeMode(OcaTimeMode timeMode)
        {
            OcaStatus ret;
            ret = (OcaStatus)Module1.ocaRamper_SetTimeMode_Cli((global::OcaRamper*) this.Native, timeMode);
            GC.KeepAlive(this);
            return ret;
        }

        public OcaStatus SetStartTime(OcaTimeNTP startTime)
        {
            OcaStatus ret;
            // OcaTimeNTP is converted to its 64-bit unsigned form; SetDuration and SetGoal
            // likewise pass float and double through explicit conversions.
            ret = (OcaStatus)Module1.ocaRamper_SetStartTime_Cli((global::OcaRamper*) this.Native, (ulong)startTime);
            GC.KeepAlive(this);
            return ret;
        }

        public OcaStatus SetDuration(OcaTimeInterval duration)
        {
            OcaStatus ret;
            ret = (OcaStatus)Module1.ocaRamper_SetDuration_Cli((global::OcaRamper*) this.Native, (float)duration);
            GC.KeepAlive(this);
            return ret;
        }

        public OcaStatus SetInterpolationLaw(OcaRamperInterpolationLaw law)
        {
            OcaStatus ret;
            ret = (OcaStatus)Module1.ocaRamper_SetInterpolationLaw_Cli((global::OcaRamper*) this.Native, law);
            GC.KeepAlive(this);
            return ret;
        }

        public OcaStatus SetGoal(OcaFloat64 goal)
        {
            OcaStatus ret;
            ret = (OcaStatus)Module1.ocaRamper_SetGoal_Cli((global::OcaRamper*) this.Native, (double)goal);
            GC.KeepAlive(this);
            return ret;
        }

        /// <summary>
        /// Protected constructor, as this class is abstract.
        /// </summary>
        private protected OcaRamper(global::OcaRamper* native) : base((global::OcaAgent*) native)
        {
        }

        
        /// <summary>
        /// This constructor sets no native pointer and leaves Native to the derived class, as
        /// OcaDeviceManager's public constructor does.
        /// </summary>
        protected OcaRamper()
        {
        }
    }
}
