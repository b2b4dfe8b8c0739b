using System.Security;

namespace Oca.Occ.DataTypes.BlockMatrix
{
    public partial class OcaProtoSignalPath
    {
        public partial struct __Internal
        {
        }
    }

    public partial class OcaSignalPath
    {
        public partial struct __Internal
        {
        }
    }
}

namespace Oca.Occ.DataTypes.Network.Media
{
    public partial class OcaStreamConnectorID
    {
        public partial struct __Internal
        {
        }
    }

    public partial class OcaStreamID
    {
        public partial struct __Internal
        {
        }
    }

    public partial class OcaStream
    {
        public partial struct __Internal
        {
        }
    }
}
