/*
 * Wraps a native signal generator object. Seven setters each change one generator value through
 * their own native function, and SetMultiple sends all of them together with a mask in one call.
 * Every setter passes the Native pointer and its arguments unchanged and returns the native
 * OcaStatus as is. None of them validates or relates its values on the managed side.
 */
using System;

namespace Oca.Occ.ControlClasses.Workers.Actuators
{
    using Oca.Occ.DataTypes.Worker;
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    public abstract unsafe partial class OcaSignalGenerator : OcaActuator
    {
        /// <summary>
        /// Sets the first of the two generator frequencies; SetFrequency2 below targets the second
        /// one through a separate native function.
        /// </summary>
        public unsafe OcaStatus SetFrequency1(OcaFrequency frequency)
        {
            var _local = _ocasignalgenerator_setfrequency1(Native,frequency);
            GC.KeepAlive(this);
            return _local;
        }
        
        public unsafe OcaStatus SetFrequency2(OcaFrequency frequency)
        {
            var _local = _ocasignalgenerator_setfrequency2(Native,frequency);
            GC.KeepAlive(this);
            return _local;
        }
        
        /// <summary>
        /// The level travels as OcaDBz, a different type from the OcaDB used for gains elsewhere,
        /// and is passed without conversion.
        /// </summary>
        public unsafe OcaStatus SetLevel(OcaDBz level)
        {
            var _local = _ocasignalgenerator_setlevel(Native,level);
            GC.KeepAlive(this);
            return _local;
        }
        
        public unsafe OcaStatus SetWaveform(OcaWaveformType waveform)
        {
            var _local = _ocasignalgenerator_setwaveform(Native,waveform);
            GC.KeepAlive(this);
            return _local;
        }
        
        public unsafe OcaStatus SetSweepType(OcaSweepType sweepType)
        {
            var _local = _ocasignalgenerator_setsweeptype(Native,sweepType);
            GC.KeepAlive(this);
            return _local;
        }
        
        /// <summary>
        /// The sweep time goes through unchanged; no check here ties it to the sweep type or repeat
        /// flag.
        /// </summary>
        public unsafe OcaStatus SetSweepTime(OcaTimeInterval sweepTime)
        {
            var _local = _ocasignalgenerator_setsweeptime(Native,sweepTime);
            GC.KeepAlive(this);
            return _local;
        }
        
        public unsafe OcaStatus SetSweepRepeat(OcaBoolean sweepRepeat)
        {
            var _local = _ocasignalgenerator_setsweeprepeat(Native,sweepRepeat);
            GC.KeepAlive(this);
            return _local;
        }
        
        /// <summary>
        /// All eight values are forwarded alongside mask, whatever the mask holds, so callers must
        /// fill every argument even when they want to change only some.
        /// </summary>
        public unsafe OcaStatus SetMultiple(OcaParameterMask mask, OcaFrequency frequency1, OcaFrequency frequency2, OcaDBz level, OcaWaveformType waveform, OcaSweepType sweepType, OcaTimeInterval sweepTime, OcaBoolean sweepRepeat)
        {
            var _local = _ocasignalgenerator_setmultiple(Native,mask,frequency1,frequency2,level,waveform,sweepType,sweepTime,sweepRepeat);
            // Keeps this wrapper reachable until the native call has returned.
            GC.KeepAlive(this);
            return _local;
        }
        
        
        private protected unsafe OcaSignalGenerator(global::OcaSignalGenerator* native) : base((global::OcaActuator*)native)
        {
        }
        protected OcaSignalGenerator()
        {
        }
    }
} // Oca.Occ.ControlClasses.Workers.Actuators
