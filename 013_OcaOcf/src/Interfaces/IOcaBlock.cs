/*
 * Defines the contract for a block that holds member objects and signal paths and handles
 * parameter sets. Most members follow one shape: they return an OcaStatus and pass results back
 * through out parameters, and several have a Recursive variant next to the single-level one. A
 * second group manages the local object table and returns OcaBoolean or void instead of a status.
 * Handlers for member construction, signal paths and parameter sets are registered and
 * unregistered in pairs, and every nested handler interface takes the block as its first argument.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.InteropServices;

namespace Oca.Ocf.Interfaces
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.BlockMatrix;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Library;

    public interface IOcaBlock : IOcaWorker
    {
        /// <summary>
        /// Because it takes an out parameter, this overloads object.GetType() rather than hiding
        /// it.
        /// </summary>
        OcaStatus GetType(out OcaONo type);
        OcaStatus ConstructMemberUsingFactory(OcaONo factoryONo, out OcaONo objectNumber);
        OcaStatus DeleteMember(OcaONo objectNumber);
        OcaStatus GetMembers(out ReadOnlyCollection<OcaObjectIdentification> members);
        /// <summary>
        /// Unlike GetMembers, results come back as OcaBlockMember items rather than
        /// OcaObjectIdentification.
        /// </summary>
        OcaStatus GetMembersRecursive(out ReadOnlyCollection<OcaBlockMember> members);
        /// <summary>
        /// The out index is an OcaUint16, the same type that DeleteSignalPath takes and that
        /// GetSignalPaths uses as its dictionary key.
        /// </summary>
        OcaStatus AddSignalPath(OcaSignalPath path, OcaBoolean force, out OcaUint16 idx);
        OcaStatus DeleteSignalPath(OcaUint16 idx, OcaBoolean force);
        OcaStatus GetSignalPaths(out IDictionary<OcaUint16, OcaSignalPath> members);
        OcaStatus GetSignalPathsRecursive(out IDictionary<OcaUint16, OcaSignalPath> members);
        OcaStatus GetMostRecentParamSetIdentifier(out OcaLibVolIdentifier identifier);
        OcaStatus ApplyParamSet(OcaLibVolIdentifier identifier);
        OcaStatus GetCurrentParamSetData(out OcaLibVolData_ParamSet data);
        OcaStatus StoreCurrentParamSetData(OcaLibVolIdentifier libVolIdentifier);
        OcaStatus GetGlobalType(out OcaGlobalBlockTypeIdentifier globalType);
        OcaStatus GetONoMap(out IDictionary<OcaProtoONo, OcaONo> oNoMap);
        OcaStatus FindObjectsByRole(OcaString searchName, OcaStringComparisonType nameComparisonType, OcaClassID searchClassID, OcaObjectSearchResultFlags resultFlags, out ReadOnlyCollection<OcaObjectSearchResult> result);
        OcaStatus FindObjectsByRoleRecursive(OcaString searchName, OcaStringComparisonType nameComparisonType, OcaClassID searchClassID, OcaObjectSearchResultFlags resultFlags, out ReadOnlyCollection<OcaObjectSearchResult> result);
        OcaStatus FindObjectsByLabelRecursive(OcaString searchName, OcaStringComparisonType nameComparisonType, OcaClassID searchClassID, OcaObjectSearchResultFlags resultFlags, out ReadOnlyCollection<OcaObjectSearchResult> result);
        OcaStatus FindObjectsByPath(OcaNamePath searchPath, OcaObjectSearchResultFlags resultFlags, out ReadOnlyCollection<OcaObjectSearchResult> result);
        /// <summary>
        /// Object table calls report success only as an OcaBoolean, and the Remove calls return
        /// nothing, so a missing number is not reported to the caller.
        /// </summary>
        OcaBoolean AddObject(IOcaBlockObject @object);
        OcaBoolean AddObjects(IEnumerable<IOcaBlockObject> objects);
        void RemoveObject(OcaONo oNo);
        void RemoveObjects(IEnumerable<OcaONo> oNos);
        /// <summary>
        /// Returns the IOcaRoot view, so a caller that needs block-object members must cast the
        /// result.
        /// </summary>
        IOcaRoot GetObject(OcaONo oNo);
        OcaONo GetNewObjectNumberFromRootBlock();
        /// <summary>
        /// U1 marshals the bool as one byte when the call crosses into unmanaged code.
        /// </summary>
        [return:MarshalAs(UnmanagedType.U1)]
        bool RegisterConstructMemberHandler(IConstructMemberDelegate constructMemberDelegate);
        [return: MarshalAs(UnmanagedType.U1)]
        bool UnregisterConstructMemberHandler(IConstructMemberDelegate constructMemberDelegate);
        [return: MarshalAs(UnmanagedType.U1)]
        bool RegisterSignalPathHandler(ISignalPathDelegate signalPathDelegate);
        [return: MarshalAs(UnmanagedType.U1)]
        bool UnregisterSignalPathHandler(ISignalPathDelegate signalPathDelegate);
        [return: MarshalAs(UnmanagedType.U1)]
        bool RegisterParamSetHandler(IParamSetDelegate paramSetDelegate);
        [return: MarshalAs(UnmanagedType.U1)]
        bool UnregisterParamSetHandler(IParamSetDelegate paramSetDelegate);

        public interface IConstructMemberDelegate
        {
            /// <summary>
            /// Receives the raw source bytes together with a reader, and passes the built object
            /// back through the out parameter.
            /// </summary>
            OcaStatus ConstructMember(IOcaBlock block, OcaClassID objectClassID, OcaONo objectNumber, OcaUint8[] source, OcaReader reader, out IOcaBlockObject @object);
        }

        public interface ISignalPathDelegate
        {
            OcaStatus AddSignalPath(IOcaBlock block, OcaSignalPath signalPath);
            OcaStatus DeleteSignalPath(IOcaBlock block, OcaSignalPath signalPath);
        }

        public interface IParamSetDelegate
        {
            OcaStatus ApplyParamSetData(IOcaBlock block, OcaBlob parData);
            OcaStatus GetParamSetData(IOcaBlock block, out OcaBlob parData);
        }
    }
}
