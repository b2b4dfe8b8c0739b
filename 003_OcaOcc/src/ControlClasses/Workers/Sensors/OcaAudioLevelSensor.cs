/*
 * Abstract wrapper for audio level sensors; on top of the level sensor base it adds a single
 * operation that sends a meter law to native code.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Oca.Occ.ControlClasses.Workers.Sensors
{
    using Oca.Occ.ControlClasses.Workers.Sensors;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Worker;
    using Oca.Occ.Proxies;
    public abstract unsafe class OcaAudioLevelSensor : OcaLevelSensor
    {
        #region Native Constructor Support

        private protected unsafe OcaAudioLevelSensor(global::OcaAudioLevelSensor* native)
            : base( (global::OcaLevelSensor*) native )
        {
        }

        protected OcaAudioLevelSensor()
            : base()
        {
        }

        #endregion Native Constructor Support

        public unsafe OcaStatus
        SetLaw(
            OcaLevelMeterLaw law
            )
        {
            // law is forwarded unchanged with no managed range check, and the native result
            // becomes the OcaStatus.
            OcaStatus result = (OcaStatus) NativeMethods.occ_ocaaudiolevelsensor_setlaw( (global::OcaAudioLevelSensor*) Native, law );
            GC.KeepAlive( this );
            return result;
        }
    }
}
