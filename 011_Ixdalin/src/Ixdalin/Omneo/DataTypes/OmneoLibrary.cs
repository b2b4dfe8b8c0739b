using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Ixdalin.Omneo.DataTypes;


namespace Ixdalin.Omneo.DataTypes
{
	/// <summary>
	/// Values are multiples of 4096, and None (0) means no priority was set. A cast from a raw
	/// ushort that is not one of these members still compiles and yields an unnamed value, so
	/// callers should not assume the value is always a named member.
	/// </summary>
	public enum OmneoRstpBridgePriority : ushort
	{
		None,
		Priority36864 = 36864,
		Priority40960 = 40960,
		Priority45056 = 45056,
		Priority49152 = 49152,
		Priority53248 = 53248,
		Priority57344 = 57344,
		Priority61440 = 61440
	}
}

namespace Ixdalin.Omneo.DataTypes
{
	/// <summary>
	/// Byte-sized so it can map one-to-one onto the native role field; the order of members fixes
	/// their numeric values, so inserting or reordering members changes what each wire value means.
	/// </summary>
	public enum OmneoRstpPortRoleEx : byte
	{
		Disabled,
		Alternate,
		Backup,
		Root,
		Designated,
		Master
	}
}

namespace Ixdalin.Omneo.DataTypes
{
	/// <summary>
	/// As with the role enum, member order defines the numeric values 0 through 3; appending is the
	/// only change that keeps existing values stable.
	/// </summary>
	public enum OmneoRstpPortStateEx : byte
	{
		Disabled,
		Discarding,
		Learning,
		Forwarding
	}
}

namespace Ixdalin.Omneo.Events
{
	using Oca.HostInterface.Interfaces;
	using Oca.Occ.DataTypes;
	using Oca.Occ.DataTypes.Framework;
	using Oca.Occ.Proxies.Agents.Events;
	using Oca.Ocf.Interfaces;

	public partial class OmneoRstpAgentEventHandler : OcaAgentEventHandler
	{
		private EventHandler<OmneoRstpAgentBridgePriorityChangedEventArgs> bridgePriorityChanged;

		private EventHandler<OmneoRstpAgentMaximumAgeChangedEventArgs> maximumAgeChanged;

		private EventHandler<OmneoRstpAgentHelloTimeChangedEventArgs> helloTimeChanged;

		private EventHandler<OmneoRstpAgentForwardDelayChangedEventArgs> forwardDelayChanged;

		private EventHandler<OmneoRstpAgentRootPathCostChangedEventArgs> rootPathCostChanged;

		private EventHandler<OmneoRstpAgentTopologyChangesChangedEventArgs> topologyChangesChanged;

		private EventHandler<OmneoRstpAgentPortStateChangedEventArgs> portStateChanged;

		public event EventHandler<OmneoRstpAgentBridgePriorityChangedEventArgs> BridgePriorityChanged
		{
			// Synchronized locks on this instance, so concurrent add and remove calls on the same
			// handler serialize; without it two subscribers added at once could lose one delegate
			// in the read-combine-write.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				bridgePriorityChanged = (EventHandler<OmneoRstpAgentBridgePriorityChangedEventArgs>)(object)Delegate.Combine((Delegate)(object)bridgePriorityChanged, (Delegate)(object)value);
				// Keeps this object reachable until the accessor finishes, since a native wrapper
				// may hold only an unmanaged reference to it during the call.
				GC.KeepAlive(this);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				bridgePriorityChanged = (EventHandler<OmneoRstpAgentBridgePriorityChangedEventArgs>)(object)Delegate.Remove((Delegate)(object)bridgePriorityChanged, (Delegate)(object)value);
				GC.KeepAlive(this);
			}
		}

