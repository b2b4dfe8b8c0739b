using System;
using System.Runtime.InteropServices;

/// <summary>Native command handler: a block whose first slot holds the engine (NativeHeap).</summary>
internal unsafe struct OcaCommandHandler
{
    internal IntPtr Model;

    internal Ocp1Engine Engine
    {
        get { return (Ocp1Engine)GCHandle.FromIntPtr(Model).Target; }
    }
}

/// <summary>Native command handler controller; same layout as OcaCommandHandler, its engine is an Ocp1ControllerEngine.</summary>
internal unsafe struct OcaCommandHandlerController
{
    internal IntPtr Model;

    internal Ocp1ControllerEngine Engine
    {
        get { return (Ocp1ControllerEngine)GCHandle.FromIntPtr(Model).Target; }
    }

    internal static OcaCommandHandlerController* New(Ocp1ControllerEngine engine)
    {
        return (OcaCommandHandlerController*)NativeHeap.New(engine);
    }
}

/// <summary>The controller seen through its interface (proxies hold this pointer); same block as OcaCommandHandlerController.</summary>
internal unsafe struct IOcaCommandHandlerController
{
    internal IntPtr Model;

    internal Ocp1ControllerEngine Engine
    {
        get { return (Ocp1ControllerEngine)GCHandle.FromIntPtr(Model).Target; }
    }
}

/// <summary>
/// The command handler's event hooks (keep-alive, connection established, connection lost): each block's model
/// is the Action that unhooks it from the engine.
/// </summary>
internal struct OcaCommandHandlerKeepAliveDelegate
{
    internal IntPtr Model;
}

internal struct OcaCommandHandlerConnectionEstablishedDelegate
{
    internal IntPtr Model;
}

internal struct OcaCommandHandlerConnectionLostDelegate
{
    internal IntPtr Model;
}

/// <summary>Native director: its model holds the command handler controller and the local objects.</summary>
internal unsafe struct OcaDirector
{
    internal IntPtr Model;

    internal OcaDirectorModel Director
    {
        get { return (OcaDirectorModel)GCHandle.FromIntPtr(Model).Target; }
    }
}

internal sealed class OcaDirectorModel
{
    internal readonly Ocp1LocalObjects Objects = new Ocp1LocalObjects();
    internal readonly Ocp1ControllerEngine CommandHandlerController = new Ocp1ControllerEngine();

    internal OcaDirectorModel()
    {
        Objects.Attach(CommandHandlerController);
    }
}

/// <summary>Native builders: the concrete builder sets the model.</summary>
internal struct OcaBuilder
{
    internal IntPtr Model;
}

internal struct IOcaBuilder
{
    internal IntPtr Model;
}

internal struct OcaDeviceBuilder
{
    internal IntPtr Model;
}

internal struct OcaAudioDeviceBuilder
{
    internal IntPtr Model;
}
