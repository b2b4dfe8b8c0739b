/*
 * Hooks the managed command handler to its Ocp1Engine and runs it. Each Construct function
 * subscribes one handler method to an engine event and attaches to the delegate block an action
 * that unsubscribes it. DestructCommandHandlerDelegate runs that action and then deletes the
 * block. Initialize sets up the engine and starts the run thread, Shutdown stops the thread before
 * shutting the engine down, and Free undoes the delegates and releases the reader and writer
 * blocks.
 */
using System;
using System.Collections.Generic;

/// <summary>Module1's command handler functions: the event hooks of the managed handler on its engine.</summary>
internal unsafe partial class Module1
{
    internal static OcaCommandHandlerKeepAliveDelegate* ConstructKeepAliveDelegate(OcaCommandHandlerKeepAliveDelegate* block, Oca.Ocf.OcaCommandHandler handler)
    {
        // The unsubscribe action captures these locals, so teardown needs nothing but the block
        // and removes the same callback from the same engine.
        Ocp1Engine engine = handler.m_native->Engine;
        Action<ushort> callback = handler.OnKeepAliveReceived;
        engine.KeepAliveReceived += callback;
        return (OcaCommandHandlerKeepAliveDelegate*)NativeHeap.Attach(block, (Action)(() => engine.KeepAliveReceived -= callback));
    }

    internal static OcaCommandHandlerConnectionEstablishedDelegate* ConstructConnectionEstablishedDelegate(OcaCommandHandlerConnectionEstablishedDelegate* block, Oca.Ocf.OcaCommandHandler handler)
    {
        Ocp1Engine engine = handler.m_native->Engine;
        Action<ushort> callback = handler.OnConnectionEstablished;
        engine.ConnectionEstablished += callback;
        return (OcaCommandHandlerConnectionEstablishedDelegate*)NativeHeap.Attach(block, (Action)(() => engine.ConnectionEstablished -= callback));
    }

    internal static OcaCommandHandlerConnectionLostDelegate* ConstructConnectionLostDelegate(OcaCommandHandlerConnectionLostDelegate* block, Oca.Ocf.OcaCommandHandler handler)
    {
        Ocp1Engine engine = handler.m_native->Engine;
        Action<ushort> callback = handler.OnConnectionLost;
        engine.ConnectionLost += callback;
        return (OcaCommandHandlerConnectionLostDelegate*)NativeHeap.Attach(block, (Action)(() => engine.ConnectionLost -= callback));
    }

    /// <summary>Unhooks a command handler delegate from the engine and frees its block.</summary>
    internal static void DestructCommandHandlerDelegate(void* block)
    {
        // The null check lets a block with no attached action be deleted without an unsubscribe.
        NativeHeap.Get<Action>(block)?.Invoke();
        NativeHeap.Delete(block);
    }
}

namespace Oca.Ocf
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;

    public partial class OcaCommandHandler
    {
        /// <summary>The handler's reader and writer (stateless: every call names its buffer and position).</summary>
        private unsafe global::IOcaReader* m_reader;
        private unsafe global::IOcaWriter* m_writer;

        /// <summary>
        /// The engine is initialised on every call, but a thread is started only while m_bRunning
        /// is false; the result is always true.
        /// </summary>
        public unsafe OcaBoolean Initialize(OcaUint32 maxLocalBufferSize)
        {
            m_native->Engine.Initialize((uint)maxLocalBufferSize);
            if (!m_bRunning)
                StartThread();
            GC.KeepAlive(this);
            return (OcaBoolean)true;
        }

        public unsafe void Shutdown()
        {
            // The thread is stopped before the engine is shut down, the reverse of Initialize's
            // order.
            StopThread();
            m_native->Engine.Shutdown();
            GC.KeepAlive(this);
        }

        public unsafe OcaReader GetReader(OcaSessionID sessionID)
        {
            // Created on first call and then kept: the session ID is ignored, so every session
            // shares one pointer-sized reader block.
            if (null == m_reader)
                m_reader = (global::IOcaReader*)NativeHeap.New((ulong)IntPtr.Size);
            return (OcaReader)m_reader;
        }

        public unsafe OcaWriter GetWriter(OcaSessionID sessionID)
        {
            // Likewise one writer block for all sessions, created with a new List<byte> as its
            // model.
            if (null == m_writer)
                m_writer = (global::IOcaWriter*)NativeHeap.New(new List<byte>());
            return (OcaWriter)m_writer;
        }

        /// <summary>The run thread: executes the engine's incoming commands and notifications until StopThread.</summary>
        private unsafe void RunCommandHandler(object state)
        {
            // The loop runs until m_bRunning goes false and passes m_runTimeout to each Run, cast
            // through uint to int; for example, 0xFFFFFFFF becomes -1.
            OcaCommandHandler handler = (OcaCommandHandler)state;
            while (handler.m_bRunning)
                handler.m_native->Engine.Run((int)(uint)handler.m_runTimeout);
        }

        private unsafe void Free()
        {
            // Each delegate block is unhooked from the engine before it is deleted; the fields are
            // then nulled so no freed block is used again.
            Module1.DestructCommandHandlerDelegate(m_keepAliveReceivedDelegate);
            Module1.DestructCommandHandlerDelegate(m_connectionEstablishedDelegate);
            Module1.DestructCommandHandlerDelegate(m_connectionLostDelegate);
            m_keepAliveReceivedDelegate = null;
            m_connectionEstablishedDelegate = null;
            m_connectionLostDelegate = null;
            // The reader and writer are still null here if they were never requested.
            NativeHeap.Delete(m_reader);
            NativeHeap.Delete(m_writer);
            m_reader = null;
            m_writer = null;
        }
    }
}
