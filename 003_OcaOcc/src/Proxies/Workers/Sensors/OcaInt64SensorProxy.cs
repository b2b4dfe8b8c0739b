using System;
using System.Runtime.CompilerServices;

namespace Oca.Occ.Proxies.Workers.Sensors
{
using Oca.Ocf.Interfaces;
using Oca.Occ.DataTypes.Framework;
using Oca.Occ.DataTypes.Worker;
	/// <summary>
	/// Manages access to an OCA Int64 sensor.
	/// </summary>
	/// 
	/// <remarks>
	/// See Standards Document 0.16 for details about the worker methods
	///  and associated events.
	/// 
	/// This sensor may be used to obtain a basic Int64 value such as a
	/// raw temperature in degrees Celsius.
	/// </remarks>
	public class OcaInt64SensorProxy : OcaBasicSensorProxy
	{
		/// <summary>
		/// This constructor is used to create any derived class that wraps the
		/// "native" portion of the binary proxy library. Because we cannot create
		/// the native proxy for the derived classes (it would be the wrong type),
		/// the native proxy property is not set here. Therefore, the derived class
		/// must be sure to pass the created native proxy up to this base class,
		/// which can then store it in the Native property.
		/// 
		/// This constructor may not be used by consumer code to create an instance
		/// of this class.
		/// </summary>
		protected OcaInt64SensorProxy(IOcaCommandHandlerController controller) : base(controller)
		{
			// Intentionally empty.
		}

		/// <summary>
		/// Constructs an instance of this class to access the remote Int64 sensor identified by
		/// [sessionID,targetONo].
		/// 
		/// Would normally be obtained from calls to GetObjectIdentification on the remote
		/// device, but could also be retrieved from an earlier SessionConnect call.
		/// </summary>
		/// <param name="controller">Controller to be used for all access to the remote sensor</param>
		/// <param name="sessionID">Identifies a protocol session to a remote OCA device</param>
		/// <param name="targetONo">Identifies a worker object in a remote OCA device</param>
		public OcaInt64SensorProxy(IOcaCommandHandlerController controller, OcaSessionID sessionID, OcaONo targetONo) : base(controller)
		{
			// Stays false until the last step, so any exception below, from argument checks or
			// native construction, makes the finally block dispose this half-built instance.
			bool constructed = false;
			try
			{
				if (null == controller)
				{
					throw new ArgumentNullException(nameof(controller));
				}

				// Checked before any native memory is allocated, so a rejected argument never
				// leaves a native block behind.
				if (OcaSessionID.Invalid == sessionID)
				{
					throw new ArgumentException("The session ID should not be invalid", nameof(sessionID));
				}

				if (OcaONo.Invalid == targetONo)
				{
					throw new ArgumentException("The target object number should not be invalid", nameof(targetONo));
				}

				unsafe
				{
					// Raw storage is taken first and the native proxy is constructed in place; the
					// 24 bytes here must match the size passed to delete below.
					global::OcaInt64SensorProxy* proxyMemory = (global::OcaInt64SensorProxy*)Module1.@new(24ul);
					global::OcaInt64SensorProxy* proxyNative = null;
					bool nativeConstructed = false;
					try
					{
						// If the allocation returned null, construction is skipped and Native ends
						// up null.
						if (null != proxyMemory)
						{
							proxyNative = Module1.ConstructOcaInt64SensorProxy(proxyMemory, controller.op_Implicit(), (ushort)sessionID, (uint)targetONo);
						}
						// Set only after in-place construction returns, so the raw block is freed
						// only when the native constructor threw.
						nativeConstructed = true;
					}
					finally
					{
						if (!nativeConstructed)
						{
							Module1.delete(proxyMemory, 24ul);
						}
					}
					// Stored only after the native proxy is fully built, so the base class never
					// holds a partly constructed object.
					Native = (global::OcaRootProxy*)proxyNative;
				}

				// Keeps the controller and this proxy reachable until the native call is done with
				// them.
				GC.KeepAlive(controller);
				GC.KeepAlive(this);
				constructed = true;
			}
			finally
			{
				// On failure Dispose(true) releases whatever was acquired, because the caller
				// never receives the instance.
				if (!constructed)
				{
					Dispose(true);
				}
			}
		}

		/// <summary>
		/// See the other constructor version - this is provided for backward compatibility.
		/// </summary>
		[Obsolete("Use the constructor version that accepts a controller instance.")]
		public OcaInt64SensorProxy(OcaSessionID sessionID, OcaONo targetONo)
			: this(DirectorInstance.Director.CommandHandlerController, sessionID, targetONo)
		{
		}
	}
}
