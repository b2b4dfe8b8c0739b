/*
 * Defines one-field sensor structs that each wrap a native Model pointer, plus two property
 * setters. Each setter names the OCA class and property as strings. It gives OcaSetters.P a
 * callback that encodes the new value with Ocp1Codec, and converts P's result to a byte for the
 * caller.
 */
using System;

internal struct OcaAudioLevelSensor { internal IntPtr Model; }
internal struct OcaBasicSensor { internal IntPtr Model; }
internal struct OcaBitstringSensor { internal IntPtr Model; }
internal struct OcaBooleanSensor { internal IntPtr Model; }
internal struct OcaCurrentSensor { internal IntPtr Model; }
internal struct OcaFloat32Sensor { internal IntPtr Model; }
internal struct OcaFloat64Sensor { internal IntPtr Model; }
internal struct OcaFrequencySensor { internal IntPtr Model; }
internal struct OcaGainSensor { internal IntPtr Model; }
internal struct OcaIdentificationSensor { internal IntPtr Model; }
internal struct OcaImpedanceSensor { internal IntPtr Model; }
internal struct OcaInt16Sensor { internal IntPtr Model; }
internal struct OcaInt32Sensor { internal IntPtr Model; }
internal struct OcaInt64Sensor { internal IntPtr Model; }
internal struct OcaInt8Sensor { internal IntPtr Model; }
internal struct OcaLevelSensor { internal IntPtr Model; }
internal struct OcaStringSensor { internal IntPtr Model; }
internal struct OcaTemperatureSensor { internal IntPtr Model; }
internal struct OcaTimeIntervalSensor { internal IntPtr Model; }
internal struct OcaUint16Sensor { internal IntPtr Model; }
internal struct OcaUint32Sensor { internal IntPtr Model; }
internal struct OcaUint64Sensor { internal IntPtr Model; }
internal struct OcaUint8Sensor { internal IntPtr Model; }
internal struct OcaVoltageSensor { internal IntPtr Model; }

internal static unsafe partial class NativeMethods
{
    /// <summary>
    /// The lambda captures maxLength and writes it as an unsigned 16-bit value, so the whole
    /// 0–65535 range can be encoded as given.
    /// </summary>
    internal static byte occ_ocastringsensor_setmaxlen(global::OcaStringSensor* native, ushort maxLength) { return (byte)OcaSetters.P(native, "OcaStringSensor", "MaxLength", d => Ocp1Codec.WriteUint16(d, maxLength)); }

    /// <summary>
    /// The law enum is cast to byte before being written as an 8-bit value, so only its low 8 bits
    /// are encoded; a member whose numeric value is 3 becomes the single byte 3.
    /// </summary>
    internal static byte occ_ocaaudiolevelsensor_setlaw(global::OcaAudioLevelSensor* native, Oca.Occ.DataTypes.Worker.OcaLevelMeterLaw law) { return (byte)OcaSetters.P(native, "OcaAudioLevelSensor", "Law", d => Ocp1Codec.WriteUint8(d, (byte)law)); }
}
