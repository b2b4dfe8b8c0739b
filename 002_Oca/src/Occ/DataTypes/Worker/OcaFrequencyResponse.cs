/*
 * Stores a frequency response as a dictionary from OcaFrequency to OcaDB. An instance is built
 * empty, copied from another dictionary, or converted from a native structure through an unsafe
 * pointer cast. Equality compares counts, keys and values rather than references.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security;

namespace Oca.Occ.DataTypes.Worker
{
    /// <summary>
    /// A SYNONYM  for  a MAP type where
    /// KEY is a FREQUENCY
    /// and VALUE is PRESSURE in DB.
    /// Array key values shall be interpreted as being in ascending order.
    /// </summary>
    [Serializable, DefaultMember("Item")]
    public sealed class OcaFrequencyResponse : Dictionary<OcaFrequency, OcaDB>, ISerializable
    {
        /// <summary>
        /// Copies every entry of the given dictionary into this one.
        /// </summary>
        public OcaFrequencyResponse(IDictionary<OcaFrequency, OcaDB> dictionary) : base(dictionary)
        {

        }

        public OcaFrequencyResponse()
        {

        }

        /// <summary>
        /// The pointer must address an OcaFrequencyResponseEx. SrUtilities turns it into a managed
        /// dictionary, whose entries are then copied into the new instance. Calling this needs an
        /// unsafe context.
        /// </summary>
        public static unsafe explicit operator OcaFrequencyResponse(void* value)
        {
			return new OcaFrequencyResponse(Oca.Occ.DataTypes.Helpers.SrUtilities.ConvertNativeToManaged((OcaFrequencyResponseEx*)value));
        }

        public sealed override bool Equals(object obj)
        {
            // A null argument, or one of another type, yields false through the null check.
            // Otherwise the content comparison in == decides.
            return null != (obj as OcaFrequencyResponse) && this == (obj as OcaFrequencyResponse);
        }

        public sealed override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static bool operator ==(OcaFrequencyResponse lhs, OcaFrequencyResponse rhs)
        {
            bool result = false;

            // Casting to object makes these null checks reference comparisons instead of recursive
            // calls into this operator.
            if (null != (object)lhs)
            {
                if (null != (object)rhs)
                {
                    // Keys and values are compared in enumeration order. Two responses holding the
                    // same pairs but enumerating them differently compare unequal.
                    result = lhs.Count.Equals(rhs.Count) && lhs.Keys.SequenceEqual(rhs.Keys) && lhs.Values.SequenceEqual(rhs.Values);
                }
            }
            else
            {
                // Reached when lhs is null: true if rhs is null as well, false otherwise.
                result = (null != (object)rhs ? result : true);
            }

            return result;
        }

        public static bool operator !=(OcaFrequencyResponse lhs, OcaFrequencyResponse rhs)
        {
            return !(lhs == rhs);
        }
    }
}
