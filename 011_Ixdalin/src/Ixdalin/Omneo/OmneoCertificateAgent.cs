/*
 * Exposes key-pair and certificate calls on a native agent. Each public method rejects null
 * arguments with ArgumentNullException, casts base.Native to the native agent pointer, and passes
 * the arguments' native pointers to a single Module1 call. The native status it gets back is
 * converted to OcaStatus. GC.KeepAlive on every argument and on this keeps those wrappers
 * reachable until the native call returns.
 */
using System;
namespace Ixdalin.Omneo
{
	using Oca.Occ.ControlClasses.Agents;
	using Oca.Occ.DataTypes;
	using Ixdalin.Omneo.DataTypes;
	using Oca.Occ.DataTypes.Framework;

	public class OmneoCertificateAgent : OcaAgent
	{
		/// <summary>
		/// The constructor is protected, so only derived types create agents. base.Native must
		/// point at a native OmneoCertificateAgent for the casts below to be valid.
		/// </summary>
		protected OmneoCertificateAgent()
		{
		}

		public unsafe OcaStatus GenerateKeyPair(OcaString alias, OmneoCertificateKeyPairOptions options)
		{
			if (null == (object)alias)
			{
				throw new ArgumentNullException("alias");
			}
			if (null == (object)options)
			{
				throw new ArgumentNullException("options");
			}
			// options.op_Implicit passes a pointer that the options object frees in its Dispose,
			// so options must not be disposed before this call returns.
			global::OcaStatus result = Module1.jcn((global::OmneoCertificateAgent*)base.Native, (global::OcaString*)alias.op_Implicit(), options.op_Implicit());
			GC.KeepAlive(alias);
			GC.KeepAlive(options);
			GC.KeepAlive(this);
			return (OcaStatus)result;
		}

		public unsafe OcaStatus ImportKeyPair(OcaString alias, OcaString keyData, OcaString key)
		{
			// The strings are checked in parameter order, so a call where both alias and key are
			// null reports alias.
			if (null == (object)alias)
			{
				throw new ArgumentNullException("alias");
			}
			if (null == (object)keyData)
			{
				throw new ArgumentNullException("keyData");
			}
			if (null == (object)key)
			{
				throw new ArgumentNullException("key");
			}
			global::OcaStatus result = Module1.jco((global::OmneoCertificateAgent*)base.Native, (global::OcaString*)alias.op_Implicit(), (global::OcaString*)keyData.op_Implicit(), (global::OcaString*)key.op_Implicit());
			GC.KeepAlive(alias);
			GC.KeepAlive(keyData);
			GC.KeepAlive(key);
			GC.KeepAlive(this);
			return (OcaStatus)result;
		}

		public unsafe OcaStatus DeleteKeyPair(OcaString alias)
		{
			if (null == (object)alias)
			{
				throw new ArgumentNullException("alias");
			}
			global::OcaStatus result = Module1.jcq((global::OmneoCertificateAgent*)base.Native, (global::OcaString*)alias.op_Implicit());
			GC.KeepAlive(alias);
			GC.KeepAlive(this);
			return (OcaStatus)result;
		}

		public unsafe OcaStatus ImportCertificate(OcaString alias, OcaString certData)
		{
			if (null == (object)alias)
			{
				throw new ArgumentNullException("alias");
			}
			if (null == (object)certData)
			{
				throw new ArgumentNullException("certData");
			}
			global::OcaStatus result = Module1.jct((global::OmneoCertificateAgent*)base.Native, (global::OcaString*)alias.op_Implicit(), (global::OcaString*)certData.op_Implicit());
			GC.KeepAlive(alias);
			GC.KeepAlive(certData);
			GC.KeepAlive(this);
			return (OcaStatus)result;
		}

		public unsafe OcaStatus DeleteCertificate(OcaString alias)
		{
			if (null == (object)alias)
			{
				throw new ArgumentNullException("alias");
			}
			global::OcaStatus result = Module1.jcv((global::OmneoCertificateAgent*)base.Native, (global::OcaString*)alias.op_Implicit());
			GC.KeepAlive(alias);
			GC.KeepAlive(this);
			return (OcaStatus)result;
		}
	}
}
