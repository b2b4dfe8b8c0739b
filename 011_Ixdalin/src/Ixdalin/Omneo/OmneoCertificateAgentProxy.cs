

#pragma warning disable 1591 // XML Comment Warnings

namespace Ixdalin.Omneo
{
    using Oca.Occ.ControlClasses.Agents;
    using Oca.Occ.DataTypes;
    using Oca.Occ.Proxies.Agents;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Ocf.Interfaces;
    using Ixdalin.Omneo.DataTypes;

/// <summary>
/// A typed OCA proxy object that can be used to subscribe to and invoke methods on a remote OmneoCertificateAgent.
/// </summary>
public partial class OmneoCertificateAgentProxy : OcaAgentProxy
{
//////////////////////////
// Constructors/Finalizer
//////////////////////////
#region Constructors/Finalizer

/// <summary>
/// The constructor used by the "FromProxyConstructorDelegate", which allows the managed <see cref="OcaProxy"/>
/// to be constructed as part of unmarshaling a native proxy.  This constructor leaves the ONo unspecified, so that
/// it can be set to the value as marshaled from the native <see ref="OcaProxy"/> on the way to qualified proxy construction.
/// </summary>
/// <param name="controller">The proxy controller.</param>
protected OmneoCertificateAgentProxy(IOcaCommandHandlerController controller) : base(controller)
{
}

/// <summary>
/// The constructor that can be used to create a new typed proxy to an <see cref="OmneoCertificateAgent"/>.
/// </summary>
/// <param name="sessionID">The session ID established with the Device containing the agent instance.</param>
/// <param name="targetONo">The ONo of the remote OmneoCertificateAgent object.</param>
[System.Obsolete("Use the constructor version that accepts a controller instance.")]
public OmneoCertificateAgentProxy(OcaSessionID sessionID, OcaONo targetONo)
    : this(Oca.Ocf.Interfaces.DirectorInstance.Director.CommandHandlerController, sessionID, targetONo)
{
}

#endregion

//////////////////
// Operations
//////////////////
#region Operations

/// <summary>
/// Begins an invoke of the GenerateKeyPair method on the remote object.
/// </summary>
public OcaStatus GenerateKeyPair(OcaString alias, OmneoCertificateKeyPairOptions options)
{
    // Each argument is checked before any native call, so a null reference fails early with an
    // ArgumentNullException naming the parameter, and nothing is sent.
    if (null == alias)
    {
        throw new System.ArgumentNullException(nameof(alias));
    }
    if (null == options)
    {
        throw new System.ArgumentNullException(nameof(options));
    }
    // Only the Native handles of the arguments cross into native code, so the managed wrappers
    // must stay alive until the call returns.
    OcaStatus result = NativeMethods.OmneoCertificateAgentProxy_GenerateKeyPair(
        this, alias, options);
    // Without these KeepAlive calls the collector could finalize alias or options after their
    // Native handles were read, freeing memory the native call still uses.
    System.GC.KeepAlive(alias);
    System.GC.KeepAlive(options);
    System.GC.KeepAlive(this);
    return result;
}

/// <summary>
/// Completes an invoke of the GenerateKeyPair method on the remote object.
/// </summary>
/// <returns>An OcaStatus containing the status code representing the result of the command invoke.</returns>
public OcaStatus EndGenerateKeyPair(OcaUint32 handle)
{
    // The handle identifies an invoke started with GenerateKeyPair, and the status returned here
    // is that command's result.
    OcaStatus result = NativeMethods.OmneoCertificateAgentProxy_EndGenerateKeyPair(this, handle);
    System.GC.KeepAlive(this);
    return result;
}

/// <summary>
/// Begins an invoke of the ImportKeyPair method on the remote object.
/// </summary>
public OcaStatus ImportKeyPair(OcaString alias, OcaString keyData, OcaString key)
{
    // All three strings are required, and a null in any one of them stops the call before anything
    // is sent.
    if (null == alias)
    {
        throw new System.ArgumentNullException(nameof(alias));
    }
    if (null == keyData)
    {
        throw new System.ArgumentNullException(nameof(keyData));
    }
    if (null == key)
    {
        throw new System.ArgumentNullException(nameof(key));
    }
    // The order alias, keyData, key must match the native signature, because all three are string
    // handles and swapping two would still compile.
    OcaStatus result = NativeMethods.OmneoCertificateAgentProxy_ImportKeyPair(
        this, alias, keyData, key);
    // Every argument whose Native handle was passed is kept alive until the native call has
    // returned.
    System.GC.KeepAlive(alias);
    System.GC.KeepAlive(keyData);
    System.GC.KeepAlive(key);
    System.GC.KeepAlive(this);
    return result;
}

/// <summary>
/// Completes an invoke of the ImportKeyPair method on the remote object.
/// </summary>
/// <returns>An OcaStatus containing the status code representing the result of the command invoke.</returns>
public OcaStatus EndImportKeyPair(OcaUint32 handle)
{
    // Pass the handle from the matching ImportKeyPair invoke; a handle from another operation
    // belongs to a different command.
    OcaStatus result = NativeMethods.OmneoCertificateAgentProxy_EndImportKeyPair(this, handle);
    System.GC.KeepAlive(this);
    return result;
}

/// <summary>
/// Begins an invoke of the DeleteKeyPair method on the remote object.
/// </summary>
public OcaStatus DeleteKeyPair(OcaString alias)
{
    // Only the alias is needed to delete a key pair, so it is the only argument checked.
    if (null == alias)
    {
        throw new System.ArgumentNullException(nameof(alias));
    }
    OcaStatus result = NativeMethods.OmneoCertificateAgentProxy_DeleteKeyPair(
        this, alias);
    // The same lifetime rule applies here: alias.Native must stay valid until the native call
    // returns.
    System.GC.KeepAlive(alias);
    System.GC.KeepAlive(this);
    return result;
}

/// <summary>
/// Completes an invoke of the DeleteKeyPair method on the remote object.
/// </summary>
/// <returns>An OcaStatus containing the status code representing the result of the command invoke.</returns>
public OcaStatus EndDeleteKeyPair(OcaUint32 handle)
{
    OcaStatus result = NativeMethods.OmneoCertificateAgentProxy_EndDeleteKeyPair(this, handle);
    System.GC.KeepAlive(this);
    return result;
}

/// <summary>
/// Begins an invoke of the ImportCertificate method on the remote object.
/// </summary>
public OcaStatus ImportCertificate(OcaString alias, OcaString certData)
{
    // Both the alias and the certificate data must be non-null; the certData content itself is not
    // checked here.
    if (null == alias)
    {
        throw new System.ArgumentNullException(nameof(alias));
    }
    if (null == certData)
    {
        throw new System.ArgumentNullException(nameof(certData));
    }
    OcaStatus result = NativeMethods.OmneoCertificateAgentProxy_ImportCertificate(
        this, alias, certData);
    // Keeps alias and certData reachable until after the native call, for the same reason as in
    // the key-pair methods.
    System.GC.KeepAlive(alias);
    System.GC.KeepAlive(certData);
    System.GC.KeepAlive(this);
    return result;
}

/// <summary>
/// Completes an invoke of the ImportCertificate method on the remote object.
/// </summary>
/// <returns>An OcaStatus containing the status code representing the result of the command invoke.</returns>
public OcaStatus EndImportCertificate(OcaUint32 handle)
{
    OcaStatus result = NativeMethods.OmneoCertificateAgentProxy_EndImportCertificate(this, handle);
    System.GC.KeepAlive(this);
    return result;
}

/// <summary>
/// Begins an invoke of the DeleteCertificate method on the remote object.
/// </summary>
public OcaStatus DeleteCertificate(OcaString alias)
{
    // Certificates are deleted by alias, in the same way as key pairs.
    if (null == alias)
    {
        throw new System.ArgumentNullException(nameof(alias));
    }
    OcaStatus result = NativeMethods.OmneoCertificateAgentProxy_DeleteCertificate(
        this, alias);
    System.GC.KeepAlive(alias);
    System.GC.KeepAlive(this);
    return result;
}

/// <summary>
/// Completes an invoke of the DeleteCertificate method on the remote object.
/// </summary>
/// <returns>An OcaStatus containing the status code representing the result of the command invoke.</returns>
public OcaStatus EndDeleteCertificate(OcaUint32 handle)
{
    // Pass the handle from the matching DeleteCertificate invoke.
    OcaStatus result = NativeMethods.OmneoCertificateAgentProxy_EndDeleteCertificate(this, handle);
    System.GC.KeepAlive(this);
    return result;
}
#endregion
} // End of class OmneoCertificateAgentProxy
} // End of namespace Ixdalin.Omneo

#pragma warning restore 1591
