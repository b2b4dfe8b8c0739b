/*
 * Abstract agent wrapper whose one operation sends a serial number to native code. An internal
 * concrete subclass wraps an existing native pointer.
 */
using System;

namespace Ixdalin.Omneo
{
	using Oca;
	using Oca.Occ.ControlClasses.Agents;
	using Oca.Occ.DataTypes;
	using Oca.Occ.DataTypes.Framework;

	public abstract partial class OmneoSerialNumberAgent : OcaAgent
	{
		#region Method invoke wrappers

		public unsafe OcaStatus SetSerialNumber(OcaString serialNumber)
		{
			if (serialNumber == null)
			{
				// A null serial number throws before the native call.
				throw new ArgumentNullException(nameof(serialNumber));
			}

			OcaStatus result = NativeMethods.omneo_serial_number_agent_set_serial_number(Native, serialNumber);

			GC.KeepAlive(serialNumber);
			GC.KeepAlive(this);
			return result;
		}

		#endregion

		#region Constructors, destructors, and API service calls

		protected OmneoSerialNumberAgent()
			: base()
		{
		}

		#endregion
	}

	internal class OmneoSerialNumberAgentCastHelper : OmneoSerialNumberAgent
	{
		/// <summary>
		/// Needed because the abstract class cannot be instantiated; it hands the pointer to the
		/// base constructor that takes a native pointer.
		/// </summary>
		internal unsafe OmneoSerialNumberAgentCastHelper(OmneoSerialNumberAgent_Native* native)
			: base(native)
		{
		}
	}
}
