/*
 * Copies a native vector of ushorts into a new list, then wraps it in a read-only collection.
 */
using System;
using System.Collections.Generic;
using System.Security;
using System.Security.Permissions;
using System.Collections.ObjectModel;

namespace Oca.Occ.DataTypes.Helpers {
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Helpers;

    internal static class NativeUint16ListConverter {
        public static unsafe ReadOnlyCollection<Oca.Occ.DataTypes.OcaUint16> ConvertNativeToManaged(global::de* native) {
            ushort _I;
            List<OcaUint16> _list = new List<OcaUint16>();
            // The size is re-read on each pass; an empty vector skips the loop and returns an
            // empty collection.
            for (_I = 0; _I < _OmneoNative_vectorOfOcaUint16.getSize(native); _I++) {
                // getAt returns a pointer to the element, which is dereferenced here.
                ushort @_element = *(_OmneoNative_vectorOfOcaUint16.getAt(native, (UInt16)_I));
                OcaUint16 _value = (OcaUint16)(@_element);
                _list.Add(_value);
            }
            return new ReadOnlyCollection<OcaUint16>(_list);
        }
    }
}
