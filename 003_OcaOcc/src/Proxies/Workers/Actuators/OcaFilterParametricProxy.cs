/*
 * Wraps a native parametric filter proxy object so managed code can change its settings. The
 * public constructor checks the controller, session ID and target object number, allocates with
 * Module1.@new, builds the object with aizd and stores the pointer in the inherited Native
 * property, and cleans up if any step throws. Each Set and EndSet method casts Native to the
 * parametric proxy pointer type, converts its managed argument to a float, uint or native enum,
 * makes one Module1 call and returns that call's result cast to OcaStatus. All of them rely on
 * Native having been set by that constructor.
 */
using System;

using Oca.Native2Managed;

namespace Oca.Occ.Proxies.Workers.Actuators
{
    /// <summary>
    /// Proxy for a parametric filter actuator.
    /// </summary>
    public class OcaFilterParametricProxy : OcaActuatorProxy
    {
        /// <summary>
        /// Passes the controller to the base class only; it runs no checks and creates no native
        /// object, so Native stays as the base leaves it.
        /// </summary>
        protected OcaFilterParametricProxy(Oca.Ocf.Interfaces.IOcaCommandHandlerController controller)
            : base(controller)
        { }
        public unsafe OcaFilterParametricProxy(Oca.Ocf.Interfaces.IOcaCommandHandlerController controller, Oca.Occ.DataTypes.Framework.OcaSessionID sessionID, Oca.Occ.DataTypes.Framework.OcaONo targetONo)
            : base(controller)
        {
            // This flag turns true only in the last step of the try block, so any exception before
            // that, including the argument checks below, leaves it false and the finally block
            // calls Dispose(true).
            bool success = false;
            try
            {
                if (null == controller)
                {
                    throw new ArgumentNullException("controller");
                }

                // Invalid session IDs and object numbers are rejected before anything is
                // allocated, so aizd is never called with them.
                if (Oca.Occ.DataTypes.Framework.OcaSessionID.Invalid == sessionID)
                {
                    throw new ArgumentException("The session ID should not be invalid", "sessionID");
                }

                if (Oca.Occ.DataTypes.Framework.OcaONo.Invalid == targetONo)
                {
                    throw new ArgumentException("The target object number should not be invalid", "targetONo");
                }
                // The same size argument, 24, is passed here and to the delete call below, so
                // allocation and release stay matched.
                global::OcaFilterParametricProxy* native = (global::OcaFilterParametricProxy*)Native2Managed.Module1.@new(24ul);
                bool success_0 = false;
                try
                {
                    // op_Implicit turns the controller into a native controller pointer, and the
                    // session ID and object number are cast to ushort and uint for aizd, whose
                    // returned pointer becomes Native; if @new returned null, aizd is skipped and
                    // Native is set to null.
                    Native = native != null ? (global::OcaRootProxy*)Native2Managed.Module1.aizd(native, (IOcaCommandHandlerController*)controller.op_Implicit(), (ushort)sessionID, (uint)targetONo) : null;
                    success_0 = true;
                }
                finally
                {
                    // Runs only when aizd threw, so the block from @new is released instead of
                    // left unreferenced; after success it is kept and reached through Native.
                    if (!success_0)
                    {
                        Native2Managed.Module1.delete((void*)native, 24ul);
                    }
                }



                // Keeps the controller and this proxy reachable until construction has finished,
                // so the garbage collector cannot reclaim them while the calls above still use
                // pointers taken from them.
                GC.KeepAlive(controller);
                GC.KeepAlive(this);
                success = true;
            }
            finally
            {
                // Reached for every failure above, including argument exceptions thrown before any
                // allocation.
                if (!success)
                {
                    Dispose(true);
                }
            }
        }
        /// <summary>
        /// Chains to the main constructor with the director's command handler controller, so the
        /// same checks and native setup apply.
        /// </summary>
        [Obsolete("Use the constructor version that accepts a controller instance.")]
        public OcaFilterParametricProxy(Oca.Occ.DataTypes.Framework.OcaSessionID sessionID, Oca.Occ.DataTypes.Framework.OcaONo targetONo) : this(Ocf.Interfaces.DirectorInstance.Director.CommandHandlerController, sessionID, targetONo)
        { }

