namespace Oca.Occ.DataTypes
{
    /// <summary>Marks the types that marshal themselves (see OcaMarshal).</summary>
    public interface IOcaMarshal
    {
    }
}
