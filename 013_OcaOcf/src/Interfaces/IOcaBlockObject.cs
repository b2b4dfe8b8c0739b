/*
 * Declares one bool property for block members, marshalled as a single byte on both get and set
 * for unmanaged callers.
 */
using System.Runtime.InteropServices;

namespace Oca.Ocf.Interfaces
{
    public interface IOcaBlockObject
    {
        bool ShouldDeleteNative
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get;
            [param: MarshalAs(UnmanagedType.U1)]
            set;
        }
    }
}
