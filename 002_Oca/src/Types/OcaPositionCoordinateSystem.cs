/*
 * Coordinate systems as byte codes: 1 to 6 are named, 0 has no name although it is the default,
 * and 128 marks where proprietary values begin.
 */
namespace Oca.Occ.DataTypes.Framework
{
    /// <summary>Coordinate system of an OcaPositionDescriptor (AES70-2018).</summary>
    public enum OcaPositionCoordinateSystem : byte
    {
        Robotic = 1,
        ItuAudioObjectBasedPolar = 2,
        ItuAudioObjectBasedCartesian = 3,
        ItuAudioSceneBasedPolar = 4,
        ItuAudioSceneBasedCartesian = 5,
        NAV = 6,
        ProprietaryBase = 128,
    }
}
