/*
 * Wraps a native OcaMediaClockRate object in a managed class that can be serialized and compared.
 * Each instance holds one pointer in m_native. A constructor either adopts a given pointer or
 * builds a new native object through fnew and fuc on __OcaMediaClockRateHelper. The getters and
 * GetObjectData then read through that pointer, and the equality operators hand it to the helper's
 * fui. Dispose calls fud, deletes the pointer and zeroes m_native.
 */
namespace Oca.Occ.DataTypes.Clocking
{
    using System;
    using System.Runtime.Serialization;
    using Oca.Occ.DataTypes.Helpers;
    using System.Security;
    using System.Runtime.InteropServices;
    using System.Runtime.ExceptionServices;

    [global::System.Serializable()]
    public sealed partial class OcaMediaClockRate
         : ISerializable
         , IEquatable<OcaMediaClockRate>
    {
        /// <summary>
        /// This is the class's only state: the native object's address. It is zero before a
        /// constructor sets it and after Dispose. Dispose deletes whatever is stored here, so an
        /// instance owns the pointer it holds.
        /// </summary>
        [SecurityCritical()]
        unsafe global::OcaMediaClockRate* m_native;

        /// <summary>
        /// Adopts the pointer as given, without copying the native object. The explicit void*
        /// conversion creates instances through this constructor.
        /// </summary>
        unsafe internal OcaMediaClockRate(global::OcaMediaClockRate* value)
        {
            m_native = value;
        }

        unsafe public OcaMediaClockRate(OcaMediaClockRate source)
        {
            m_native = (global::OcaMediaClockRate*)0;
            if(null == (object)source) throw new ArgumentNullException("source");
            // fnew supplies a handle that fuc uses to build a copy of source's native object.
            // Owner is cleared only after fuc has returned and m_native is set, so if fuc throws,
            // the handle is disposed with its Owner still in place.
            using(SafeDeleteHandle<global::OcaMediaClockRate> releaseNew0 = __OcaMediaClockRateHelper.fnew())
            {
            m_native = __OcaMediaClockRateHelper.fuc(releaseNew0, source.m_native);
            releaseNew0.Owner = IntPtr.Zero;
            }
            // Keeps source reachable until fuc has finished using its pointer.
            global::System.GC.KeepAlive(source);
            global::System.GC.KeepAlive(this);
        }

        unsafe public OcaMediaClockRate(Oca.Occ.DataTypes.Worker.OcaFrequency nominalRate, Oca.Occ.DataTypes.Worker.OcaFrequency pullRange, OcaFloat32 accuracy, OcaFloat32 jitterMax)
        {
            m_native = (global::OcaMediaClockRate*)0;
            using(SafeDeleteHandle<global::OcaMediaClockRate> releaseNew0 = __OcaMediaClockRateHelper.fnew())
            {
            // The four managed values are cast to float before they are passed to the native
            // constructor.
            m_native = __OcaMediaClockRateHelper.fuc(releaseNew0, (float)nominalRate, (float)pullRange, (float)accuracy, (float)jitterMax);
            releaseNew0.Owner = IntPtr.Zero;
            }
            global::System.GC.KeepAlive(this);
        }

        public unsafe Oca.Occ.DataTypes.Worker.OcaFrequency NominalRate
        {
            get
            {
                // Each read asks the native object again through fue, and nothing is cached on the
                // managed side. The same holds for the other three getters.
                var _result = (Oca.Occ.DataTypes.Worker.OcaFrequency)m_native->fue();
                global::System.GC.KeepAlive(this);
                return _result;
            }
        }

        public unsafe Oca.Occ.DataTypes.Worker.OcaFrequency PullRange
        {
            get
            {
                var _result = (Oca.Occ.DataTypes.Worker.OcaFrequency)m_native->fuf();
                global::System.GC.KeepAlive(this);
                return _result;
            }
        }

        public unsafe OcaFloat32 Accuracy
        {
            get
            {
                var _result = (OcaFloat32)m_native->fug();
                global::System.GC.KeepAlive(this);
                return _result;
            }
        }

        public unsafe OcaFloat32 JitterMax
        {
            get
            {
                var _result = (OcaFloat32)m_native->fuh();
                global::System.GC.KeepAlive(this);
                return _result;
            }
        }

        [return:MarshalAs(UnmanagedType.U1)]
        public sealed override bool Equals(object obj)
        {
            // as yields null for any object that is not an OcaMediaClockRate, so the typed Equals
            // then returns false.
            return Equals(obj as OcaMediaClockRate);
        }
        
        [return:MarshalAs(UnmanagedType.U1)]
        public bool Equals(OcaMediaClockRate other)
        {
            return (null != (object)other) && (this == other);
        }

        public sealed override int GetHashCode()
        {
            // XORs the four getter hashes, starting from 0, so their order does not matter and
            // equal hashes cancel: component hashes 5, 5, 3 and 0 combine to 3. Computing the hash
            // makes four native reads.
            var _result = 0
                ^ NominalRate.GetHashCode()
                ^ PullRange.GetHashCode()
                ^ Accuracy.GetHashCode()
                ^ JitterMax.GetHashCode()
                ;
            
            global::System.GC.KeepAlive(this);
            return _result;
        }
        
        [SecurityCritical()]
        unsafe public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if(null == info) throw new ArgumentNullException("info");
            using (var _writer = new SerializationWriter())
            {
                // fuk writes the native object's bytes into the writer. The buffer is read and
                // stored under the key byteStream before the using block disposes the writer.
                m_native->fuk(SerializationWriter.Destination, _writer.Writer);
                info.AddValue("byteStream",_writer.GetBuffer());
            }
            global::System.GC.KeepAlive(this);
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        unsafe internal global::OcaMediaClockRate* op_Implicit()
        {
            return m_native;
        }

        unsafe public static explicit operator OcaMediaClockRate(void* value)
        {
            return new OcaMediaClockRate((global::OcaMediaClockRate*)value);
        }

        [return:MarshalAs(UnmanagedType.U1)]
        unsafe public static bool operator ==(OcaMediaClockRate lhs, OcaMediaClockRate rhs)
        {
            // Two nulls give true and a single null gives false. fui compares the native objects
            // only when both sides are present.
            var _result = false;
            if(null != (object)lhs)
            {
                if(null != (object)rhs)
                {
                    _result = __OcaMediaClockRateHelper.fui(lhs.m_native, rhs.m_native);
                }
            }
            else
            {
                _result = (null == (object)rhs);
            }
            
            global::System.GC.KeepAlive(lhs);
            global::System.GC.KeepAlive(rhs);
            return _result;
        }

        [return:MarshalAs(UnmanagedType.U1)]
        unsafe public static bool operator !=(OcaMediaClockRate lhs, OcaMediaClockRate rhs)
        {
            return !(lhs == rhs);
        }

        [SecurityCritical()]
        unsafe void Dispose()
        {
            // A zero pointer is skipped, and m_native is zeroed afterwards, so a second call does
            // nothing.
            global::OcaMediaClockRate* ptr = m_native;
            if(ptr != (global::OcaMediaClockRate*)0)
            {
                ptr->fud();
                __OcaMediaClockRateHelper.delete(ptr);
            }
            
            m_native = (global::OcaMediaClockRate*)0;
        }

        [HandleProcessCorruptedStateExceptions()]
        protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // disposing is ignored, so both paths release the native object in the same way.
            Dispose();
        }
    }

}
