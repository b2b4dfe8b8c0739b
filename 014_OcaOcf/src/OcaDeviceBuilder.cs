/*
 * Adds an abstract device builder level between OcaBuilder and concrete builders; its only
 * constructor casts the native device builder pointer to the base type.
 */
namespace Oca.Ocf
{
	using System.Diagnostics.CodeAnalysis;
	using System.Resources;
	using System.Runtime.CompilerServices;
	using System.Runtime.ExceptionServices;
	using System.Runtime.Versioning;
	using System.Security;
	using System.Security.Permissions;

	using Oca.Occ.DataTypes;
	using Oca.Occ.DataTypes.Framework;
	using Oca.Ocf.Interfaces;


	public abstract class OcaDeviceBuilder : OcaBuilder
	{
		private protected unsafe OcaDeviceBuilder(global::OcaDeviceBuilder* native)
		    : base((global::OcaBuilder*)native)
		{
		}
	}
}
