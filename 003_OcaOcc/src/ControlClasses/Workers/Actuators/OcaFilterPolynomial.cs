/*
 * Wraps a native polynomial filter object whose only setter, SetSampleRate, forwards Native and
 * rate to a native function and returns its OcaStatus as is.
 */
using System;

namespace Oca.Occ.ControlClasses.Workers.Actuators
{
    using Oca.Occ.DataTypes.Worker;
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    public abstract unsafe partial class OcaFilterPolynomial : OcaActuator
    {
        public unsafe OcaStatus SetSampleRate(OcaFrequency rate)
        {
            var _local = _ocafilterpolynomial_setsamplerate(Native,rate);
            GC.KeepAlive(this);
            return _local;
        }
        
        
        /// <summary>
        /// Hands the pointer to the base class as an OcaActuator pointer; the parameterless
        /// constructor below has an empty body.
        /// </summary>
        private protected unsafe OcaFilterPolynomial(global::OcaFilterPolynomial* native) : base((global::OcaActuator*)native)
        {
        }
        protected OcaFilterPolynomial()
        {
        }
    }
} // Oca.Occ.ControlClasses.Workers.Actuators
