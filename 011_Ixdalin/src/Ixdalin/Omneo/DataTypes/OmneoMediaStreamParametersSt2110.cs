using System;

namespace Ixdalin.Omneo.DataTypes
{
    /// <summary>
    /// Omneo specific extensions of OCA Media Stream Parameters
    /// </summary>
    /// <version>Version 3.0.0</version>
    /// <status>PRELIMINARY</status>
    /// <preliminary>true</preliminary>
    [System.Serializable]
    public sealed unsafe partial class OmneoMediaStreamParametersSt2110 : Oca.Occ.DataTypes.Network.MediaStream.OcaMediaStreamParameters, System.IEquatable<OmneoMediaStreamParametersSt2110>
    {
        /// <summary>
        /// Value of the SDP (Session Description Protocol) version line field securely set by the network.
        /// </summary>
        public Oca.Occ.DataTypes.OcaUint16 SdpVersion
        {
            get
            {
                // The native getter runs through the base Native pointer cast to this type.
                // KeepAlive after it stops finalization from freeing that memory during the read.
                ushort native_result = global::Omneo.DataTypes.OmneoMediaStreamParametersSt2110.getSdpVersion(((global::OmneoMediaStreamParametersSt2110*)this.Native));
                global::Oca.Occ.DataTypes.OcaUint16 rtn = ((global::Oca.Occ.DataTypes.OcaUint16)(native_result));
                GC.KeepAlive(this);
                return rtn;
            }
        }

        /// <summary>
        /// Value of the Session description ID field securely set by the network.
        /// </summary>
        public Oca.Occ.DataTypes.OcaUint64 SessionID
        {
            get
            {
                // The native 64-bit value is converted straight into the OCA wrapper type.
                global::Oca.Occ.DataTypes.OcaUint64 rtn = (global::Oca.Occ.DataTypes.OcaUint64)global::Omneo.DataTypes.OmneoMediaStreamParametersSt2110.getSessionId(((global::OmneoMediaStreamParametersSt2110*)this.Native));
                GC.KeepAlive(this);
                return rtn;
            }
        }

        /// <summary>
        /// Value of the Session description version field securely set by the network.
        /// </summary>
        public Oca.Occ.DataTypes.OcaUint64 SessionVersion
        {
            get
            {
                global::Oca.Occ.DataTypes.OcaUint64 rtn = (global::Oca.Occ.DataTypes.OcaUint64)global::Omneo.DataTypes.OmneoMediaStreamParametersSt2110.getSessionVersion(((global::OmneoMediaStreamParametersSt2110*)this.Native));
                GC.KeepAlive(this);
                return rtn;
            }
        }

        /// <summary>
        /// Value of the media type field of TTL (Time To Live) value of the Stream security settings as provided by the network.
        /// </summary>
        public Oca.Occ.DataTypes.OcaUint8 TimeToLive
        {
            get
            {
                // The native byte is wrapped as an OCA 8-bit value, so the range is 0 to 255.
                byte native_result = global::Omneo.DataTypes.OmneoMediaStreamParametersSt2110.getTimeToLive(((global::OmneoMediaStreamParametersSt2110*)this.Native));
                global::Oca.Occ.DataTypes.OcaUint8 rtn = ((global::Oca.Occ.DataTypes.OcaUint8)(native_result));
                GC.KeepAlive(this);
                return rtn;
            }
        }

        /// <summary>
        /// Value of the PTIME field of Media stream configuration as provided by the network if exists. Otherwise package time calculated from Sampling rate.
        /// </summary>
        public global::Oca.Occ.DataTypes.Worker.OcaTimeInterval PacketTime
        {
            get
            {
                // The native float is converted into an OCA time interval. The two must stay
                // numerically compatible.
                float native_result = global::Omneo.DataTypes.OmneoMediaStreamParametersSt2110.getPacketTime(((global::OmneoMediaStreamParametersSt2110*)this.Native));
                global::Oca.Occ.DataTypes.Worker.OcaTimeInterval rtn = ((global::Oca.Occ.DataTypes.Worker.OcaTimeInterval)(native_result));
                GC.KeepAlive(this);
                return rtn;
            }
        }

        /// <summary>
        /// Value of the waiting time in order to ensure all network devices have the media stream information.
        /// </summary>
        public Oca.Occ.DataTypes.OcaUint32 Offset
        {
            get
            {
                // Read-only, like the other session fields. This type has no setter for it.
                global::Oca.Occ.DataTypes.OcaUint32 rtn = (global::Oca.Occ.DataTypes.OcaUint32)global::Omneo.DataTypes.OmneoMediaStreamParametersSt2110.getOffset(((global::OmneoMediaStreamParametersSt2110*)this.Native));
                GC.KeepAlive(this);
                return rtn;
            }
        }

