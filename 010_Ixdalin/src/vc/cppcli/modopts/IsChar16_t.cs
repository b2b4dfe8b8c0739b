/*
 * Empty internal class with no members beyond a default constructor.
 */
namespace vc.cppcli.modopts
{
    internal class IsChar16_t
    {
        public IsChar16_t()
        {
        }
    }
}
