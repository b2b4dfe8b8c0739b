using System.Security;
using Oca.Occ.DataTypes.Framework;
using Oca.Occ.DataTypes;

namespace Oca.Ocf
{
	/// <summary>
	/// Holds only a native pointer that derived classes read through Native.
	/// </summary>
	public abstract partial class OcaConnectParameters
	{
		// This machinery is used internally by class. Do not modify any names.
		[SecurityCritical] unsafe private global::OcaConnectParameters* m_native;

		public override int GetHashCode()
		{
			// Every instance hashes to 0, so hashing stays consistent with whatever equality a
			// derived class defines.
			return 0;
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		// This machinery is used internally by class. Do not modify any names.
		internal unsafe global::OcaConnectParameters* op_Implicit()
		{
			return m_native;
		}

		/// <summary>
		/// Starts with a null pointer; nothing in this class ever assigns it.
		/// </summary>
		protected unsafe OcaConnectParameters() // Protected default constructor.
		{
			// This machinery is used internally by class. Do not modify any names.
			m_native = null;
		}

		// This machinery is used internally by class. Do not modify any names.
		private protected unsafe global::OcaConnectParameters* Native
		{
			// ReSharper disable once ConvertPropertyToExpressionBody
			get { return m_native; }
		}
	}
}
