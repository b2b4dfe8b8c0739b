/*
 * Holds a fixed-size two-dimensional grid of values of any type in one flat array in which x
 * varies fastest. The public constructor checks that the array length equals nX*nY and copies the
 * array, so later changes to the caller's array do not reach the list. GetItem and SetItem check
 * each index against its own dimension before mapping (iX, iY) to a flat position. Equality
 * compares the dimensions first and then the items pairwise. Serialization stores the dimensions
 * and the array under three keys, which the serialization constructor reads back.
 */
namespace Oca.Occ.DataTypes
{
    using Oca.Occ.DataTypes.Helpers;
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Runtime.Serialization;
    using System.Security;
    using System.Security.Permissions;

    [Serializable]
    public sealed class OcaList2D<TDataType> : ISerializable, IEquatable<OcaList2D<TDataType>>
    {
        private OcaUint16 m_nX;
        private OcaUint16 m_nY;
        /// <summary>
        /// Flat storage of nX*nY items, one row after another: (iX, iY) lives at iX + iY*nX.
        /// </summary>
        private TDataType[] m_items;

        public OcaUint16 NX
        {
            get
            {
                return this.m_nX;
            }
        }
        public OcaUint16 NY
        {
            get
            {
                return this.m_nY;
            }
        }
        public OcaList2D(OcaUint16 nX, OcaUint16 nY, TDataType[] items)
        {
            this.m_nX = nX;
            this.m_nY = nY;
            this.m_items = null;
            if (null == items)
            {
                throw new ArgumentNullException("items");
            }
            // Rejects any array whose length is not nX*nY; a 3 by 2 list needs exactly 6 items,
            // and an empty array fits only when a dimension is zero.
            CheckConstructorArguments(nX, nY, items);
            TDataType[] destinationArray = new TDataType[items.Length];
            this.m_items = destinationArray;
            // The copy is shallow: the list owns its array, but reference-type elements are shared
            // with the caller.
            Array.Copy(items, destinationArray, items.Length);
        }

        public OcaList2D(OcaList2D<TDataType> source)
        {
            if (null == (object)source)
            {
                throw new ArgumentNullException("source");
            }
            this.m_nX = source.m_nX;
            this.m_nY = source.m_nY;
            this.m_items = null;
            // The list gets its own array, so changing one list never changes the other.
            TDataType[] items = new TDataType[source.m_items.Length];
            this.m_items = items;
            TDataType[] sourceItems = source.m_items;
            Array.Copy(sourceItems, items, sourceItems.Length);
        }

        internal OcaList2D(SerializationInfo info, StreamingContext context)
        {
            OcaUint16 num = new OcaUint16();
            this.m_nX = num;
            num = new OcaUint16();
            this.m_nY = num;
            this.m_items = null;
            if (null == info)
            {
                throw new ArgumentNullException("info");
            }
            // Reads the keys "nX", "nY" and "items", the same ones GetObjectData writes.
            this.m_nX = (OcaUint16) info.GetValue("nX", typeof(OcaUint16));
            this.m_nY = (OcaUint16) info.GetValue("nY", typeof(OcaUint16));
            this.m_items = (TDataType[]) info.GetValue("items", typeof(TDataType[]));
        }

        public TDataType GetItem(OcaUint16 iX, OcaUint16 iY)
        {
            // Checking each index against its own dimension keeps iX + iY*nX below nX*nY. With
            // only the flat index checked, an iX past the row width would spill into the next row.
            if (iX >= this.m_nX)
            {
                throw new ArgumentOutOfRangeException("iX", string.Format(CultureInfo.InvariantCulture, "Value should be less than {0}", new object[] { this.m_nX }));
            }
            if (iY >= this.m_nY)
            {
                throw new ArgumentOutOfRangeException("iY", string.Format(CultureInfo.InvariantCulture, "Value should be less than {0}", new object[] { this.m_nY }));
            }
            // Row-major lookup: in a 3 by 2 list, (2, 1) reads position 2 + 1*3 = 5, the last of
            // the six items.
            TDataType item = this.m_items[(ushort)iX + ((ushort)iY * (ushort)this.m_nX)];
            GC.KeepAlive(this);
            return item;
        }