		public event EventHandler<OmneoRstpAgentMaximumAgeChangedEventArgs> MaximumAgeChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				maximumAgeChanged = (EventHandler<OmneoRstpAgentMaximumAgeChangedEventArgs>)(object)Delegate.Combine((Delegate)(object)maximumAgeChanged, (Delegate)(object)value);
				GC.KeepAlive(this);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				maximumAgeChanged = (EventHandler<OmneoRstpAgentMaximumAgeChangedEventArgs>)(object)Delegate.Remove((Delegate)(object)maximumAgeChanged, (Delegate)(object)value);
				GC.KeepAlive(this);
			}
		}

		public event EventHandler<OmneoRstpAgentHelloTimeChangedEventArgs> HelloTimeChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				helloTimeChanged = (EventHandler<OmneoRstpAgentHelloTimeChangedEventArgs>)(object)Delegate.Combine((Delegate)(object)helloTimeChanged, (Delegate)(object)value);
				GC.KeepAlive(this);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				helloTimeChanged = (EventHandler<OmneoRstpAgentHelloTimeChangedEventArgs>)(object)Delegate.Remove((Delegate)(object)helloTimeChanged, (Delegate)(object)value);
				GC.KeepAlive(this);
			}
		}

		public event EventHandler<OmneoRstpAgentForwardDelayChangedEventArgs> ForwardDelayChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				forwardDelayChanged = (EventHandler<OmneoRstpAgentForwardDelayChangedEventArgs>)(object)Delegate.Combine((Delegate)(object)forwardDelayChanged, (Delegate)(object)value);
				GC.KeepAlive(this);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				forwardDelayChanged = (EventHandler<OmneoRstpAgentForwardDelayChangedEventArgs>)(object)Delegate.Remove((Delegate)(object)forwardDelayChanged, (Delegate)(object)value);
				GC.KeepAlive(this);
			}
		}

		public event EventHandler<OmneoRstpAgentRootPathCostChangedEventArgs> RootPathCostChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				rootPathCostChanged = (EventHandler<OmneoRstpAgentRootPathCostChangedEventArgs>)(object)Delegate.Combine((Delegate)(object)rootPathCostChanged, (Delegate)(object)value);
				GC.KeepAlive(this);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				rootPathCostChanged = (EventHandler<OmneoRstpAgentRootPathCostChangedEventArgs>)(object)Delegate.Remove((Delegate)(object)rootPathCostChanged, (Delegate)(object)value);
				GC.KeepAlive(this);
			}
		}

		public event EventHandler<OmneoRstpAgentTopologyChangesChangedEventArgs> TopologyChangesChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				topologyChangesChanged = (EventHandler<OmneoRstpAgentTopologyChangesChangedEventArgs>)(object)Delegate.Combine((Delegate)(object)topologyChangesChanged, (Delegate)(object)value);
				GC.KeepAlive(this);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				topologyChangesChanged = (EventHandler<OmneoRstpAgentTopologyChangesChangedEventArgs>)(object)Delegate.Remove((Delegate)(object)topologyChangesChanged, (Delegate)(object)value);
				GC.KeepAlive(this);
			}
		}

		public event EventHandler<OmneoRstpAgentPortStateChangedEventArgs> PortStateChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				portStateChanged = (EventHandler<OmneoRstpAgentPortStateChangedEventArgs>)(object)Delegate.Combine((Delegate)(object)portStateChanged, (Delegate)(object)value);
				GC.KeepAlive(this);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				portStateChanged = (EventHandler<OmneoRstpAgentPortStateChangedEventArgs>)(object)Delegate.Remove((Delegate)(object)portStateChanged, (Delegate)(object)value);
				GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// Protected parameterless constructor for derived types; it leaves the host and director
		/// binding to the base class.
		/// </summary>
		protected OmneoRstpAgentEventHandler()
			: base()
		{
		}

		/// <summary>
		/// Falls back to the process-wide host interface and director singletons, so every handler
		/// made this way shares them.
		/// </summary>
		[Obsolete("Use the constructor version that accepts an OCF host interface and director instance.")]
		public OmneoRstpAgentEventHandler(OcaONo objectNumber, OcaBoolean lockable, OcaString role)
			: this(OcfHostInterface.Instance, DirectorInstance.Director, objectNumber, lockable, role)
		{
		}

		[SpecialName]
		protected void raise_BridgePriorityChanged(object value0, OmneoRstpAgentBridgePriorityChangedEventArgs value1)
		{
			// Copy the delegate to a local first so a concurrent remove that nulls the field
			// between the null check and the call cannot cause a NullReferenceException.
			// Subscribers removed after the copy may still receive this one event.
			EventHandler<OmneoRstpAgentBridgePriorityChangedEventArgs> eventHandler = bridgePriorityChanged;
			if (eventHandler != null)
			{
				// Handlers run on the caller's thread, synchronously and in subscription order; an
				// exception from one stops the rest and propagates to the native callback path.
				eventHandler(value0, value1);
			}
		}

		[SpecialName]
		protected void raise_MaximumAgeChanged(object value0, OmneoRstpAgentMaximumAgeChangedEventArgs value1)
		{
			EventHandler<OmneoRstpAgentMaximumAgeChangedEventArgs> eventHandler = maximumAgeChanged;
			if (eventHandler != null)
			{
				eventHandler(value0, value1);
			}
		}

		[SpecialName]
		protected void raise_HelloTimeChanged(object value0, OmneoRstpAgentHelloTimeChangedEventArgs value1)
		{
			EventHandler<OmneoRstpAgentHelloTimeChangedEventArgs> eventHandler = helloTimeChanged;
			if (eventHandler != null)
			{
				eventHandler(value0, value1);
			}
		}

		[SpecialName]
		protected void raise_ForwardDelayChanged(object value0, OmneoRstpAgentForwardDelayChangedEventArgs value1)
		{
			EventHandler<OmneoRstpAgentForwardDelayChangedEventArgs> eventHandler = forwardDelayChanged;
			if (eventHandler != null)
			{
				eventHandler(value0, value1);
			}
		}

		[SpecialName]
		protected void raise_RootPathCostChanged(object value0, OmneoRstpAgentRootPathCostChangedEventArgs value1)
		{
			EventHandler<OmneoRstpAgentRootPathCostChangedEventArgs> eventHandler = rootPathCostChanged;
			if (eventHandler != null)
			{
				eventHandler(value0, value1);
			}
		}

		[SpecialName]
		protected void raise_TopologyChangesChanged(object value0, OmneoRstpAgentTopologyChangesChangedEventArgs value1)
		{
			EventHandler<OmneoRstpAgentTopologyChangesChangedEventArgs> eventHandler = topologyChangesChanged;
			if (eventHandler != null)
			{
				eventHandler(value0, value1);
			}
		}

		[SpecialName]
		protected void raise_PortStateChanged(object value0, OmneoRstpAgentPortStateChangedEventArgs value1)
		{
			EventHandler<OmneoRstpAgentPortStateChangedEventArgs> eventHandler = portStateChanged;
			if (eventHandler != null)
			{
				eventHandler(value0, value1);
			}
		}

		/// <summary>
		/// Entry point used by the native side; context is a raw pointer owned by the caller and
		/// valid only for the duration of this call, so it must not be stored.
		/// </summary>
		internal unsafe void InternalOnBridgePriorityChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, OmneoRstpBridgePriority bridgePriority, OcaPropertyChangeType changeType)
		{
			OnBridgePriorityChanged(sessionID, context, emitterONo, bridgePriority, changeType);
		}

		internal unsafe void InternalOnMaximumAgeChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, ushort maximumAge, OcaPropertyChangeType changeType)
		{
			OnMaximumAgeChanged(sessionID, context, emitterONo, maximumAge, changeType);
		}

		internal unsafe void InternalOnHelloTimeChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, ushort helloTime, OcaPropertyChangeType changeType)
		{
			OnHelloTimeChanged(sessionID, context, emitterONo, helloTime, changeType);
		}

		internal unsafe void InternalOnForwardDelayChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, ushort forwardDelay, OcaPropertyChangeType changeType)
		{
			OnForwardDelayChanged(sessionID, context, emitterONo, forwardDelay, changeType);
		}

		internal unsafe void InternalOnRootPathCostChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, uint rootPathCost, OcaPropertyChangeType changeType)
		{
			OnRootPathCostChanged(sessionID, context, emitterONo, rootPathCost, changeType);
		}

		internal unsafe void InternalOnTopologyChangesChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, uint topologyChanges, OcaPropertyChangeType changeType)
		{
			OnTopologyChangesChanged(sessionID, context, emitterONo, topologyChanges, changeType);
		}

		/// <summary>
		/// portState points to native memory that is valid only during the callback; any data the
		/// handler needs later has to be copied out before returning.
		/// </summary>
		internal unsafe void InternalOnPortStateChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, OmneoRstpPortStateInformationEx* portState)
		{
			OnPortStateChanged(sessionID, context, emitterONo, portState);
		}
	}
}

