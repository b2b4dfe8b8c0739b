/*
 * Wraps a native time source: setters and Reset forward to Module1 functions, with Native cast to
 * the time source's native type, and return the native status as OcaStatus. Enum arguments pass
 * unchanged. The two string-like arguments are null-checked, converted with op_Implicit to native
 * pointers and kept alive with the wrapper for the length of the call.
 */
using System;
using System.Runtime.CompilerServices;

namespace Oca.Occ.ControlClasses.Agents
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Clocking;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Network.MediaCoding;
    public unsafe abstract class OcaTimeSource : OcaAgent
    {
        public OcaStatus SetProtocol(OcaTimeProtocol protocol)
        {
            OcaStatus ret;
            ret = (OcaStatus)Module1.ocaTimeSource_SetProtocol_Cli((global::OcaTimeSource*) this.Native, protocol);
            GC.KeepAlive(this);
            return ret;
        }

        public OcaStatus SetParameters(OcaSDPString parameters)
        {
            OcaStatus ret;
            // A null argument throws before any native work, so op_Implicit is never applied to
            // null.
            if (null == parameters)
            {
                throw new ArgumentNullException("parameters");
            }
            ret = (OcaStatus)Module1.ocaTimeSource_SetParameters_Cli((global::OcaTimeSource*) this.Native, (global::OcaSDPString*) parameters.op_Implicit());
            // The parameters object is kept alive along with this, because the native call
            // receives a pointer obtained from it.
            GC.KeepAlive(parameters);
            GC.KeepAlive(this);
            return ret;
        }

        public OcaStatus SetReferenceType(OcaTimeReferenceType referenceType)
        {
            OcaStatus ret;
            ret = (OcaStatus)Module1.ocaTimeSource_SetReferenceType_Cli((global::OcaTimeSource*) this.Native, referenceType);
            GC.KeepAlive(this);
            return ret;
        }

        public OcaStatus SetReferenceID(OcaString id)
        {
            OcaStatus ret;
            // Same guard as SetParameters: a null id stops here with ArgumentNullException.
            if (null == id)
            {
                throw new ArgumentNullException("id");
            }
            ret = (OcaStatus)Module1.ocaTimeSource_SetReferenceID_Cli((global::OcaTimeSource*) this.Native, (global::OcaString*) id.op_Implicit());
            GC.KeepAlive(id);
            GC.KeepAlive(this);
            return ret;
        }

        public OcaStatus Reset()
        {
            OcaStatus ret;
            // No input besides the native pointer, so this is the only KeepAlive needed.
            ret = (OcaStatus)Module1.ocaTimeSource_Reset_Cli((global::OcaTimeSource*) this.Native);
            GC.KeepAlive(this);
            return ret;
        }

        /// <summary>
        /// Protected constructor, as this class is abstract.
        /// </summary>
        private protected OcaTimeSource(global::OcaTimeSource* native) : base((global::OcaAgent*) native)
        {
        }

        
        /// <summary>
        /// Protected constructor, as this class is abstract.
        /// </summary>
        protected OcaTimeSource()
        {
        }
    }
}
