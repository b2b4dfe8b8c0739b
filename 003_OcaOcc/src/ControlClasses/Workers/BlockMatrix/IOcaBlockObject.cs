using Oca.Occ.ControlClasses;
using Oca.Occ.DataTypes.BlockMatrix;

namespace Oca.Occ.ControlClasses.Workers.BlockMatrix
{
    /// <summary>
    /// Container interface for IOcaBlockObject native type.
    /// </summary>
    /// <remarks>
    /// To serve as container class for all types supporting the <see cref="IOcaBlockObject">IOcaBlockObject</see> native class.
    /// Class <see cref="OcaBasicWorker"></see> supports this container interface.
    /// </remarks>
    public interface IOcaBlockObject : Oca.Ocf.Interfaces.IOcaBlockObject
    {
    }

}
