/*
 * Wraps a native matrix proxy behind a managed worker proxy. The public constructor checks its
 * arguments, allocates a 24-byte native block, constructs the native proxy in it and stores the
 * pointer in Native. Each operation method casts Native back to the native matrix proxy type and
 * narrows its managed OCA arguments to raw integers: UInt16 for coordinates, UInt32 for object
 * numbers and handles, and byte for port counts. It then calls the matching Module1 entry point
 * and converts the returned native status to the managed OcaStatus. Each Set call has an End
 * counterpart that takes only a handle.
 */
namespace Oca.Occ.Proxies.Workers.BlockMatrix
{
    using DataTypes;
    using DataTypes.BlockMatrix;
    using DataTypes.EventSubscription;
    using DataTypes.Framework;
    using Workers;
    using System;
    using Oca.Ocf.Interfaces;

    /// <summary>
    /// Matrix proxy implementation.
    /// </summary>
    public class OcaMatrixProxy : OcaWorkerProxy
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="controller">OCA Command Handler Controller.</param>
        protected OcaMatrixProxy(IOcaCommandHandlerController controller) : base(controller)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="controller">OCA Command Handler Controller.</param>
        /// <param name="sessionID">Session ID associated with this proxy instance.</param>
        /// <param name="targetONo">Target object number this proxy will use for communication.</param>
        public unsafe OcaMatrixProxy(IOcaCommandHandlerController controller, OcaSessionID sessionID, OcaONo targetONo) : base(controller)
        {
            // Every failure in this block, including the argument checks, reaches the catch below,
            // so the base proxy is disposed before the exception propagates.
            try
            {
                // The controller is dereferenced later by op_Implicit, so a null controller is
                // rejected here first.
                if (null == controller)
                    throw new ArgumentNullException("controller");

                // Both the session ID and the target object number are passed to the native
                // constructor, so the Invalid value of either is refused before any memory is
                // allocated.
                if (OcaSessionID.Invalid == sessionID)
                    throw new ArgumentException("The session ID should not be invalid", "sessionID");

                if (OcaONo.Invalid == targetONo)
                    throw new ArgumentException("The target object number should not be invalid", "targetONo");

                // Initialize native C++ one.
                global::OcaMatrixProxy* memory = (global::OcaMatrixProxy*)Module1.Allocate(24);
                // native stays null unless the construct call runs and returns a pointer.
                global::OcaMatrixProxy* native = null;
                // constructed becomes true only if the construct step finishes without throwing;
                // the finally block reads it to decide whether to free the block.
                bool constructed = false;

                try
                {
                    // If Allocate returns null, construction is skipped but constructed still
                    // becomes true, so no exception is raised and Native ends up null.
                    if (memory != null)
                        native = Module1.MatrixProxyConstruct(memory, controller.op_Implicit(), (UInt16)sessionID, (UInt32)targetONo);

                    constructed = true;
                }
                finally
                {
                    // The block is freed only when MatrixProxyConstruct threw. On success it is
                    // not freed here and stays reachable through Native.
                    if (!constructed)
                        Module1.Free(memory, 24);
                }

                // The base class stores the pointer as the root proxy type; every method below
                // casts it back to the matrix proxy type.
                this.Native = (global::OcaRootProxy*)native;

                // Make sure we stay alive for people holding native pointers to us.
                GC.KeepAlive(controller);
                GC.KeepAlive(this);
            }
            catch
            {
                // Releases whatever the base constructor set up. The bare throw rethrows the
                // original exception with its stack trace.
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="sessionID">Session ID associated with this proxy instance.</param>
        /// <param name="targetONo">Target object number this proxy will use for communication.</param>
        [Obsolete("Use the constructor version that accepts a controller instance.")]
        public OcaMatrixProxy(OcaSessionID sessionID, OcaONo targetONo) : this(Oca.Ocf.Interfaces.DirectorInstance.Director.CommandHandlerController, sessionID, targetONo)
        {
        }

        /// <summary>
        /// GC.KeepAlive after the native call keeps this proxy reachable until the call returns, so
        /// it cannot be finalized while Native is in use. The status goes through byte before
        /// becoming OcaStatus, so the native and managed numbering must match.
        /// </summary>
        public unsafe OcaStatus SetCurrentXY(OcaMatrixCoordinate x, OcaMatrixCoordinate y)
        {
            global::OcaStatus returnCode = Module1.MatrixProxySetCurrentXY((global::OcaMatrixProxy*)this.Native, (UInt16)x, (UInt16)y);
            GC.KeepAlive(this);
            return (OcaStatus)(byte)returnCode;
        }

        /// <summary>
        /// End methods pass only the native pointer and the handle, and return the status the same
        /// way.
        /// </summary>
        public unsafe OcaStatus EndSetCurrentXY(OcaUint32 handle)
        {
            global::OcaStatus returnCode = Module1.MatrixProxyEndSetCurrentXY((global::OcaMatrixProxy*)this.Native, (UInt32)handle);
            GC.KeepAlive(this);
            return (OcaStatus)(byte)returnCode;
        }

        /// <summary>
        /// SetSize narrows both sizes to UInt16, as SetCurrentXY does with the coordinates.
        /// </summary>
        public unsafe OcaStatus SetSize(OcaMatrixCoordinate xSize, OcaMatrixCoordinate ySize)
        {
            global::OcaStatus returnCode = Module1.MatrixProxySetSize((global::OcaMatrixProxy*)this.Native, (UInt16)xSize, (UInt16)ySize);
            GC.KeepAlive(this);
            return (OcaStatus)(byte)returnCode;
        }

        public unsafe OcaStatus EndSetSize(OcaUint32 handle)
        {
            global::OcaStatus returnCode = Module1.MatrixProxyEndSetSize((global::OcaMatrixProxy*)this.Native, (UInt32)handle);
            GC.KeepAlive(this);
            return (OcaStatus)(byte)returnCode;
        }

        public unsafe OcaStatus EndSetMembers(OcaUint32 handle)
        {
            global::OcaStatus returnCode = Module1.MatrixProxyEndSetMembers((global::OcaMatrixProxy*)this.Native, (UInt32)handle);
            GC.KeepAlive(this);
            return (OcaStatus)(byte)returnCode;
        }

        /// <summary>
        /// The member's object number travels as UInt32 next to the two UInt16 coordinates.
        /// </summary>
        public unsafe OcaStatus SetMember(OcaMatrixCoordinate x, OcaMatrixCoordinate y, OcaONo memberONo)
        {
            global::OcaStatus returnCode = Module1.MatrixProxySetMember((global::OcaMatrixProxy*)this.Native, (UInt16)x, (UInt16)y, (UInt32)memberONo);
            GC.KeepAlive(this);
            return (OcaStatus)(byte)returnCode;
        }

        public unsafe OcaStatus EndSetMember(OcaUint32 handle)
        {
            global::OcaStatus returnCode = Module1.MatrixProxyEndSetMember((global::OcaMatrixProxy*)this.Native, (UInt32)handle);
            GC.KeepAlive(this);
            return (OcaStatus)(byte)returnCode;
        }

        /// <summary>
        /// The object number is the only argument besides the native pointer.
        /// </summary>
        public unsafe OcaStatus SetProxy(OcaONo oNo)
        {
            global::OcaStatus returnCode = Module1.MatrixProxySetProxy((global::OcaMatrixProxy*)this.Native, (UInt32)oNo);
            GC.KeepAlive(this);
            return (OcaStatus)(byte)returnCode;
        }

        public unsafe OcaStatus EndSetProxy(OcaUint32 handle)
        {
            global::OcaStatus returnCode = Module1.MatrixProxyEndSetProxy((global::OcaMatrixProxy*)this.Native, (UInt32)handle);
            GC.KeepAlive(this);
            return (OcaStatus)(byte)returnCode;
        }

        /// <summary>
        /// Port counts are narrowed to byte, the only byte-sized argument in this class.
        /// </summary>
        public unsafe OcaStatus SetPortsPerRow(OcaUint8 ports)
        {
            global::OcaStatus returnCode = Module1.MatrixProxySetPortsPerRow((global::OcaMatrixProxy*)this.Native, (byte)ports);
            GC.KeepAlive(this);
            return (OcaStatus)(byte)returnCode;
        }

        public unsafe OcaStatus EndSetPortsPerRow(OcaUint32 handle)
        {
            global::OcaStatus returnCode = Module1.MatrixProxyEndSetPortsPerRow((global::OcaMatrixProxy*)this.Native, (UInt32)handle);
            GC.KeepAlive(this);
            return (OcaStatus)(byte)returnCode;
        }

        /// <summary>
        /// SetPortsPerColumn mirrors SetPortsPerRow but calls its own native entry point.
        /// </summary>
        public unsafe OcaStatus SetPortsPerColumn(OcaUint8 ports)
        {
            global::OcaStatus returnCode = Module1.MatrixProxySetPortsPerColumn((global::OcaMatrixProxy*)this.Native, (byte)ports);
            GC.KeepAlive(this);
            return (OcaStatus)(byte)returnCode;
        }

        public unsafe OcaStatus EndSetPortsPerColumn(OcaUint32 handle)
        {
            global::OcaStatus returnCode = Module1.MatrixProxyEndSetPortsPerColumn((global::OcaMatrixProxy*)this.Native, (UInt32)handle);
            GC.KeepAlive(this);
            return (OcaStatus)(byte)returnCode;
        }

        /// <summary>
        /// This takes the same argument shape as SetCurrentXY but calls a separate native entry
        /// point.
        /// </summary>
        public unsafe OcaStatus SetCurrentXYLock(OcaMatrixCoordinate x, OcaMatrixCoordinate y)
        {
            global::OcaStatus returnCode = Module1.MatrixProxySetCurrentXYLock((global::OcaMatrixProxy*)this.Native, (UInt16)x, (UInt16)y);
            GC.KeepAlive(this);
            return (OcaStatus)(byte)returnCode;
        }

        public unsafe OcaStatus EndSetCurrentXYLock(OcaUint32 handle)
        {
            global::OcaStatus returnCode = Module1.MatrixProxyEndSetCurrentXYLock((global::OcaMatrixProxy*)this.Native, (UInt32)handle);
            GC.KeepAlive(this);
            return (OcaStatus)(byte)returnCode;
        }

        /// <summary>
        /// No arguments are passed apart from the native pointer.
        /// </summary>
        public unsafe OcaStatus UnlockCurrent()
        {
            global::OcaStatus returnCode = Module1.MatrixProxyUnlockCurrent((global::OcaMatrixProxy*)this.Native);
            GC.KeepAlive(this);
            return (OcaStatus)(byte)returnCode;
        }

        /// <summary>
        /// As with the other End methods, only the handle is forwarded and the status is converted
        /// through byte.
        /// </summary>
        public unsafe OcaStatus EndUnlockCurrent(OcaUint32 handle)
        {
            global::OcaStatus returnCode = Module1.MatrixProxyEndUnlockCurrent((global::OcaMatrixProxy*)this.Native, (UInt32)handle);
            GC.KeepAlive(this);
            return (OcaStatus)(byte)returnCode;
        }
    }
}
