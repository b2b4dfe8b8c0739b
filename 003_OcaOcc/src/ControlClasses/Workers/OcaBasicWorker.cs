using System;

namespace Oca.Occ.ControlClasses.Workers
{
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Library;
    using Oca.Occ.DataTypes.BlockMatrix;
    using Oca.HostInterface.Interfaces;
    /// <summary>
    /// Container class for OcaBasicWorker types.
    /// </summary>
    /// <remarks>
    /// <para>
    /// This class is no longer used since AES70-2018. It is retained to stay backwards compatibility.
    /// </para>
    /// <para>
    /// Since the class trigger mechanism directly calls the wrapper class regardless of the implementation class,
    /// the constructor and member functions being called via the trigger mechanism should never take desired managed
    /// classes, but instead always be supplied with native pointers. This is necessary since at the time of a class trigger
    /// the managed instance is being constructed, so it cannot, even if it were possible, be used yet.
    /// </para>
    /// </remarks>

    [Obsolete("This control class is no longer used since AES70-2018. It is retained for backwards compatibility.")]
    public abstract unsafe class OcaBasicWorker : OcaRoot, BlockMatrix.IOcaBlockObject
    {
        #region Member Functions

        /// <summary>
        /// Deletes the specified port object from the block
        /// </summary>
        /// <param name="id"></param>
        /// <returns>Status</returns>
        /// <remarks>
        /// AES70-2015, section 15.7.11.10.
        /// </remarks>
        public unsafe OcaStatus DeletePort(OcaPortID id)
        {
            // The port ID is passed as a native pointer, so null is rejected before the call.
            if (null == id)
            {
                throw new ArgumentNullException("id");
            }

            OcaStatus ret;
            try
            {
                ret = (OcaStatus)((global::OcaBasicWorker*)Native)->DeletePort(
                        id.op_Implicit()
                        );
            }
            finally
            {
                // The port ID must stay reachable while native code reads it.
                GC.KeepAlive(id);
                GC.KeepAlive(this);
            }
            return ret;
        }

        #endregion // Member Functions


        /// <summary>
        /// For creating instances via the ClassTrigger mechanism.
        /// </summary>
        /// <param name="native"></param>
        private protected unsafe OcaBasicWorker(global::OcaBasicWorker* native) : base((global::OcaRoot*)native)
        {
        }

        /// <summary>
        /// For creating descendant instances from managed code only.
        /// </summary>
        protected OcaBasicWorker()
        {
        }
    }
}
