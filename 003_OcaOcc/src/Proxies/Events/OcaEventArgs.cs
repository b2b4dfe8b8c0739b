/*
 * Common base for the proxy event arguments. It keeps the session ID, context blob and emitter
 * object number given to the protected constructor, and no member changes them afterwards, so
 * every getter returns the construction-time value.
 */
using System;

#region Generated Code

namespace Oca.Occ.Proxies.Events
{
	using Oca.Occ.DataTypes;
	using Oca.Occ.DataTypes.Framework;

	public abstract class OcaEventArgs : EventArgs
    {
		private OcaSessionID m_sessionID;
		public OcaSessionID SessionID
		{
			get { return this.m_sessionID; }
		}

		private OcaBlob m_context;
		public OcaBlob Context
		{
			get { return this.m_context; }
		}

		private OcaONo m_emitterONo;
		public OcaONo EmitterONo
		{
			get { return this.m_emitterONo; }
		}

		protected OcaEventArgs(OcaSessionID sessionID, OcaBlob context, OcaONo emitterONo)
		{
			this.m_sessionID = sessionID;
			this.m_context = context;
			this.m_emitterONo = emitterONo;
		}
    }
}

#endregion