        /// <summary>
        /// Value of the extra waiting time in order to ensure all network devices have enough information to start playing the stream.
        /// </summary>
        public global::Oca.Occ.DataTypes.Worker.OcaTimeInterval LinkOffset
        {
            get
            {
                float native_result = global::Omneo.DataTypes.OmneoMediaStreamParametersSt2110.getLinkOffset(((global::OmneoMediaStreamParametersSt2110*)this.Native));
                global::Oca.Occ.DataTypes.Worker.OcaTimeInterval rtn = ((global::Oca.Occ.DataTypes.Worker.OcaTimeInterval)(native_result));
                GC.KeepAlive(this);
                return rtn;
            }
            set
            {
                // Writes straight into the native object. Any copy made earlier keeps its old
                // value.
                global::Omneo.DataTypes.OmneoMediaStreamParametersSt2110.setLinkOffset(((global::OmneoMediaStreamParametersSt2110*)this.Native), (float)value);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Value of the dynamic payload type field of the media format description for media type audio or video.
        /// </summary>
        public Oca.Occ.DataTypes.OcaUint8 PayloadType
        {
            get
            {
                byte native_result = global::Omneo.DataTypes.OmneoMediaStreamParametersSt2110.getPayloadType(((global::OmneoMediaStreamParametersSt2110*)this.Native));
                global::Oca.Occ.DataTypes.OcaUint8 rtn = ((global::Oca.Occ.DataTypes.OcaUint8)(native_result));
                GC.KeepAlive(this);
                return rtn;
            }
            set
            {
                // The value is passed as a raw byte.
                global::Omneo.DataTypes.OmneoMediaStreamParametersSt2110.setPayloadType(((global::OmneoMediaStreamParametersSt2110*)this.Native), (byte)value);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Equals accessor
        /// </summary>
        /// <param name="obj">OCA object being compared with this object</param>
        /// <returns>
        /// True if the OCA objects are equal; otherwise, false.
        /// A null OCA object is not equal to another other than null.
        /// </returns>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public override sealed bool Equals(object obj)
        {
            // An argument of another type becomes null through the as cast, so the result is
            // false.
            return this.Equals(obj as global::Ixdalin.Omneo.DataTypes.OmneoMediaStreamParametersSt2110);
        }

        /// <summary>
        /// Equals accessor
        /// </summary>
        /// <param name="other">OCA object being compared with this object</param>
        /// <returns>
        /// True if the OCA objects are equal; otherwise, false.
        /// </returns>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public bool Equals(global::Ixdalin.Omneo.DataTypes.OmneoMediaStreamParametersSt2110 other)
        {
            // A null argument is never equal to an instance.
            bool result = (null != (object)other);
            if (result) {
                // Uses the equality operator, not a reference check, so matching content counts as
                // equal.
                result = (this == other);
            }
            return result;
        }

        /// <summary>
        /// Hash code function.
        /// </summary>
        /// <returns>
        /// Hash code for this OCA object.
        /// A null OCA object always returns a hash code of zero.
        /// </returns>
        public override sealed int GetHashCode()
        {
            int rtn = 0;
            // Fields are XORed together, so two fields with the same hash cancel to zero. Every
            // field here, including those inherited from the base, must stay in the hash for equal
            // objects to hash alike.
            rtn ^= this.SdpVersion.GetHashCode();
            rtn ^= this.SessionID.GetHashCode();
            rtn ^= this.SessionVersion.GetHashCode();
            rtn ^= this.TimeToLive.GetHashCode();
            rtn ^= this.PacketTime.GetHashCode();
            rtn ^= this.Offset.GetHashCode();
            rtn ^= this.LinkOffset.GetHashCode();
            rtn ^= this.PayloadType.GetHashCode();
            // UserName, OriginAddress and the other inherited members are dereferenced without a
            // null check, so a null member would throw here.
            rtn ^= this.UserName.GetHashCode();
            rtn ^= this.OriginAddress.GetHashCode();
            rtn ^= this.SessionName.GetHashCode();
            rtn ^= this.DestinationAddress.GetHashCode();
            rtn ^= this.MediaLabel.GetHashCode();
            GC.KeepAlive(this);
            return rtn;
        }

        /// <summary>
        /// Native Interface Pointer Accessor
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        internal global::OmneoMediaStreamParametersSt2110* op_Implicit()
        {
            // Returns the base pointer reinterpreted as this type, without ownership.
            return (global::OmneoMediaStreamParametersSt2110*)this.Native;
        }

        /// <summary>
        /// Native Interface Creator.
        /// The user is required to call Dispose on the returned object to prevent memory leaks.
        /// </summary>
        /// <param name="value">Native Interface Pointer</param>
        public static explicit operator OmneoMediaStreamParametersSt2110(void* value)
        {
            // The doc comment requires the caller to dispose of the returned wrapper.
            return new OmneoMediaStreamParametersSt2110((global::OmneoMediaStreamParametersSt2110*)value);
        }

        /// <summary>
        /// Inequality operator
        /// </summary>
        /// <param name="lhs">Left-hand-side operand</param>
        /// <param name="rhs">Right-hand-side operand</param>
        /// <returns>
        /// True if the operands are not equal; otherwise, false.
        /// A null operand is not equal to anything other than null.
        /// </returns>
        [System.Runtime.CompilerServices.SpecialName]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public static bool operator !=(global::Ixdalin.Omneo.DataTypes.OmneoMediaStreamParametersSt2110 lhs, global::Ixdalin.Omneo.DataTypes.OmneoMediaStreamParametersSt2110 rhs)
        {
            // Defined as the negation of ==, so both operators always agree.
            bool result = !(lhs == rhs);
            return result;
        }
    }
}
