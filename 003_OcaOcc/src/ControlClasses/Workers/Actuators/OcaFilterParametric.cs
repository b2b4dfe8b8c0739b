/*
 * Wraps a native parametric filter object. Each setter passes the wrapper's Native pointer and its
 * arguments straight to one native function and returns that function's OcaStatus unchanged.
 * Nothing is checked or converted on the managed side. SetMultiple sends every filter value in a
 * single call instead of five separate ones.
 */
using System;

namespace Oca.Occ.ControlClasses.Workers.Actuators
{
    using Oca.Occ.DataTypes.Worker;
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    public abstract unsafe partial class OcaFilterParametric : OcaActuator
    {
        public unsafe OcaStatus SetFrequency(OcaFrequency frequency)
        {
            var _local = _ocafilterparametric_setfrequency(Native,frequency);
            // Comes after the native call so the garbage collector cannot reclaim this wrapper
            // while the native function still uses its pointer; the same pattern ends every setter
            // here.
            GC.KeepAlive(this);
            return _local;
        }
        
        public unsafe OcaStatus SetShape(OcaParametricEQShape shape)
        {
            var _local = _ocafilterparametric_setshape(Native,shape);
            GC.KeepAlive(this);
            return _local;
        }
        
        public unsafe OcaStatus SetWidthParameter(OcaFloat32 parameter)
        {
            var _local = _ocafilterparametric_setwidthparameter(Native,parameter);
            GC.KeepAlive(this);
            return _local;
        }
        
        public unsafe OcaStatus SetInbandGain(OcaDB gain)
        {
            var _local = _ocafilterparametric_setinbandgain(Native,gain);
            GC.KeepAlive(this);
            return _local;
        }
        
        public unsafe OcaStatus SetShapeParameter(OcaFloat32 parameter)
        {
            var _local = _ocafilterparametric_setshapeparameter(Native,parameter);
            GC.KeepAlive(this);
            return _local;
        }
        
        /// <summary>
        /// All six values go to the native function together with mask, whatever the mask holds;
        /// nothing on this side leaves any of them out.
        /// </summary>
        public unsafe OcaStatus SetMultiple(OcaParameterMask mask, OcaFrequency frequency, OcaParametricEQShape shape, OcaFloat32 widthParameter, OcaDB inBandGain, OcaFloat32 shapeParameter)
        {
            var _local = _ocafilterparametric_setmultiple(Native,mask,frequency,shape,widthParameter,inBandGain,shapeParameter);
            GC.KeepAlive(this);
            return _local;
        }
        
        
        /// <summary>
        /// Casts the pointer up to the base actuator type so the base class can hold it; the body
        /// adds nothing.
        /// </summary>
        private protected unsafe OcaFilterParametric(global::OcaFilterParametric* native) : base((global::OcaActuator*)native)
        {
        }
        protected OcaFilterParametric()
        {
        }
    }
} // Oca.Occ.ControlClasses.Workers.Actuators
