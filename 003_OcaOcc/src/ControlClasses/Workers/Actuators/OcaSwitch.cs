/*
 * Wraps a native switch object with setters for the current position and for one position's name
 * or enabled flag, each forwarding to a native function and returning its OcaStatus. Alongside it,
 * a helper reads a native list of booleans into a read-only managed collection, asking for the
 * count and each value by index.
 */
using System;

namespace Oca.Occ.ControlClasses.Workers.Actuators
{
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes;
    public abstract unsafe partial class OcaSwitch : OcaActuator
    {
        /// <summary>
        /// The position is passed as is; nothing here checks it against the number of positions.
        /// </summary>
        public unsafe OcaStatus SetPosition(OcaUint16 position)
        {
            var _local = _ocaswitch_setposition(Native,position);
            GC.KeepAlive(this);
            return _local;
        }
        
        public unsafe OcaStatus SetPositionName(OcaUint16 index, OcaString name)
        {
            // A null name throws ArgumentNullException before any native call, because op_Implicit
            // is called on it just after.
            if (ReferenceEquals(null, (object)name)) throw new ArgumentNullException("name");
            var _local = _ocaswitch_setpositionname(Native,index,name.op_Implicit());
            // Keeps name reachable until the native call has returned.
            GC.KeepAlive(name);
            GC.KeepAlive(this);
            return _local;
        }
        
        /// <summary>
        /// Index and flag are forwarded unchanged; no bounds check happens on this side.
        /// </summary>
        public unsafe OcaStatus SetPositionEnabled(OcaUint16 index, OcaBoolean enabled)
        {
            var _local = _ocaswitch_setpositionenabled(Native,index,enabled);
            GC.KeepAlive(this);
            return _local;
        }
        
        
        private protected unsafe OcaSwitch(global::OcaSwitch* native) : base((global::OcaActuator*)native)
        {
        }
        protected OcaSwitch()
        {
        }
    }
} // Oca.Occ.ControlClasses.Workers.Actuators
namespace Oca.Occ.DataTypes.Helpers
{
    
    internal static partial class BooleanListConverter
    {
        /// <summary>
        /// Builds the managed list first and wraps it at the end, so callers get a read-only view.
        /// An empty native list gives an empty collection.
        /// </summary>
        public static unsafe System.Collections.ObjectModel.ReadOnlyCollection<OcaBoolean> ConvertNativeToManaged(iv* native)
        {
            var _managedArray = new System.Collections.Generic.List<OcaBoolean>();
            
            ushort i;
            i = 0;
            // Guards the do-while so that a count of 0 never reads index 0.
            if ((uint)0u < _ocaswitch_context_getsettingscount(native))
            {
                do
                {
                    // Each value is read by its index and cast to OcaBoolean.
                    OcaBoolean w = (OcaBoolean)_ocaswitch_context_getbooleanvalue(native,i);
                    _managedArray.Add(w);
                    // The count is read again on every pass. With a count of 3, indices 0, 1 and 2
                    // are read and the loop stops when i reaches 3.
                    i = (ushort)(i + 1u);
                }
                while ((uint)i < (uint)_ocaswitch_context_getsettingscount(native));
            }
            return new System.Collections.ObjectModel.ReadOnlyCollection<OcaBoolean>(_managedArray);
        }
    }
}
