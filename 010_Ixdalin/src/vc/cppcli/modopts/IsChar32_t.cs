/*
 * Empty internal class whose only member is a default constructor.
 */
namespace vc.cppcli.modopts
{
    internal class IsChar32_t
    {
        public IsChar32_t()
        {
        }
    }
}