        /// <summary>
        /// Sets the frequency.
        /// </summary>
        /// <param name="frequency">The frequency.</param>
        /// <returns></returns>
        public Oca.Occ.DataTypes.Framework.OcaStatus SetFrequency(Oca.Occ.DataTypes.Worker.OcaFrequency frequency)
        {
            unsafe
            {
                // OcaFrequency is converted to float by an explicit cast before aizh receives it
                // along with Native, and the value aizh returns comes back cast to OcaStatus.
                Oca.Occ.DataTypes.Framework.OcaStatus result = (global::Oca.Occ.DataTypes.Framework.OcaStatus)Native2Managed.Module1.aizh((global::OcaFilterParametricProxy*)Native, (float)frequency);
                // Placed after the call so this proxy, and with it the Native pointer, stays
                // reachable until aizh has returned.
                GC.KeepAlive(this);
                return result;
            }
        }



        /// <summary>
        /// Ends the set frequency.
        /// </summary>
        /// <param name="handle">The handle.</param>
        /// <returns></returns>
        public Oca.Occ.DataTypes.Framework.OcaStatus EndSetFrequency(Oca.Occ.DataTypes.OcaUint32 handle)
        {
            unsafe
            {
                // The handle is passed as a uint; the returned status is not checked here but
                // handed straight back to the caller.
                Oca.Occ.DataTypes.Framework.OcaStatus result = (global::Oca.Occ.DataTypes.Framework.OcaStatus)Native2Managed.Module1.aizj((global::OcaFilterParametricProxy*)Native, (uint)handle);
                GC.KeepAlive(this);
                return result;
            }
        }



        /// <summary>
        /// Sets the shape.
        /// </summary>
        /// <param name="shape">The shape.</param>
        /// <returns></returns>
        public Oca.Occ.DataTypes.Framework.OcaStatus SetShape(Oca.Occ.DataTypes.Worker.OcaParametricEQShape shape)
        {
            unsafe
            {
                // The managed shape enum is cast directly to the native OcaParametricEQShape, so
                // both enums must use the same numeric values for the shape to arrive unchanged.
                Oca.Occ.DataTypes.Framework.OcaStatus result = (global::Oca.Occ.DataTypes.Framework.OcaStatus)Native2Managed.Module1.aizn((global::OcaFilterParametricProxy*)Native, (global::OcaParametricEQShape)shape);
                GC.KeepAlive(this);
                return result;
            }
        }



        /// <summary>
        /// Ends the set shape.
        /// </summary>
        /// <param name="handle">The handle.</param>
        /// <returns></returns>
        public Oca.Occ.DataTypes.Framework.OcaStatus EndSetShape(Oca.Occ.DataTypes.OcaUint32 handle)
        {
            unsafe
            {
                Oca.Occ.DataTypes.Framework.OcaStatus result = (global::Oca.Occ.DataTypes.Framework.OcaStatus)Native2Managed.Module1.aizp((global::OcaFilterParametricProxy*)Native, (uint)handle);
                GC.KeepAlive(this);
                return result;
            }
        }



        /// <summary>
        /// Sets the width parameter.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <returns></returns>
        public Oca.Occ.DataTypes.Framework.OcaStatus SetWidthParameter(Oca.Occ.DataTypes.OcaFloat32 parameter)
        {
            unsafe
            {
                // The width value is cast from OcaFloat32 to float before reaching aizt.
                Oca.Occ.DataTypes.Framework.OcaStatus result = (global::Oca.Occ.DataTypes.Framework.OcaStatus)Native2Managed.Module1.aizt((global::OcaFilterParametricProxy*)Native, (float)parameter);
                GC.KeepAlive(this);
                return result;
            }
        }



        /// <summary>
        /// Ends the set width parameter.
        /// </summary>
        /// <param name="handle">The handle.</param>
        /// <returns></returns>
        public Oca.Occ.DataTypes.Framework.OcaStatus EndSetWidthParameter(Oca.Occ.DataTypes.OcaUint32 handle)
        {
            unsafe
            {
                Oca.Occ.DataTypes.Framework.OcaStatus result = (global::Oca.Occ.DataTypes.Framework.OcaStatus)Native2Managed.Module1.aizv((global::OcaFilterParametricProxy*)Native, (uint)handle);
                GC.KeepAlive(this);
                return result;
            }
        }



        /// <summary>
        /// Sets the inband gain.
        /// </summary>
        /// <param name="gain">The gain.</param>
        /// <returns></returns>
        public Oca.Occ.DataTypes.Framework.OcaStatus SetInbandGain(Oca.Occ.DataTypes.Worker.OcaDB gain)
        {
            unsafe
            {
                // OcaDB is cast to float, so the gain reaches aizz as a plain number.
                Oca.Occ.DataTypes.Framework.OcaStatus result = (global::Oca.Occ.DataTypes.Framework.OcaStatus)Native2Managed.Module1.aizz((global::OcaFilterParametricProxy*)Native, (float)gain);
                GC.KeepAlive(this);
                return result;
            }
        }



