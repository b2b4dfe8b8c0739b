using System;
using System.Collections.Generic;

namespace Oca.Occ.ControlClasses.Workers.BlockMatrix
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.BlockMatrix;
    using Oca.Occ.DataTypes.Framework;
    using Oca.HostInterface.Interfaces;
    using Oca.Ocf.Interfaces;
    /// <summary>
    /// Container class for OcaReusableBlock types.
    /// </summary>
    /// <remarks>
    /// <para>
    /// Since the class trigger mechanism directly calls the wrapper class regardless of the implementation class,
    /// the constructor and member functions being called via the trigger mechanism should never take desired managed
    /// classes, but instead always be supplied with native pointers. This is necessary since at the time of a class trigger
    /// the managed instance is being constructed, so it cannot, even if it were possible, be used yet.
    /// </para>
    /// </remarks>
    public unsafe class OcaReusableBlock : OcaBlock
    {
        #region Constructors
        /// <summary>
        /// For creating instances via the ClassTrigger mechanism.
        /// </summary>
        private protected unsafe OcaReusableBlock(global::OcaReusableBlock* native) : base((global::OcaBlock*)native)
        {
        }

        /// <summary>
        /// For creating descendant instances from managed code only.
        /// </summary>
        protected OcaReusableBlock()
        {
        }
        #endregion // Constructors

        /// <summary>
        /// Repeats the root-block guard from OcaBlock: reusable blocks may not use object number
        /// 100 or type 1.
        /// </summary>
        private static void CheckConstructorArguments(OcfHostInterface ocfHostInterface, IOcaDirector director, OcaONo objectNumber, OcaBoolean lockable, OcaString role, IList<OcaPort> ports, OcaONo type, OcaGlobalBlockTypeIdentifier globalType, IDictionary<OcaProtoONo, OcaONo> oNoMap)
        {
            if (100u == (uint)objectNumber)
            {
                throw new ArgumentOutOfRangeException("objectNumber", "Root block can only be addressed via the RootBlock property");
            }

            if (1u == (uint)type)
            {
                throw new ArgumentOutOfRangeException("type", "Root block can only be addressed via the RootBlock property");
            }
        }
    }
}
