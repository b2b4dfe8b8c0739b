using System;
using System.Collections.Generic;

/// <summary>Native half of Oca.HostInterface.Interfaces.Ocp1HostInterface.</summary>
internal struct NativeOcp1HostInterface
{
    internal IntPtr Model;
}

/// <summary>Native half of Oca.HostInterface.Interfaces.Ocp1HostInterfaceFactory.</summary>
internal struct Ocp1HostInterfaceFactory
{
    internal IntPtr Model;
}

/// <summary>Model of an Ocp1HostInterfaceFactory block: the common host interface it shares.</summary>
internal sealed class Ocp1HostInterfaceFactoryModel
{
    internal Oca.HostInterface.Interfaces.OcfHostInterface OcfHostInterface;
}

/// <summary>
/// Model of an Ocp1HostInterface block: the common host interface, the factory and IP networks it was
/// initialized with, the DNS-SD responder its registration services share and the browsers it handed out.
/// </summary>
internal sealed class Ocp1HostInterfaceModel
{
    internal Oca.HostInterface.Interfaces.OcfHostInterface OcfHostInterface;
    internal Ocp1HostInterfaceFactoryModel Factory;
    internal Oca.HostInterface.Interfaces.SupportedIpControlNetwork Networks;
    internal Mdns.MdnsResponder Responder;
    internal readonly List<Oca.HostInterface.Interfaces.Ocp1ServiceBrowser> Browsers = new List<Oca.HostInterface.Interfaces.Ocp1ServiceBrowser>();
}

namespace Oca.HostInterface.Interfaces
{
    internal static unsafe partial class NativeModule
    {
        internal static global::NativeOcp1HostInterface* NewOcp1HostInterface(OcfHostInterface ocfHostInterface)
        {
            return (global::NativeOcp1HostInterface*)NativeHeap.New(new Ocp1HostInterfaceModel { OcfHostInterface = ocfHostInterface });
        }

        internal static global::Ocp1HostInterfaceFactory* NewOcp1Factory(OcfHostInterface ocfHostInterface)
        {
            return (global::Ocp1HostInterfaceFactory*)NativeHeap.New(new Ocp1HostInterfaceFactoryModel { OcfHostInterface = ocfHostInterface });
        }

        internal static Ocp1HostInterfaceModel Of(global::NativeOcp1HostInterface* native)
        {
            return NativeHeap.Get<Ocp1HostInterfaceModel>(native);
        }

        /// <summary>Takes the factory's settings and opens the DNS-SD responder; false when already initialized.</summary>
        internal static bool InitializeOcp1HostInterface(global::NativeOcp1HostInterface* native, global::Ocp1HostInterfaceFactory* factory, SupportedIpControlNetwork networks)
        {
            Ocp1HostInterfaceModel model = Of(native);
            lock (model)
            {
                if (model.Factory != null)
                {
                    return false;
                }
                model.Factory = NativeHeap.Get<Ocp1HostInterfaceFactoryModel>(factory);
                model.Networks = networks;
                model.Responder = new Mdns.MdnsResponder();
                return true;
            }
        }

        /// <summary>Ends the browsers handed out and withdraws every registration (DNS-SD goodbyes).</summary>
        internal static void TerminateOcp1HostInterface(global::NativeOcp1HostInterface* native)
        {
            Ocp1HostInterfaceModel model = Of(native);
            if (model == null)
            {
                return;
            }
            Ocp1ServiceBrowser[] browsers;
            lock (model)
            {
                browsers = model.Browsers.ToArray();
                model.Browsers.Clear();
                if (model.Responder != null)
                {
                    model.Responder.Dispose();
                    model.Responder = null;
                }
                model.Factory = null;
            }
            foreach (Ocp1ServiceBrowser browser in browsers)
            {
                browser.Terminate(false);
            }
        }
    }
}
