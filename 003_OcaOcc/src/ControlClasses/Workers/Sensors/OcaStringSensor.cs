/*
 * Abstract string sensor wrapper that adds one native call, setting a maximum length, alongside
 * its constructors.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Oca.Occ.ControlClasses.Workers.Sensors
{
    using Oca.Occ.ControlClasses.Workers.Sensors;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes;
    using Oca.Occ.Proxies;
    public abstract unsafe class OcaStringSensor : OcaBasicSensor
    {
        public unsafe OcaStatus
        SetMaxLen(
            OcaUint16 maxLength
            )
        {
            // maxLength is converted to ushort and sent without a managed check, so any limit on
            // it is enforced outside this method.
            OcaStatus result = (OcaStatus) NativeMethods.occ_ocastringsensor_setmaxlen( (global::OcaStringSensor*) Native, (ushort) maxLength );
            GC.KeepAlive( this );
            return result;
        }

        #region Native Constructor Support

        /// <summary>
        /// The native pointer is passed up, cast to the basic sensor type.
        /// </summary>
        private protected unsafe OcaStringSensor(global::OcaStringSensor* native)
            : base( (global::OcaBasicSensor*) native )
        {
        }

        protected OcaStringSensor()
            : base()
        {
        }

        #endregion Native Constructor Support
    }
}
