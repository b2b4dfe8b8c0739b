/*
 * Six sealed argument classes each carry one changed property of a dynamics curve object: segment
 * count, threshold list, slope list, knee parameter list, gain floor or gain ceiling. The session
 * ID, context blob, emitter object number and change type go to PropertyChangedEventArgs, and each
 * class keeps only its own value in a private field behind a get-only property. The constructors
 * are internal, so code outside this assembly can read these arguments but cannot create them.
 */
using System.Runtime;
using System.Security;



namespace Oca.Occ.Proxies.Workers.Actuators.Events
{
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Worker;
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.Proxies.Events;
    using Oca.HostInterface.Interfaces;
	/// <summary>
	/// Encapsulates the arguments for the NSegmentsChanged event
	/// </summary>
	public sealed class OcaDynamicsCurveNSegmentsChangedEventArgs : PropertyChangedEventArgs
	{
		private OcaUint8 m_nSegments;
		public OcaUint8 NSegments
		{
			get
			{
				return m_nSegments;
			}
		}

		/// <summary>
		/// The four shared values go to the base constructor first, and then the segment count is
		/// stored.
		/// </summary>
		internal OcaDynamicsCurveNSegmentsChangedEventArgs(
			OcaSessionID sessionID,
			OcaBlob context,
			OcaONo emitterONo,
			OcaUint8 nSegments,
			OcaPropertyChangeType changeType) : base (sessionID, context, emitterONo, changeType)
		{
			m_nSegments = nSegments;
		}
	}
	/// <summary>
	/// Encapsulates the arguments for the ThresholdChanged event
	/// </summary>
	public sealed class OcaDynamicsCurveThresholdChangedEventArgs : PropertyChangedEventArgs
	{
		/// <summary>
		/// This holds the exact collection reference passed in, with no copy and no null check. A
		/// null argument comes back as null from Threshold.
		/// </summary>
		private System.Collections.ObjectModel.ReadOnlyCollection<OcaDBr> m_threshold;
		public System.Collections.ObjectModel.ReadOnlyCollection<OcaDBr> Threshold
		{
			get
			{
				return m_threshold;
			}
		}

		/// <summary>
		/// The threshold list uses OcaDBr elements, while the slope and knee lists below use
		/// OcaFloat32.
		/// </summary>
		internal OcaDynamicsCurveThresholdChangedEventArgs(
			OcaSessionID sessionID,
			OcaBlob context,
			OcaONo emitterONo,
			System.Collections.ObjectModel.ReadOnlyCollection<OcaDBr> threshold,
			OcaPropertyChangeType changeType) : base (sessionID, context, emitterONo, changeType)
		{
			m_threshold = threshold;
		}
	}
	/// <summary>
	/// Encapsulates the arguments for the SlopeChanged event
	/// </summary>
	public sealed class OcaDynamicsCurveSlopeChangedEventArgs : PropertyChangedEventArgs
	{
		private System.Collections.ObjectModel.ReadOnlyCollection<OcaFloat32> m_slope;
		public System.Collections.ObjectModel.ReadOnlyCollection<OcaFloat32> Slope
		{
			get
			{
				return m_slope;
			}
		}

		/// <summary>
		/// The slope values arrive already wrapped in a ReadOnlyCollection, so handlers cannot add
		/// or remove items through Slope.
		/// </summary>
		internal OcaDynamicsCurveSlopeChangedEventArgs(
			OcaSessionID sessionID,
			OcaBlob context,
			OcaONo emitterONo,
			System.Collections.ObjectModel.ReadOnlyCollection<OcaFloat32> slope,
			OcaPropertyChangeType changeType) : base (sessionID, context, emitterONo, changeType)
		{
			m_slope = slope;
		}
	}
	/// <summary>
	/// Encapsulates the arguments for the KneeParameterChanged event
	/// </summary>
	public sealed class OcaDynamicsCurveKneeParameterChangedEventArgs : PropertyChangedEventArgs
	{
		private System.Collections.ObjectModel.ReadOnlyCollection<OcaFloat32> m_parameter;
		public System.Collections.ObjectModel.ReadOnlyCollection<OcaFloat32> Parameter
		{
			get
			{
				return m_parameter;
			}
		}

		/// <summary>
		/// This works the same way as the slope arguments, but the list is exposed as Parameter.
		/// </summary>
		internal OcaDynamicsCurveKneeParameterChangedEventArgs(
			OcaSessionID sessionID,
			OcaBlob context,
			OcaONo emitterONo,
			System.Collections.ObjectModel.ReadOnlyCollection<OcaFloat32> parameter,
			OcaPropertyChangeType changeType) : base (sessionID, context, emitterONo, changeType)
		{
			m_parameter = parameter;
		}
	}
	/// <summary>
	/// Encapsulates the arguments for the DynamicGainFloorChanged event
	/// </summary>
	public sealed class OcaDynamicsCurveDynamicGainFloorChangedEventArgs : PropertyChangedEventArgs
	{
		/// <summary>
		/// The floor is exposed as Limit, the same name the ceiling arguments use, so handlers tell
		/// the two apart by argument type or event, not by property name.
		/// </summary>
		private OcaDB m_limit;
		public OcaDB Limit
		{
			get
			{
				return m_limit;
			}
		}

		internal OcaDynamicsCurveDynamicGainFloorChangedEventArgs(
			OcaSessionID sessionID,
			OcaBlob context,
			OcaONo emitterONo,
			OcaDB limit,
			OcaPropertyChangeType changeType) : base (sessionID, context, emitterONo, changeType)
		{
			m_limit = limit;
		}
	}
	/// <summary>
	/// Encapsulates the arguments for the DynamicGainCeilingChanged event
	/// </summary>
	public sealed class OcaDynamicsCurveDynamicGainCeilingChangedEventArgs : PropertyChangedEventArgs
	{
		/// <summary>
		/// This is the ceiling counterpart of the floor arguments above, with the same OcaDB type
		/// and the same Limit property.
		/// </summary>
		private OcaDB m_limit;
		public OcaDB Limit
		{
			get
			{
				return m_limit;
			}
		}

		internal OcaDynamicsCurveDynamicGainCeilingChangedEventArgs(
			OcaSessionID sessionID,
			OcaBlob context,
			OcaONo emitterONo,
			OcaDB limit,
			OcaPropertyChangeType changeType) : base (sessionID, context, emitterONo, changeType)
		{
			m_limit = limit;
		}
	}
}
