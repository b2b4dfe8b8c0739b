namespace Ixdalin.Omneo.Helpers.Bootp
{
    /// <summary>
    /// Whether the server answered a request.
    /// </summary>
    public enum BootpRequestState
    {
        ReplySent,
        ReplyNotSent
    }
}
