using System;

/// <summary>Native control object of Oca.Occ.ControlClasses.Networks.OcaMediaTransportNetwork (model: an OcaRootModel).</summary>
internal struct OcaMediaTransportNetwork { internal IntPtr Model; }
