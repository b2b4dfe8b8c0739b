using System;

namespace Oca.Occ.ControlClasses.Workers.BlockMatrix
{
    using Oca.Occ.DataTypes.BlockMatrix;
    using Oca.Occ.DataTypes.Framework;
    using Oca.HostInterface.Interfaces;
    using Oca.Occ.DataTypes;
    /// <summary>
    /// Container class for OcaBlockFactory types.
    /// </summary>
    /// <remarks>
    /// <para>
    /// Since the class trigger mechanism directly calls the wrapper class regardless of the implementation class,
    /// the constructor and member functions being called via the trigger mechanism should never take desired managed
    /// classes, but instead always be supplied with native pointers. This is necessary since at the time of a class trigger
    /// the managed instance is being constructed, so it cannot, even if it were possible, be used yet.
    /// </para>
    /// </remarks>
    public abstract unsafe class OcaBlockFactory : OcaWorker
    {
        /// <summary>
        /// Method to undefine a proto port
        /// </summary>
        /// <param name="protoPortID"></param>
        /// <returns>Status</returns>
        /// <remarks>
        /// AES70-2015, section 15.5.11.12.
        /// </remarks>
        public unsafe OcaStatus UndefineProtoPort(OcaProtoPortID protoPortID)
        {
            // The ID is cast to a native pointer, so null is rejected first.
            if (null == protoPortID)
            {
                throw new ArgumentNullException("protoPortID");
            }

            OcaStatus ret;
            try
            {
                ret = (OcaStatus)((global::OcaBlockFactory*)Native)->UndefineProtoPort(
                        protoPortID.op_Implicit()
                        );
            }
            finally
            {
                // The ID must stay reachable until the native call has finished reading it.
                GC.KeepAlive(protoPortID);
                GC.KeepAlive(this);
            }
            return ret;
        }

        /// <summary>
        /// Method to undefine a proto member
        /// </summary>
        /// <param name="protoObjectNumber"></param>
        /// <returns>Status</returns>
        /// <remarks>
        /// AES70-2015, section 15.5.11.13.
        /// </remarks>
        public unsafe OcaStatus UndefineProtoMember(OcaProtoONo protoObjectNumber)
        {
            OcaStatus ret;

            try
            {
                // The proto object number is a value type, so there is no null check and only this
                // instance needs KeepAlive.
                ret = (OcaStatus)((global::OcaBlockFactory*)Native)->UndefineProtoMember(
                        (uint)protoObjectNumber
                        );
            }
            finally
            {
                GC.KeepAlive(this);
            }
            return ret;
        }


        /// <summary>
        /// Method to undefine a proto signal path
        /// </summary>
        /// <param name="idx"></param>
        /// <returns>Status</returns>
        /// <remarks>
        /// AES70-2015, section 15.5.11.14.
        /// </remarks>
        public unsafe OcaStatus UndefineProtoSignalPath(OcaUint16 idx)
        {
            OcaStatus ret;
            try
            {
                // The index is narrowed to ushort; a missing index is reported through the
                // returned status.
                ret = (OcaStatus)((global::OcaBlockFactory*)Native)->UndefineProtoSignalPath(
                        (ushort)idx
                        );
            }
            finally
            {
                GC.KeepAlive(this);
            }
            return ret;
        }

        /// <summary>
        /// Method to set the factory's block globaltype
        /// </summary>
        /// <param name="globalType"></param>
        /// <returns>Status</returns>
        /// <remarks>
        /// AES70-2015, section 15.5.11.15.
        /// </remarks>
        public unsafe OcaStatus SetGlobalType(OcaGlobalBlockTypeIdentifier globalType)
        {
            // The global type is passed as a native pointer, so null must not reach the call.
            if (null == globalType)
            {
                throw new ArgumentNullException("globalType");
            }

            OcaStatus ret;
            try
            {
                ret = (OcaStatus)((global::OcaBlockFactory*)Native)->SetGlobalType(
                        globalType.op_Implicit()
                        );
            }
            finally
            {
                // Both the argument and this instance stay alive for the length of the native
                // call.
                GC.KeepAlive(globalType);
                GC.KeepAlive(this);
            }
            return ret;
        }

        /// <summary>
        /// For creating instances via the ClassTrigger mechanism.
        /// </summary>
        /// <param name="native"></param>
        private protected unsafe OcaBlockFactory(global::OcaBlockFactory* native) : base((global::OcaWorker*)native)
        {
        }

        /// <summary>
        /// For creating descendant instances from managed code only.
        /// </summary>
        protected OcaBlockFactory()
        {
        }
    }
}
