/*
 * Client-side proxy for a diagnostics agent with three clearing operations: heap statistics, stack
 * statistics and performance indicators. Each operation has an End counterpart that takes a
 * handle. Every wrapper passes the proxy's Native pointer to one NativeMethods call, returns its
 * OcaStatus unchanged and then calls GC.KeepAlive so the proxy is not collected while the native
 * call runs. The protected constructor exists for subclasses and only forwards the controller to
 * the base proxy.
 */
using System;



namespace Ixdalin.Omneo.Diagnostics
{
	using Oca;
	using Oca.Occ.DataTypes;
	using Oca.Occ.DataTypes.Framework;
	using Oca.Ocf.Interfaces;
	using Oca.Occ.Proxies.Agents;
	using Oca.Occ.ControlClasses.Agents;
	using Oca.Occ.DataTypes.EventSubscription;
	using Oca.Occ.DataTypes.Helpers;

	public partial class OmneoDiagnosticsProxy : OcaAgentProxy
	{
		/// <summary>
		/// Constructor - required for inheritance only
		/// </summary>
		/// <param name="controller">A controller instance</param>
		protected OmneoDiagnosticsProxy(IOcaCommandHandlerController controller)
			:base(controller)
		{
		}

		/// <summary>
		/// Obsolete path that routes the session ID, together with the command handler controller
		/// of the global director, to another constructor. Callers that hold their own controller
		/// should use that overload instead.
		/// </summary>
		[Obsolete("Use the constructor version that accepts a controller instance.")]
		public OmneoDiagnosticsProxy(OcaSessionID sessionID)
			:this(DirectorInstance.Director.CommandHandlerController, sessionID)
		{
		}

		#region Skeleton Methods
		#region Method wrappers

		/// <summary>
		/// Method omneo_diagnostics_agent_clear_heap_statistics
		/// </summary>
		/// <returns>OcaStatus</returns>
		public unsafe OcaStatus ClearHeapStatistics()
		{
			// The status is returned as given, and failures are not turned into exceptions.
			OcaStatus result = NativeMethods.omneo_diagnostics_agent_clear_heap_statistics(Native);

			GC.KeepAlive(this);
			return result;
		}

		/// <summary>
		/// Method omneo_diagnostics_agent_end_clear_heap_statistics
		/// </summary>
		/// <returns>OcaStatus</returns>
		public unsafe OcaStatus EndClearHeapStatistics(OcaUint32 handle)
		{
			// Forwards the caller's handle unchanged alongside the native pointer.
			OcaStatus result = NativeMethods.omneo_diagnostics_agent_end_clear_heap_statistics(Native, handle);

			GC.KeepAlive(this);
			return result;
		}

		/// <summary>
		/// Method omneo_diagnostics_agent_clear_stack_statistics
		/// </summary>
		/// <returns>OcaStatus</returns>
		public unsafe OcaStatus ClearStackStatistics()
		{
			OcaStatus result = NativeMethods.omneo_diagnostics_agent_clear_stack_statistics(Native);

			GC.KeepAlive(this);
			return result;
		}

		/// <summary>
		/// Method omneo_diagnostics_agent_end_clear_stack_statistics
		/// </summary>
		/// <returns>OcaStatus</returns>
		public unsafe OcaStatus EndClearStackStatistics(OcaUint32 handle)
		{
			// As in the other End methods, the handle is not checked before the native call.
			OcaStatus result = NativeMethods.omneo_diagnostics_agent_end_clear_stack_statistics(Native, handle);

			GC.KeepAlive(this);
			return result;
		}

		/// <summary>
		/// Method omneo_diagnostics_agent_clear_performance_indicators
		/// </summary>
		/// <returns>OcaStatus</returns>
		public unsafe OcaStatus ClearPerformanceIndicators()
		{
			OcaStatus result = NativeMethods.omneo_diagnostics_agent_clear_performance_indicators(Native);

			GC.KeepAlive(this);
			return result;
		}

		/// <summary>
		/// Method omneo_diagnostics_agent_end_clear_performance_indicators
		/// </summary>
		/// <returns>OcaStatus</returns>
		public unsafe OcaStatus EndClearPerformanceIndicators(OcaUint32 handle)
		{
			OcaStatus result = NativeMethods.omneo_diagnostics_agent_end_clear_performance_indicators(Native, handle);

			GC.KeepAlive(this);
			return result;
		}

		#endregion
		#endregion
	}
}
