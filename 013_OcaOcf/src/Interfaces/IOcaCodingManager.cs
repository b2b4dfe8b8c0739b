/*
 * Manager contract that reports the available encoding and decoding media coding schemes, each as
 * a dictionary from scheme ID to an OcaString, along with an OcaStatus.
 */
using System.Collections.Generic;

namespace Oca.Ocf.Interfaces
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Network.MediaCoding;

    public interface IOcaCodingManager : IOcaManager
    {
        OcaStatus GetAvailableEncodingSchemes(out IDictionary<OcaMediaCodingSchemeID, OcaString> schemes);
        OcaStatus GetAvailableDecodingSchemes(out IDictionary<OcaMediaCodingSchemeID, OcaString> schemes);
    }
}
