namespace Oca.Occ.ControlClasses.Networks
{
    /// <summary>AES70-2018 control network (OcaApplicationNetwork, class 1.4.1): the base of the OCP.1 control networks.</summary>
    public abstract class OcaControlNetwork : Oca.Occ.ControlClasses.OcaRoot
    {
        private protected unsafe OcaControlNetwork(global::OcaControlNetwork* native) : base((global::OcaRoot*)native) { }

        protected OcaControlNetwork() { }
    }
}
