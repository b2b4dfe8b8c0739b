namespace Oca.Occ.ControlClasses.Networks
{
    /// <summary>AES70-2018 media transport network (class 1.4.2): the base of the media transport networks.</summary>
    public abstract class OcaMediaTransportNetwork : Oca.Occ.ControlClasses.OcaRoot
    {
        private protected unsafe OcaMediaTransportNetwork(global::OcaMediaTransportNetwork* native) : base((global::OcaRoot*)native) { }

        protected OcaMediaTransportNetwork() { }
    }
}