// Native layouts of the compiler: the native types are defined once in 011 Native/ (internal, as the stack's convention wants);
// the rest are leftovers nothing refers to.
#if false
[StructLayout(LayoutKind.Sequential, Size = 152)]
[NativeCppClass]
internal struct NativeOmneoCertificateAgentEventHandler
{
	private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 152)]
[NativeCppClass]
internal struct NativeOmneoRstpAgentEventHandler
{
	private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 152)]
[NativeCppClass]
[CLSCompliant(false)]
public struct OmneoCertificateAgent
{
	private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct OmneoCertificateAgentProxy
{
	private long data;

	[StructLayout(LayoutKind.Sequential, Size = 144)]
	[NativeCppClass]
	[CLSCompliant(false)]
	public struct EventHandler
	{
		private long data;
	}
}

[StructLayout(LayoutKind.Sequential, Size = 248)]
[NativeCppClass]
[CLSCompliant(false)]
public struct OmneoCertificateCSROptions
{
	private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 48)]
[NativeCppClass]
[CLSCompliant(false)]
public struct OmneoCertificateKeyPairOptions
{
	private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 240)]
[NativeCppClass]
[CLSCompliant(false)]
public struct OmneoRstpAgent
{
	private long data;

	[StructLayout(LayoutKind.Sequential, Size = 16)]
	[NativeCppClass]
	internal struct NotificationEventHandler
	{
		private long data;
	}
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct OmneoRstpAgentProxy
{
	private long data;

	[StructLayout(LayoutKind.Sequential, Size = 144)]
	[NativeCppClass]
	[CLSCompliant(false)]
	public struct EventHandler
	{
		private long data;
	}
}

[StructLayout(LayoutKind.Sequential, Size = 48)]
[NativeCppClass]
internal struct OmneoRstpHelper
{
	private long data;

	[StructLayout(LayoutKind.Sequential, Size = 16)]
	[NativeCppClass]
	internal struct EventHandlerDelegate
	{
		private long data;
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	[CLSCompliant(false)]
	public struct IOmneoRstpNotificationEventHandler
	{
		private long data;
	}
}

[StructLayout(LayoutKind.Sequential, Size = 72)]
[NativeCppClass]
[CLSCompliant(false)]
public struct OmneoRstpPortStateChangedEventData
{
	private long data;
}

/// <summary>
/// Passed by pointer into InternalOnPortStateChanged, so its 32-byte size must track the native
/// definition; the managed side never reads the contents directly here.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 32)]
[NativeCppClass]
[CLSCompliant(false)]
public struct OmneoRstpPortStateInformationEx
{
	private long data;
}

/// <summary>
/// Size 28 is not a multiple of 8, which is why the placeholder field is an int rather than a long;
/// a long would force an 8-byte alignment the native type may not have.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 28)]
[NativeCppClass]
internal struct RstpPortStateInformation
{
	private int data;
}
#endif