        public void SetItem(OcaUint16 iX, OcaUint16 iY, TDataType element)
        {
            if (iX >= this.m_nX)
            {
                throw new ArgumentOutOfRangeException("iX", string.Format(CultureInfo.InvariantCulture, "Value should be less than {0}", new object[] { this.m_nX }));
            }
            if (iY >= this.m_nY)
            {
                throw new ArgumentOutOfRangeException("iY", string.Format(CultureInfo.InvariantCulture, "Value should be less than {0}", new object[] { this.m_nY }));
            }
            // Writes in place into the list's own array, which neither public constructor shares
            // with a caller.
            this.m_items[(ushort)iX + ((ushort)iY * (ushort)this.m_nX)] = element;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool Equals(OcaList2D<TDataType> other)
        {
            bool equal = null != (object)other;
            if (equal)
            {
                equal = this == other;
            }
            return equal;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public sealed override bool Equals(object obj)
        {
            OcaList2D<TDataType> other = obj as OcaList2D<TDataType>;
            return this.Equals(other);
        }

        public sealed override int GetHashCode()
        {
            OcaUint16 nX = this.m_nX;
            OcaUint16 nY = this.m_nY;
            // XOR of the two dimensions means a 2 by 3 and a 3 by 2 list start from the same hash;
            // equality still tells them apart.
            int hash = nY.GetHashCode() ^ nX.GetHashCode();
            TDataType[] items = this.m_items;
            // At most the first ten items feed the hash, so its cost stays fixed for large lists;
            // lists that differ only after position 9 hash alike.
            for (int i = 0; i < Math.Min(10, items.Length); i++)
            {
                hash ^= items[i].GetHashCode();
            }
            return hash;
        }

        public sealed override string ToString()
        {
            OcaUint16 nY = this.m_nY;
            OcaUint16 nX = this.m_nX;
            // Shows only the dimensions, for example "nX: 3,nY: 2", and none of the items.
            string text = string.Format(CultureInfo.InvariantCulture, "nX: {0},nY: {1}", new object[] { nX, nY });
            GC.KeepAlive(this);
            return text;
        }

        [SecurityCritical]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (null == info)
            {
                throw new ArgumentNullException("info");
            }
            OcaUint16 nX = this.NX;
            info.AddValue("nX", nX);
            nX = this.NY;
            info.AddValue("nY", nX);
            // The items array is handed to the serializer together with both dimensions.
            info.AddValue("items", this.m_items);
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator ==(OcaList2D<TDataType> lhs, OcaList2D<TDataType> rhs)
        {
            bool equal = false;
            if (null != (object)lhs)
            {
                if (null != (object)rhs)
                {
                    bool sameSize;
                    OcaUint16 rhsNX = rhs.m_nX;
                    OcaUint16 lhsNX = lhs.m_nX;
                    OcaUint16 rhsNY = rhs.m_nY;
                    OcaUint16 lhsNY = lhs.m_nY;
                    // Lists with different shapes are never equal, even when they hold the same
                    // items in the same order.
                    if (lhsNX.Equals(rhsNX) && lhsNY.Equals(rhsNY))
                    {
                        sameSize = true;
                    }
                    else
                    {
                        sameSize = false;
                    }
                    // The same array instance short-circuits the check; otherwise SequenceEqual
                    // compares the items pairwise with their Equals.
                    equal = sameSize && (lhs.m_items == rhs.m_items || (null != rhs.m_items && lhs.m_items.SequenceEqual(rhs.m_items)));
                }
            }
            else
            {
                // Two null lists are equal; a null list and a non-null list are not.
                equal = null == (object)rhs;
            }
            return equal;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator !=(OcaList2D<TDataType> lhs, OcaList2D<TDataType> rhs)
        {
            return !(lhs == rhs);
        }

        private static void CheckConstructorArguments(OcaUint16 nX, OcaUint16 nY, TDataType[] items)
        {
            // The product is computed as int, so it does not wrap for large dimensions.
            if (items.Length != (ushort)nX * (ushort)nY)
            {
                throw new ArgumentOutOfRangeException("items", string.Format(CultureInfo.InvariantCulture, "The length of the array should be {0},", new object[] { (ushort)nX * (ushort)nY }));
            }
        }
    }
}
