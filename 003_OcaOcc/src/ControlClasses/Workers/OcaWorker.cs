using System;

namespace Oca.Occ.ControlClasses.Workers
{
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.BlockMatrix;
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Worker;
    using Oca.Occ.ControlClasses.Workers.BlockMatrix;
    using Oca.Ocf.Interfaces;
	/// <summary>
	/// The OcaWorker class may be instantiated for various types of Worker
	/// objects including Panners, Delays, Dynamics processors, Filters,
	/// Meters, Converters, Generators, and others. The class defines
	/// attributes that are common to all such workers; for example, enabling,
	/// latency, and inherited port attributes.
	/// </summary>
	public abstract unsafe partial class OcaWorker : OcaRoot, BlockMatrix.IOcaBlockObject, IOcaWorker
	{
		/// <summary>
		/// Enables or disables the Worker.
		/// </summary>
		/// <param name="bEnabled">Specifies whether the Worker is enabled.</param>
		/// <returns>See the status codes listed in the method definition.</returns>
		public OcaStatus SetEnabled(OcaBoolean bEnabled)
		{
			// The native call receives only the raw Native pointer, so nothing else holds this
			// wrapper alive during it.
			OcaStatus result = OcaWorker_SetEnabled(Native, bEnabled);
			// Keeps this wrapper reachable until the native call returns; otherwise a finalizer
			// could release the native object mid-call.
			GC.KeepAlive(this);

			return result;
		}

		/// <summary>
		/// Given an OcaPortID that is ingress to the block, deletes the Block port it identifies.
		/// </summary>
		/// <param name="id">Identification of the port that is to be deleted.</param>
		/// <returns>See the status codes listed in the method definition.</returns>
		public OcaStatus DeletePort(OcaPortID id)
		{
			// Checked before converting, since op_Implicit on a null id would throw a less useful
			// exception.
			if (null == id)
				throw new ArgumentNullException("id");

			// The converted id is passed by value; id itself must outlive the call in case the
			// conversion refers to memory it owns.
			OcaStatus result = OcaWorker_DeletePort(Native, id.op_Implicit());
			GC.KeepAlive(this);
			// Keeps id reachable until after the native call, for the same reason as this.
			GC.KeepAlive(id);

			return result;
		}

		/// <summary>
		/// Given a port ID, sets the name of the port.
		/// </summary>
		/// <param name="id">Port identification.</param>
		/// <param name="name">The name of the port.</param>
		/// <returns>See the status codes listed in the method definition.</returns>
		public OcaStatus SetPortName(OcaPortID id, OcaString name)
		{
			// Both arguments are checked before any native work, so a null name never leaves the
			// call half done.
			if (null == id)
				throw new ArgumentNullException("id");

			if (null == name)
				throw new ArgumentNullException("name");

			// Both id and name are converted before the call and kept alive after it.
			OcaStatus result = OcaWorker_SetPortName(Native, id.op_Implicit(), name.op_Implicit());
			GC.KeepAlive(this);
			GC.KeepAlive(id);
			GC.KeepAlive(name);

			return result;
		}

		/// <summary>
		/// Sets the processing latency.
		/// </summary>
		/// <param name="latency">Processing latency.</param>
		/// <returns>See the status codes listed in the method definition.</returns>
		public OcaStatus SetLatency(OcaTimeInterval latency)
		{
			// The interval is narrowed to float for the native call; precision beyond single
			// precision is lost.
			OcaStatus result = OcaWorker_SetLatency(Native, (float)latency);
			GC.KeepAlive(this);

			return result;
		}

		/// <summary>
		/// Casting to the base native type relies on the native OcaWorker layout starting with
		/// OcaRoot.
		/// </summary>
		private protected unsafe OcaWorker(global::OcaWorker* native)
			: base((global::OcaRoot*)native)
		{
		}

		/// <summary>
		/// Parameterless constructor leaves the native pointer to be supplied by a derived class.
		/// </summary>
		protected OcaWorker()
		{
		}
	}
}