        /// <summary>
        /// Ends the set inband gain.
        /// </summary>
        /// <param name="handle">The handle.</param>
        /// <returns></returns>
        public Oca.Occ.DataTypes.Framework.OcaStatus EndSetInbandGain(Oca.Occ.DataTypes.OcaUint32 handle)
        {
            unsafe
            {
                Oca.Occ.DataTypes.Framework.OcaStatus result = (global::Oca.Occ.DataTypes.Framework.OcaStatus)Native2Managed.Module1.ajab((global::OcaFilterParametricProxy*)Native, (uint)handle);
                GC.KeepAlive(this);
                return result;
            }
        }



        /// <summary>
        /// Sets the shape parameter.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <returns></returns>
        public Oca.Occ.DataTypes.Framework.OcaStatus SetShapeParameter(Oca.Occ.DataTypes.OcaFloat32 parameter)
        {
            unsafe
            {
                // Like the width parameter, the shape parameter travels as a float, here to ajaf.
                Oca.Occ.DataTypes.Framework.OcaStatus result = (global::Oca.Occ.DataTypes.Framework.OcaStatus)Native2Managed.Module1.ajaf((global::OcaFilterParametricProxy*)Native, (float)parameter);
                GC.KeepAlive(this);
                return result;
            }
        }



        /// <summary>
        /// Ends the set shape parameter.
        /// </summary>
        /// <param name="handle">The handle.</param>
        /// <returns></returns>
        public Oca.Occ.DataTypes.Framework.OcaStatus EndSetShapeParameter(Oca.Occ.DataTypes.OcaUint32 handle)
        {
            unsafe
            {
                Oca.Occ.DataTypes.Framework.OcaStatus result = (global::Oca.Occ.DataTypes.Framework.OcaStatus)Native2Managed.Module1.ajah((global::OcaFilterParametricProxy*)Native, (uint)handle);
                GC.KeepAlive(this);
                return result;
            }
        }


        /// <summary>
        /// Sets the multiple.
        /// </summary>
        /// <param name="mask">The mask.</param>
        /// <param name="frequency">The frequency.</param>
        /// <param name="shape">The shape.</param>
        /// <param name="widthParameter">The width parameter.</param>
        /// <param name="inBandGain">The in band gain.</param>
        /// <param name="shapeParameter">The shape parameter.</param>
        /// <returns></returns>
        public Oca.Occ.DataTypes.Framework.OcaStatus SetMultiple(Oca.Occ.DataTypes.Framework.OcaParameterMask mask, Oca.Occ.DataTypes.Worker.OcaFrequency frequency, Oca.Occ.DataTypes.Worker.OcaParametricEQShape shape, Oca.Occ.DataTypes.OcaFloat32 widthParameter, Oca.Occ.DataTypes.Worker.OcaDB inBandGain, Oca.Occ.DataTypes.OcaFloat32 shapeParameter)
        {
            unsafe
            {
                // All five values are converted and sent in one ajai call whatever the mask holds;
                // the mask itself is cast to the native OcaParameterMask.
                Oca.Occ.DataTypes.Framework.OcaStatus result = (global::Oca.Occ.DataTypes.Framework.OcaStatus)Native2Managed.Module1.ajai((global::OcaFilterParametricProxy*)Native, (global::OcaParameterMask)mask, (float)frequency, (global::OcaParametricEQShape)shape, (float)widthParameter, (float)inBandGain, (float)shapeParameter);
                GC.KeepAlive(this);
                return result;
            }
        }
        /// <summary>
        /// Ends the set multiple.
        /// </summary>
        /// <param name="handle">The handle.</param>
        /// <returns></returns>
        public Oca.Occ.DataTypes.Framework.OcaStatus EndSetMultiple(Oca.Occ.DataTypes.OcaUint32 handle)
        {
            unsafe
            {
                // Native and the uint handle go to ajak, and its status is returned as OcaStatus.
                Oca.Occ.DataTypes.Framework.OcaStatus result = (global::Oca.Occ.DataTypes.Framework.OcaStatus)Native2Managed.Module1.ajak((global::OcaFilterParametricProxy*)Native, (uint)handle);
                GC.KeepAlive(this);
                return result;
            }
        }

    }
}
