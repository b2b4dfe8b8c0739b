/*
 * Task states as byte codes 0 to 8, with None at zero as the default value.
 */
namespace Oca.Occ.DataTypes.Task
{
    /// <summary>State of a task (AES70 OcaTaskState).</summary>
    public enum OcaTaskState : byte
    {
        None = 0,
        NotPrepared = 1,
        Disabled = 2,
        Enabled = 3,
        Running = 4,
        Completed = 5,
        Failed = 6,
        Stopped = 7,
        Aborted = 8,
    }
}
