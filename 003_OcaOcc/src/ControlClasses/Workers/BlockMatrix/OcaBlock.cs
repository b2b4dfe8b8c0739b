using System;
using System.Runtime.ConstrainedExecution;

namespace Oca.Occ.ControlClasses.Workers.BlockMatrix
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.BlockMatrix;
    using Oca.Occ.DataTypes.Library;
    using Oca.HostInterface.Interfaces;
    using Oca.Ocf.Interfaces;
    /// <summary>
    /// Container class for BlockMatrix objects.
    /// </summary>
    /// <remarks>
    /// <para>
    /// See AES70-2015, section 15.2.
    /// </para>
    /// <para>
    /// Since the class trigger mechanism directly calls the wrapper class regardless of the implementation class,
    /// the constructor and member functions being called via the trigger mechanism should never take desired managed
    /// classes, but instead always be supplied with native pointers. This is necessary since at the time of a class trigger
    /// the managed instance is being constructed, so it cannot, even if it were possible, be used yet.
    /// </para>
    /// </remarks>
    public partial class OcaBlock : OcaWorker, IOcaBlock
    {
        #region Constructors

        /// <summary>
        /// For creating instances via the ClassTrigger mechanism.
        /// </summary>
        /// <param name="native"></param>
        internal unsafe OcaBlock(global::OcaBlock* native) : base((global::OcaWorker*)native)
        {
        }

        /// <summary>
        /// For creating descendant instances from managed code only.
        /// </summary>
        protected OcaBlock()
        {
        }

        #endregion // Constructors

        /// <summary>
        /// The well-known object number of the Root Block
        /// </summary>
        /// <remarks>
        /// <para>
        /// AES70-2020, section 15.2.2.2.
        /// </para>
        /// </remarks>
        public static OcaONo RootBlockObjectNumber { get { return (OcaONo)100u; } }

        /// <summary>
        /// The type field of the Root Block
        /// </summary>
        /// <remarks>
        /// <para>
        /// AES70-2020, section 15.2.2.2.
        /// </para>
        /// </remarks>
        public static OcaONo RootBlockType { get { return (OcaONo)1u; } }

        /// <summary>
        /// Returns the Root Block object.
        /// </summary>
        /// <seealso cref="OcaDirector.RootBlock"/>
        [Obsolete("Use the OcaDirector to retrieve the root block instance.")]
        public static OcaBlock RootBlock
        {
            get
            {
                // DirectorInstance.Director is read once into a local, so the null check and the
                // RootBlock read below both use the same director instance.
                IOcaDirector director = DirectorInstance.Director;
                if (null == director)
                {
                    // Without a director there is no root block to return, so this throws rather
                    // than returning null.
                    throw new InvalidOperationException("An instance should first be created via an OcaDirector");
                }

                // The as-cast yields null, not an exception, when the director's root block is not
                // an OcaBlock wrapper.
                return director.RootBlock as OcaBlock;
            }
        }

        #region Member Functions

        /// <summary>
        /// Deletes the specified member block object from the block
        /// </summary>
        /// <param name="objectNumber"></param>
        /// <returns>Status</returns>
        /// <remarks>
        /// AES70-2015, section 15.2.4.6.
        /// </remarks>
        public unsafe OcaStatus DeleteMember(OcaONo objectNumber)
        {
            OcaStatus status;
            try
            {
                // The native call's result is cast directly to OcaStatus; this wrapper adds no
                // check of its own on the object number.
                status = (OcaStatus)((global::OcaBlock*)Native)->DeleteMember(
                  (uint)objectNumber
                );
            }
            finally
            {
                // KeepAlive keeps this wrapper, and with it the native object behind Native, from
                // being collected or finalized while the native call is still running.
                GC.KeepAlive(this);
            }
            return status;
        }

        /// <summary>
        /// Deletes the specified signal path from the block
        /// </summary>
        /// <remarks>
        /// AES70-2015, section 15.2.4.6.
        /// </remarks>
        public unsafe OcaStatus DeleteSignalPath(OcaUint16 idx, OcaBoolean force)
        {
            OcaStatus ret;
            try
            {
                // force is passed to the native DeleteSignalPath unchanged; idx is narrowed to
                // ushort before the call.
                ret = (OcaStatus)((global::OcaBlock*)Native)->DeleteSignalPath(
                    (ushort)idx,
                    (bool)force);
            }
            finally
            {
                GC.KeepAlive(this);
            }
            return ret;
        }

        /// <summary>
        /// Applies the parameter set identified by given library volume identifier.
        /// </summary>
        /// <remarks>
        /// AES70-2015, section 15.2.4.11.
        /// </remarks>
        public unsafe OcaStatus ApplyParamSet(OcaLibVolIdentifier identifier)
        {
            // The identifier is cast to a native pointer below, so null is rejected here before it
            // can reach native code.
            if (null == identifier)
            {
                throw new ArgumentNullException("identifier");
            }

            OcaStatus ret;
            try
            {
                ret = (OcaStatus)((global::OcaBlock*)Native)->ApplyParamSet(
                        identifier.op_Implicit()
                        );
            }
            finally
            {
                // Both the argument and this instance must stay reachable until the native call
                // returns, because native code is using pointers taken from both.
                GC.KeepAlive(identifier);
                GC.KeepAlive(this);
            }
            return ret;
        }

        /// <summary>
        /// Stores the current parameter set in the library volume identified by given library volume identifier.
        /// </summary>
        /// <remarks>
        /// AES70-2015, section 15.2.4.12.
        /// </remarks>
        public unsafe OcaStatus StoreCurrentParamSetData(OcaLibVolIdentifier libVolIdentifier)
        {
            // Null is rejected for the same reason as in ApplyParamSet: the argument is cast to a
            // native pointer.
            if (null == libVolIdentifier)
            {
                throw new ArgumentNullException("libVolIdentifier");
            }

            OcaStatus ret;
            try
            {
                ret = (OcaStatus)((global::OcaBlock*)Native)->StoreCurrentParamSetData(
                        libVolIdentifier.op_Implicit()
                        );
            }
            finally
            {
                GC.KeepAlive(libVolIdentifier);
                GC.KeepAlive(this);
            }
            return ret;
        }

        /// <summary>
        /// Adds the Oca Object to the block
        /// </summary>
        /// <remarks>
        /// <para>
        /// This member is not part of the AES70 standard.
        /// </para>
        /// </remarks>
        [Obsolete("Use the Oca.Ocf.Interfaces.IOcaBlock.AddObject method.")]
        public OcaBoolean AddObject(OcaRoot @object)
        {
            // Anything that does not implement IOcaBlockObject, null included, is not passed on
            // and yields false.
            OcaBoolean result = (OcaBoolean)false;

            // The pattern match sends the call to the IOcaBlockObject overload, which does the
            // real native add.
            if (@object is Oca.Ocf.Interfaces.IOcaBlockObject block)
            {
                result = AddObject(block);
            }
            return result;
        }

        /// <summary>
        /// Adds the specified object to the block member objects list to be owned.
        /// </summary>
        /// <returns>False if the specified object does not have a valid object
        /// number, if an object with the same object number is already a member
        /// of the block, or if the object is already owned by another container.</returns>
        /// <remarks>
        /// AES70-2015, section 15.2.4.7.
        /// </remarks>
        public unsafe OcaBoolean AddObject(Oca.Ocf.Interfaces.IOcaBlockObject @object)
        {
            // The argument is cast to a native IOcaBlockObject pointer, so null must be rejected
            // before that cast.
            if (null == @object)
            {
                throw new ArgumentNullException("object");
            }

            // The native add reports failure by returning false rather than throwing; the returned
            // summary lists the cases.
            var ret = (bool)((global::OcaBlock*)Native)->AddObject(
                (global::IOcaBlockObject*)((OcaRoot)@object).NativeRoot
                );
            // These KeepAlive calls are not in a finally block, so an exception thrown by the
            // native call skips them.
            GC.KeepAlive(@object);
            GC.KeepAlive(this);

            var result = (OcaBoolean)ret;
            GC.KeepAlive(this);
            return result;
        }


        /// <summary>
        /// Removes a member from the block's list of named objects
        /// </summary>
        /// <remarks>
        /// AES70-2015, section 15.2.4.8.
        /// </remarks>
        public unsafe void RemoveObject(OcaONo oNo)
        {
            ((global::OcaBlock*)Native)->RemoveObject(
                (uint)oNo
                );
            // RemoveObject returns nothing, so the caller cannot tell whether the object number
            // was a member.
            GC.KeepAlive(this);
        }


        /// <summary>
        /// Returns a new and unique object number for use by a new object
        /// </summary>
        /// <remarks>
        /// AES70-2015, section 15.2.4.9.
        /// </remarks>
        public unsafe OcaONo GetNewObjectNumberFromRootBlock()
        {
            OcaONo result;

            {
                // The native result is converted to OcaONo only after the call returns; the
                // KeepAlive calls keep this instance reachable until then.
                var ret = ((global::OcaBlock*)Native)->GetNewObjectNumberFromRootBlock();
                GC.KeepAlive(this);
                result = (OcaONo)ret;
            }
            GC.KeepAlive(this);
            return result;
        }


        /// <summary>
        /// Returns a new and unique object number from the root block
        /// </summary>
        /// <seealso cref="GetNewObjectNumberFromRootBlock"/>
        [Obsolete("Use the instance method GetNewObjectNumberFromRootBlock.")]
        public static OcaONo GetNewObjectNumber()
        {
            // OcaONo.Invalid is what is returned if no root block can be obtained.
            OcaONo result = OcaONo.Invalid;

            // Reading RootBlock throws InvalidOperationException when there is no director, so
            // that case never reaches the null check.
            OcaBlock rootBlock = RootBlock;
            if(null != rootBlock)
            {
                result = rootBlock.GetNewObjectNumberFromRootBlock();
            }
            return result;
        }
        #endregion // Member Functions

        /// <summary>
        /// Shared argument check for block construction; object number 100 and type 1 belong to the
        /// root block and are rejected here.
        /// </summary>
        private static void CheckConstructorArguments(OcfHostInterface ocfHostInterface, IOcaDirector director, OcaONo objectNumber, OcaBoolean lockable, OcaString role, System.Collections.Generic.IList<OcaPort> ports, OcaONo type)
        {
            // 100 matches RootBlockObjectNumber above, so a second block cannot claim the root
            // block's object number.
            if(100u == (uint)objectNumber)
            {
                throw new ArgumentOutOfRangeException("objectNumber", "Root block can only be addressed via the RootBlock property");
            }

            // 1 matches RootBlockType above.
            if(1u == (uint)type)
            {
                throw new ArgumentOutOfRangeException("type", "Root block can only be addressed via the RootBlock property");
            }
        }
    }
}
