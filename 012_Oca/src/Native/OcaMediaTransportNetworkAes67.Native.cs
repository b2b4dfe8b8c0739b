using System;

/// <summary>Native control object of Oca.Aes67.ControlClasses.OcaMediaTransportNetworkAes67 (model: an OcaRootModel).</summary>
internal struct OcaMediaTransportNetworkAes67 { internal IntPtr Model; }
