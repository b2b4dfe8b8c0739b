/*
 * Event data with no fields, which only this assembly can construct.
 */
namespace Ixdalin.Omneo.HostInterface.Events
{
    public class OmneoIxlatoNodeConnectionLostEventArgs : global::System.EventArgs
    {
        internal OmneoIxlatoNodeConnectionLostEventArgs()
        {
        }
    }
}
