using System;

/// <summary>Module1's director functions: the native director is a block holding an OcaDirectorModel, with its root block and framework objects.</summary>
internal unsafe partial class Module1
{
    internal static OcaDirector* ConstructDirector(OcaDirector* block, IOcaBuilder* builder, ushort nrEvents, ushort nrEventAddressDestinations,
                                                   bool canCreateLibraries, bool allowSecureControlData)
    {
        var director = new OcaDirectorModel();
        OcaDeviceObjects.Of(director);
        return (OcaDirector*)NativeHeap.Attach(block, director);
    }

    internal static OcaDirector* ConstructDirector(OcaDirector* block, IOcaBuilder* builder, ushort nrEvents, bool canCreateLibraries, bool allowSecureControlData)
    {
        return ConstructDirector(block, builder, nrEvents, 0, canCreateLibraries, allowSecureControlData);
    }
}

namespace Oca.Ocf
{
    using Oca.HostInterface.Interfaces;
    using Oca.Occ.ControlClasses.Managers;
    using Oca.Occ.ControlClasses.Workers.BlockMatrix;
    using Oca.Ocf.Interfaces;

    public partial class OcaDirector
    {
        private unsafe global::OcaCommandHandlerController* m_nativeController;
        private OcaDeviceManager m_deviceManager;

        /// <summary>The native director (its model: OcaDirectorModel).</summary>
        internal unsafe global::OcaDirector* Native
        {
            get { return m_native; }
        }

        /// <summary>The director's command handler is its controller (one engine serves both sides).</summary>
        public IOcaCommandHandler CommandHandler
        {
            get
            {
                if (null == m_commandHandler)
                    m_commandHandler = (OcaCommandHandlerController)CommandHandlerController;
                return m_commandHandler;
            }
        }

        public unsafe IOcaCommandHandlerController CommandHandlerController
        {
            get
            {
                if (null == m_commandHandlerController)
                {
                    m_nativeController = global::OcaCommandHandlerController.New(m_native->Director.CommandHandlerController);
                    m_commandHandlerController = new OcaCommandHandlerController(m_nativeController);
                }
                GC.KeepAlive(this);
                return m_commandHandlerController;
            }
        }

        /// <summary>A new wrapper of the director's root block (ONo 100) on every call; disposing it leaves the block.</summary>
        public unsafe IOcaBlock RootBlock
        {
            get
            {
                var block = new OcaBlock(OcaDeviceObjects.Of(m_native->Director).RootBlock.New<global::OcaBlock>());
                GC.KeepAlive(this);
                return block;
            }
        }

        public IOcaDeviceManager DeviceManager
        {
            get { return m_deviceManager; }
        }

        /// <summary>Constructs the device's own objects: the device manager (the root block and the framework managers come with the director).</summary>
        public void ConstructObjects(bool constructDeviceManager, OcfHostInterface ocfHostInterface)
        {
            if (constructDeviceManager && null == m_deviceManager)
                m_deviceManager = new OcaDeviceManager(ocfHostInterface, this);
        }

        /// <summary>Destructs the objects ConstructObjects made.</summary>
        public void DestructObjects()
        {
            m_deviceManager?.Dispose();
            m_deviceManager = null;
        }

        private unsafe void Free()
        {
            if (null != m_native)
            {
                m_native->Director.CommandHandlerController.Shutdown();
                NativeHeap.Delete(m_nativeController);
                NativeHeap.Delete(m_native);
                m_nativeController = null;
                m_native = null;
            }
        }
    }
}
