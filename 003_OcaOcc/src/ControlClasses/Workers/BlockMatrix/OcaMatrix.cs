using System;
using System.Runtime.ConstrainedExecution;

namespace Oca.Occ.ControlClasses.Workers.BlockMatrix
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.BlockMatrix;
    using Oca.Occ.DataTypes.Framework;
    using Oca.HostInterface.Interfaces;
    using Oca.Ocf.Interfaces;
    /// <summary>
    /// Container class for OcaMatrix types.
    /// </summary>
    /// <remarks>
    /// <para>
    /// Since the class trigger mechanism directly calls the wrapper class regardless of the implementation class,
    /// the constructor and member functions being called via the trigger mechanism should never take desired managed
    /// classes, but instead always be supplied with native pointers. This is necessary since at the time of a class trigger
    /// the managed instance is being constructed, so it cannot, even if it were possible, be used yet.
    /// </para>
    /// </remarks>
    /// <seealso cref="OcaBlock">OcaBlock</seealso>
    public unsafe class OcaMatrix : OcaWorker
    {
        #region Constructors
        /// <summary>
        /// For creating instances via the ClassTrigger mechanism.
        /// </summary>
        private protected unsafe OcaMatrix(global::OcaMatrix* native) : base((global::OcaWorker*)native)
        {
        }

        /// <summary>
        /// For creating descendant instances from managed code only.
        /// </summary>
        protected OcaMatrix()
        {
        }

        /// <summary>
        /// Creates a matrix with the given size limits and default port counts per channel.
        /// </summary>
        public unsafe OcaMatrix(OcfHostInterface ocfHostInterface, IOcaDirector director, OcaONo objectNumber, OcaString role, OcaMatrixCoordinate minXSize, OcaMatrixCoordinate maxXSize, OcaMatrixCoordinate minYSize, OcaMatrixCoordinate maxYSize, OcaUint8 defaultPortsPerChannelInput, OcaUint8 defaultPortsPerChannelOutput)
        {
            // constructed becomes true only once Native is assigned; if any step before that
            // throws, the outer finally disposes the partly built wrapper.
            bool constructed = false;
            try
            {
                if (null == ocfHostInterface)
                {
                    throw new ArgumentNullException("ocfHostInterface");
                }

                if (null == director)
                {
                    throw new ArgumentNullException("director");
                }

                if (null == role)
                {
                    throw new ArgumentNullException("role");
                }

                // The size checks run before any native allocation, so invalid bounds leave
                // nothing to free.
                CheckConstructorArguments(ocfHostInterface, director, objectNumber, role, minXSize, maxXSize, minYSize, maxYSize, defaultPortsPerChannelInput, defaultPortsPerChannelOutput);

                // The size passed here must match the one passed to Module1.delete below; both are
                // 288.
                global::OcaMatrix* allocated = (global::OcaMatrix*)Module1.@new(288ul);
                bool initialized = false;
                global::OcaMatrix* native;
                try
                {
                    // If allocation returned null, native becomes null and no construction is
                    // attempted.
                    native = (null != allocated)
                        ? Module1.OcaMatrixConstruct(
                            allocated,
                            ocfHostInterface.op_Implicit(),
                            director.op_Implicit(),
                            (uint)objectNumber,
                            role.op_Implicit(),
                            (ushort)minXSize,
                            (ushort)maxXSize,
                            (ushort)minYSize,
                            (ushort)maxYSize,
                            (byte)defaultPortsPerChannelInput,
                            (byte)defaultPortsPerChannelOutput)
                        : null;
                    // initialized is set only if construction returned normally; if it threw, the
                    // finally block frees the raw allocation.
                    initialized = true;
                }
                finally
                {
                    if (!initialized)
                    {
                        Module1.delete((void*)allocated, 288ul);
                    }
                }

                // Native is assigned only after construction has succeeded, so a failed
                // constructor never leaves a dangling pointer in the wrapper.
                Native = (global::OcaRoot*)native;
                GC.KeepAlive(ocfHostInterface);
                GC.KeepAlive(director);
                GC.KeepAlive(role);
                GC.KeepAlive(this);
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    // Dispose(true) on the base releases any state the base class acquired before
                    // construction failed.
                    base.Dispose(true);
                }
            }
        }
        #endregion // Constructors

        #region Matrix specific member functions

        /// <summary>
        /// Sets the matrix current cell to the specified coordinates
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns>Status</returns>
        /// <remarks>
        /// AES70-2015, section 15.6.11.1.
        /// </remarks>
        public unsafe OcaStatus SetCurrentXY(OcaMatrixCoordinate x, OcaMatrixCoordinate y)
        {
            OcaStatus ret;
            try
            {
                // The constant 1 is always passed as the first native argument; only x and y come
                // from the caller.
                ret = (OcaStatus)((global::OcaMatrix*)Native)->SetCurrentXY(
                        1,
                        (ushort)x,
                        (ushort)y
                        );
            }
            finally
            {
                GC.KeepAlive(this);
            }
            return ret;
        }


        /// <summary>
        /// Sets the matrix size to the specified minimum dimensions
        /// </summary>
        /// <param name="xSize"></param>
        /// <param name="ySize"></param>
        /// <returns>Status</returns>
        /// <remarks>
        /// AES70-2015, section 15.6.11.2.
        /// </remarks>
        public unsafe OcaStatus SetSize(OcaMatrixCoordinate xSize, OcaMatrixCoordinate ySize)
        {
            OcaStatus ret;
            try
            {
                // The sizes are narrowed to ushort with no range check in this wrapper; the native
                // side returns the status.
                ret = (OcaStatus)((global::OcaMatrix*)Native)->SetSize(
                        (ushort)xSize,
                        (ushort)ySize
                        );
            }
            finally
            {
                GC.KeepAlive(this);
            }
            return ret;
        }


        /// <summary>
        /// Sets the specified member object number at the given coordinates
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="memberONo"></param>
        /// <returns>Status</returns>
        /// <remarks>
        /// AES70-2015, section 15.6.11.3.
        /// </remarks>
        public unsafe OcaStatus SetMember(OcaMatrixCoordinate x, OcaMatrixCoordinate y, OcaONo memberONo)
        {
            OcaStatus ret;
            try
            {
                // The member object number is passed as a raw uint; whether that object exists is
                // decided natively and reported in the status.
                ret = (OcaStatus)((global::OcaMatrix*)Native)->SetMember(
                        (ushort)x,
                        (ushort)y,
                        (uint)memberONo
                        );
            }
            finally
            {
                GC.KeepAlive(this);
            }
            return ret;
        }


        /// <summary>
        /// Sets the dimensions to the specified object's dimensions
        /// </summary>
        /// <param name="oNo"></param>
        /// <returns>Status</returns>
        /// <remarks>
        /// AES70-2015, section 15.6.11.4.
        /// </remarks>
        public unsafe OcaStatus SetProxy(OcaONo oNo)
        {
            OcaStatus ret;
            try
            {
                ret = (OcaStatus)((global::OcaMatrix*)Native)->SetProxy(
                        (uint)oNo
                        );
            }
            finally
            {
                GC.KeepAlive(this);
            }
            return ret;
        }


        /// <summary>
        /// Sets the default number of input ports per channel
        /// </summary>
        /// <param name="ports"></param>
        /// <returns>Status</returns>
        /// <remarks>
        /// AES70-2015, section 15.6.11.5.
        /// </remarks>
        public unsafe OcaStatus SetPortsPerRow(OcaUint8 ports)
        {
            OcaStatus ret;
            try
            {
                ret = (OcaStatus)((global::OcaMatrix*)Native)->SetPortsPerRow(
                        (byte)ports
                        );
            }
            finally
            {
                GC.KeepAlive(this);
            }
            return ret;
        }


        /// <summary>
        /// Sets the default number of output ports per channel
        /// </summary>
        /// <param name="ports"></param>
        /// <returns>Status</returns>
        /// <remarks>
        /// AES70-2015, section 15.6.11.6.
        /// </remarks>
        public unsafe OcaStatus SetPortsPerColumn(OcaUint8 ports)
        {
            OcaStatus ret;
            try
            {
                ret = (OcaStatus)((global::OcaMatrix*)Native)->SetPortsPerColumn(
                        (byte)ports
                        );
            }
            finally
            {
                GC.KeepAlive(this);
            }
            return ret;
        }

        /// <summary>
        /// Sets the current matrix x/y-coordinates and lock the matrix to the new x/y-coordinates
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns>Status</returns>
        /// <remarks>
        /// AES70-2015, section 15.6.11.7.
        /// </remarks>
        public unsafe OcaStatus SetCurrentXYLock(OcaMatrixCoordinate x, OcaMatrixCoordinate y)
        {
            OcaStatus ret;
            try
            {
                // The leading constant 1 is the same fixed first argument used by SetCurrentXY and
                // UnlockCurrent.
                ret = (OcaStatus)((global::OcaMatrix*)Native)->SetCurrentXYLock(
                        1,
                        (ushort)x,
                        (ushort)y
                );
            }
            finally
            {
                GC.KeepAlive(this);
            }
            return ret;
        }

        /// <summary>
        /// Unlocks the all orientation
        /// </summary>
        /// <returns>Status</returns>
        /// <remarks>
        /// AES70-2015, section 15.6.11.8.
        /// </remarks>
        public unsafe OcaStatus UnlockCurrent()
        {
            OcaStatus ret;
            try
            {
                // The same fixed first argument as the other current-cell calls is used here.
                ret = (OcaStatus)((global::OcaMatrix*)Native)->UnlockCurrent(1);
            }
            finally
            {
                GC.KeepAlive(this);
            }
            return ret;
        }

        #endregion // Matrix specific member functions

        /// <summary>
        /// This overload performs no checks.
        /// </summary>
        private static void CheckConstructorArguments(OcfHostInterface ocfHostInterface, IOcaDirector director, OcaONo objectNumber, OcaString role, OcaList2D<OcaONo> members, OcaONo proxy, OcaUint8 portsPerChannelInput, OcaUint8 portsPerChannelOutput)
        {
        }

        /// <summary>
        /// Only the min/max ordering is checked; equal bounds are allowed. For example, min 4 with
        /// max 4 passes, and min 5 with max 4 throws.
        /// </summary>
        private static void CheckConstructorArguments(OcfHostInterface ocfHostInterface, IOcaDirector director, OcaONo objectNumber, OcaString role, OcaMatrixCoordinate minXSize, OcaMatrixCoordinate maxXSize, OcaMatrixCoordinate minYSize, OcaMatrixCoordinate maxYSize, OcaUint8 defaultPortsPerChannelInput, OcaUint8 defaultPortsPerChannelOutput)
        {
            if (minXSize > maxXSize)
            {
                // InvariantCulture keeps the number in the message the same whatever the thread's
                // culture.
                throw new ArgumentOutOfRangeException("minXSize", string.Format(System.Globalization.CultureInfo.InvariantCulture, "The value should be less than or equal to maxXSize ({0})", maxXSize));
            }

            if (minYSize > maxYSize)
            {
                throw new ArgumentOutOfRangeException("minYSize", string.Format(System.Globalization.CultureInfo.InvariantCulture, "The value should be less than or equal to maxYSize ({0})", maxYSize));
            }
        }
    }
}
