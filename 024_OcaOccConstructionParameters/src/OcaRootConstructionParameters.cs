using System;
using System.Runtime.Serialization;

namespace Oca.Occ.ConstructionParameters
{
    /// <summary>
    /// Base of the construction-parameters classes: owns the native parameters struct that the derived
    /// classes create and read through <see cref="Native"/>.
    /// </summary>
    [Serializable]
    public abstract unsafe class OcaRootConstructionParameters : ISerializable
    {
        [NonSerialized]
        private global::OcaRootConstructionParameters* m_native;

        protected OcaRootConstructionParameters()
        {
        }

        /// <summary>Restores the native struct from the "byteStream" (OCP.1 encoding) written by <see cref="GetObjectData"/>.</summary>
        protected OcaRootConstructionParameters(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }
            m_native = global::OcaRootConstructionParameters.Decode(GetType(), (byte[])info.GetValue("byteStream", typeof(byte[])));
        }

        ~OcaRootConstructionParameters()
        {
            DeleteNative();
        }

        internal global::OcaRootConstructionParameters* Native
        {
            get { return m_native; }
            set { m_native = value; }
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }
            info.AddValue("byteStream", global::OcaRootConstructionParameters.Encode(m_native));
            GC.KeepAlive(this);
        }

        /// <summary>Hands the native struct to the caller, who deletes it.</summary>
        internal global::OcaRootConstructionParameters* ReleaseNative()
        {
            global::OcaRootConstructionParameters* native = m_native;
            m_native = null;
            return native;
        }

        internal void DeleteNative()
        {
            global::OcaRootConstructionParameters.Delete(ReleaseNative());
        }
    }
}
