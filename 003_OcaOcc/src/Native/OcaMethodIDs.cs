/*
 * Maps OCA class and method names to (level, index) method IDs and back again. Each class's entry
 * is one line of text holding a base class, a level and comma-separated method names. Entry parses
 * a line on first use and caches the result. TryGet and NameOf walk from a class through its chain
 * of bases by following each parsed base name. Add lets classes outside the table register entries
 * at run time. Both dictionaries are guarded by the lock on s_table, so Add and lookups may run on
 * different threads.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Method IDs (level, index) of the OCA classes, shared by proxies and control classes. AES70-2018 classes use the
/// standard's indices; classes outside the standard number their methods in the order their proxy declares them.
/// Each entry: "base class|level:method1,method2,..." (index = position, from 1; "-" skips an index).
/// </summary>
internal static class OcaMethodIDs
{
    /// <summary>
    /// Stored entries never change, because Add refuses existing keys, so s_parsed can cache parses
    /// without ever invalidating them. An entry with nothing after the colon, such as OcaManager's,
    /// declares a level but no methods.
    /// </summary>
    private static readonly Dictionary<string, string> s_table = new Dictionary<string, string>
    {
        { "OcaRoot", "|1:GetClassIdentification,GetLockable,Lock,Unlock,GetRole,LockReadonly" },
        { "OcaWorker", "OcaRoot|2:GetEnabled,SetEnabled,AddPort,DeletePort,GetPorts,GetPortName,SetPortName,GetLabel,SetLabel,GetOwner,GetLatency,SetLatency,GetPath" },
        { "OcaAgent", "OcaRoot|2:GetLabel,SetLabel,GetOwner,GetPath" },
        { "OcaManager", "OcaRoot|2:" },
        { "OcaDeviceManager", "OcaManager|3:GetOcaVersion,GetModelGUID,GetSerialNumber,GetDeviceName,SetDeviceName,GetModelDescription,GetDeviceRole,SetDeviceRole,GetUserInventoryCode,SetUserInventoryCode,GetEnabled,SetEnabled,GetState,SetResetKey,GetResetCause,ClearResetCause,GetMessage,SetMessage,GetManagers,GetDeviceRevisionID" },
        { "OcaSecurityManager", "OcaManager|3:EnableControlSecurity,DisableControlSecurity,ChangePreSharedKey,AddPreSharedKey,DeletePreSharedKey" },
        { "OcaFirmwareManager", "OcaManager|3:GetComponentVersions,StartUpdateProcess,BeginActiveImageUpdate,AddImageData,VerifyImage,EndActiveImageUpdate,BeginPassiveComponentUpdate,EndUpdateProcess" },
        { "OcaSubscriptionManager", "OcaManager|3:AddSubscription,RemoveSubscription,DisableNotifications,ReEnableNotifications,AddPropertyChangeSubscription,RemovePropertyChangeSubscription,GetMaximumSubscriberContextLength" },
        { "OcaPowerManager", "OcaManager|3:GetState,SetState,GetPowerSupplies,GetActivePowerSupplies,ExchangePowerSupply,GetAutoState" },
        { "OcaNetworkManager", "OcaManager|3:GetNetworks,GetStreamNetworks,GetControlNetworks,GetMediaTransportNetworks" },
        { "OcaMediaClockManager", "OcaManager|3:GetClocks,GetMediaClockTypesSupported,GetClock3s" },
        { "OcaLibraryManager", "OcaManager|3:AddLibrary,DeleteLibrary,GetLibraryCount,GetLibraryList,GetCurrentPatch,ApplyPatch" },
        { "OcaAudioProcessingManager", "OcaManager|3:" },
        { "OcaDeviceTimeManager", "OcaManager|3:GetDeviceTimeNTP,SetDeviceTimeNTP,GetTimeSources,GetCurrentDeviceTimeSource,SetCurrentDeviceTimeSource,GetDeviceTimePTP,SetDeviceTimePTP" },
        { "OcaCodingManager", "OcaManager|3:GetAvailableEncodingSchemes,GetAvailableDecodingSchemes" },
        { "OcaDiagnosticManager", "OcaManager|3:GetLockStatus" },
        { "OcaNetwork", "OcaAgent|3:GetLinkType,GetIDAdvertised,SetIDAdvertised,GetControlProtocol,GetMediaProtocol,GetStatus,GetStatistics,ResetStatistics,GetSystemInterfaces,SetSystemInterfaces,GetMediaPorts,Startup,Shutdown" },
        { "OcaStreamNetwork", "OcaAgent|3:GetLinkType,GetIDAdvertised,SetIDAdvertised,GetControlProtocol,GetMediaProtocol,GetStatus,GetStatistics,ResetStatistics,GetSystemInterfaces,SetSystemInterfaces,GetStreamConnectorsSource,SetStreamConnectorsSource,GetStreamConnectorsSink,SetStreamConnectorsSink,GetSignalChannelsSource,SetSignalChannelsSource,GetSignalChannelsSink,SetSignalChannelsSink,Startup,Shutdown" },
        { "OcaStreamConnector", "OcaAgent|3:GetOwnerNetwork,SetOwnerNetwork,GetIDAdvertised,SetIDAdvertised,GetSourceOrSink,SetSourceOrSink,ConnectStream,DisconnectStream,GetPins,GetStatus" },
        { "OcaGrouper", "OcaAgent|3:AddGroup,DeleteGroup,GetGroupCount,GetGroupList,AddCitizen,DeleteCitizen,GetCitizenCount,GetCitizenList,GetEnrollment,SetEnrollment,GetGroupMemberList,GetActuatorOrSensor,SetActuatorOrSensor,GetMode,SetMode" },
        { "OcaRamper", "OcaAgent|3:GetState,GetRampedProperty,SetRampedProperty,GetTimeMode,SetTimeMode,GetStartTime,SetStartTime,GetDuration,SetDuration,GetInterpolationLaw,SetInterpolationLaw,GetGoal,SetGoal,Control" },
        { "OcaNumericObserver", "OcaAgent|3:GetLastObservation,GetState,GetObservedProperty,SetObservedProperty,GetThreshold,SetThreshold,GetOperator,SetOperator,GetTwoWay,SetTwoWay,GetHysteresis,SetHysteresis,GetPeriod,SetPeriod" },
        { "OcaNumericObserverList", "OcaAgent|3:GetLastObservation,GetState,GetObservedProperties,SetObservedProperties,GetThreshold,SetThreshold,GetOperator,SetOperator,GetTwoWay,SetTwoWay,GetHysteresis,SetHysteresis,GetPeriod,SetPeriod" },
        { "OcaLibrary", "OcaAgent|3:AddVolume,ReplaceVolume,DeleteVolume,GetVolume,GetVolumeCount,GetVolumes,GetAccess,SetAccess" },
        { "OcaLibraryBase", "OcaLibrary|3:" },
        { "OcaPowerSupply", "OcaAgent|3:GetType,GetModelInfo,GetState,SetState,GetCharging,GetLoadFractionAvailable,GetStorageFractionAvailable,GetLocation" },
        { "OcaMediaClock", "OcaAgent|3:GetType,SetType,GetDomainID,SetDomainID,GetRatesSupported,GetRate,SetRate,GetLockState" },
        { "OcaMediaClock3", "OcaAgent|3:GetAvailability,SetAvailability,GetCurrentRate,SetCurrentRate,GetOffset,SetOffset,GetSupportedRates" },
        { "OcaTimeSource", "OcaAgent|3:GetAvailability,GetProtocol,SetProtocol,GetParameters,SetParameters,GetReferenceType,SetReferenceType,GetReferenceID,SetReferenceID,GetSyncStatus,Reset" },
        { "OcaPhysicalPosition", "OcaAgent|3:GetCoordinateSystem,GetPositionDescriptorFieldFlags,GetPositionDescriptor,SetPositionDescriptor" },
        { "OcaApplicationNetwork", "OcaRoot|2:GetLabel,SetLabel,GetOwner,GetServiceID,SetServiceID,GetSystemInterfaces,SetSystemInterfaces,GetState,GetErrorCode,Control,GetPath" },
        { "OcaControlNetwork", "OcaApplicationNetwork|3:GetControlProtocol" },
        { "OcaMediaTransportNetwork", "OcaApplicationNetwork|3:GetMediaProtocol,GetPorts,GetPortName,SetPortName,GetMaxSourceConnectors,GetMaxSinkConnectors,GetMaxPinsPerConnector,GetMaxPortsPerPin,GetSourceConnectors,GetSourceConnector,GetSinkConnectors,GetSinkConnector,GetConnectorsStatuses,GetConnectorStatus,AddSourceConnector,AddSinkConnector,ControlConnector,SetSourceConnectorPinMap,SetSinkConnectorPinMap,SetConnectorConnection,SetConnectorCoding,SetConnectorAlignmentLevel,SetConnectorAlignmentGain,DeleteConnector,GetAlignmentLevel,GetAlignmentGain" },
        { "OcaBlock", "OcaWorker|3:GetType,ConstructMember,ConstructMemberUsingFactory,DeleteMember,GetMembers,GetMembersRecursive,AddSignalPath,DeleteSignalPath,GetSignalPaths,GetSignalPathsRecursive,GetMostRecentParamSetIdentifier,ApplyParamSet,GetCurrentParamSetData,StoreCurrentParamSetData,GetGlobalType,GetONoMap,FindObjectsByRole,FindObjectsByRoleRecursive,FindObjectsByPath,FindObjectsByLabel,FindObjectsByLabelRecursive" },
        { "OcaBlockFactory", "OcaWorker|3:DefineProtoPort,UndefineProtoPort,GetProtoPorts,DefineProtoMember,DefineProtoMemberUsingFactory,UndefineProtoMember,GetProtoMembers,DefineProtoSignalPath,UndefineProtoSignalPath,GetProtoSignalPaths,GetGlobalType,SetGlobalType" },
        { "OcaMatrix", "OcaWorker|3:GetCurrentXY,SetCurrentXY,GetSize,SetSize,GetMembers,SetMembers,GetMember,SetMember,GetProxy,SetProxy,GetPortsPerRow,SetPortsPerRow,GetPortsPerColumn,SetPortsPerColumn,SetCurrentXYLock,UnlockCurrent" },
        { "OcaNetworkSignalChannel", "OcaWorker|3:GetIDAdvertised,SetIDAdvertised,GetNetwork,SetNetwork,GetConnectorPins,AddToConnector,RemoveFromConnector,GetRemoteChannelID,SetRemoteChannelID,GetSourceOrSink,SetSourceOrSink,GetStatus" },
        { "OcaNetworkMediaPort", "OcaWorker|3:SetNetwork,SetIDAdvertised,SetSourceOrSink,DeleteConnection" },
        { "OcaNetworkMediaPortIxlato", "OcaNetworkMediaPort|4:AddLabel,RemoveLabel,ReplaceLabel,SetMuteState" },
        { "OcaNetworkSignalChannelIxlato", "OcaNetworkSignalChannel|4:SetChannelLabel" },
        { "OcaNetworkIxlato", "OcaNetwork|4:DeleteFlow,SetRxLatency,SetEncoding" },
        { "OcaStreamNetworkIxlato", "OcaStreamNetwork|4:DeleteFlow,SetRxLatency" },
        { "OcaActuator", "OcaWorker|3:" },
        { "OcaSensor", "OcaWorker|3:GetReadingState" },
        { "OcaGain", "OcaActuator|4:GetGain,SetGain" },
        { "OcaMute", "OcaActuator|4:GetState,SetState" },
        { "OcaPolarity", "OcaActuator|4:GetState,SetState" },
        { "OcaSwitch", "OcaActuator|4:GetPosition,SetPosition,GetPositionName,SetPositionName,GetPositionNames,SetPositionNames,GetPositionEnabled,SetPositionEnabled,GetPositionEnableds,SetPositionEnableds" },
        { "OcaDelay", "OcaActuator|4:GetDelayTime,SetDelayTime" },
        { "OcaDelayExtended", "OcaActuator|4:GetDelayValue,SetDelayValue,GetDelayValueConverted" },
        { "OcaFrequencyActuator", "OcaActuator|4:GetFrequency,SetFrequency" },
        { "OcaFilterClassical", "OcaActuator|4:GetFrequency,SetFrequency,GetPassband,SetPassband,GetShape,SetShape,GetOrder,SetOrder,GetParameter,SetParameter,SetMultiple" },
        { "OcaFilterParametric", "OcaActuator|4:GetFrequency,SetFrequency,GetShape,SetShape,GetWidthParameter,SetWidthParameter,GetInbandGain,SetInbandGain,GetShapeParameter,SetShapeParameter,SetMultiple" },
        { "OcaFilterPolynomial", "OcaActuator|4:GetCoefficients,SetCoefficients,GetSampleRate,SetSampleRate,GetMaxOrder" },
        { "OcaFilterFIR", "OcaActuator|4:GetLength,GetCoefficients,SetCoefficients,GetSampleRate,SetSampleRate" },
        { "OcaFilterArbitraryCurve", "OcaActuator|4:GetTransferFunction,SetTransferFunction,GetSampleRate,SetSampleRate,GetTFMinLength,GetTFMaxLength" },
        { "OcaDynamics", "OcaActuator|4:GetTriggered,GetDynamicGain,GetFunction,SetFunction,GetRatio,SetRatio,GetThreshold,SetThreshold,GetThresholdPresentationUnits,SetThresholdPresentationUnits,GetDetectorLaw,SetDetectorLaw,GetAttackTime,SetAttackTime,GetReleaseTime,SetReleaseTime,GetHoldTime,SetHoldTime,GetDynamicGainFloor,SetDynamicGainFloor,GetDynamicGainCeiling,SetDynamicGainCeiling,GetKneeParameter,SetKneeParameter,GetSlope,SetSlope,SetMultiple" },
        { "OcaDynamicsDetector", "OcaActuator|4:GetLaw,SetLaw,GetAttackTime,SetAttackTime,GetReleaseTime,SetReleaseTime,GetHoldTime,SetHoldTime,SetMultiple" },
        { "OcaDynamicsCurve", "OcaActuator|4:GetNSegments,SetNSegments,GetThreshold,SetThreshold,GetSlope,SetSlope,GetKneeParameter,SetKneeParameter,GetDynamicGainCeiling,SetDynamicGainCeiling,GetDynamicGainFloor,SetDynamicGainFloor,SetMultiple" },
        { "OcaSignalGenerator", "OcaActuator|4:GetFrequency1,SetFrequency1,GetFrequency2,SetFrequency2,GetLevel,SetLevel,GetWaveform,SetWaveform,GetSweepType,SetSweepType,GetSweepTime,SetSweepTime,GetSweepRepeat,SetSweepRepeat,GetGenerating,Start,Stop,SetMultiple" },
        { "OcaPanBalance", "OcaActuator|4:GetPosition,SetPosition,GetMidpointGain,SetMidpointGain" },
        { "OcaSignalInput", "OcaActuator|4:" },
        { "OcaSignalOutput", "OcaActuator|4:" },
        { "OcaSummingPoint", "OcaActuator|4:" },
        { "OcaTemperatureActuator", "OcaActuator|4:GetTemperature,SetTemperature" },
        { "OcaIdentificationActuator", "OcaActuator|4:GetActive,SetActive" },
        { "OcaBasicActuator", "OcaActuator|4:" },
        { "OcaBooleanActuator", "OcaBasicActuator|5:GetSetting,SetSetting" },
        { "OcaInt8Actuator", "OcaBasicActuator|5:GetSetting,SetSetting" },
        { "OcaInt16Actuator", "OcaBasicActuator|5:GetSetting,SetSetting" },
        { "OcaInt32Actuator", "OcaBasicActuator|5:GetSetting,SetSetting" },
        { "OcaInt64Actuator", "OcaBasicActuator|5:GetSetting,SetSetting" },
        { "OcaUint8Actuator", "OcaBasicActuator|5:GetSetting,SetSetting" },
        { "OcaUint16Actuator", "OcaBasicActuator|5:GetSetting,SetSetting" },
        { "OcaUint32Actuator", "OcaBasicActuator|5:GetSetting,SetSetting" },
        { "OcaUint64Actuator", "OcaBasicActuator|5:GetSetting,SetSetting" },
        { "OcaFloat32Actuator", "OcaBasicActuator|5:GetSetting,SetSetting" },
        { "OcaFloat64Actuator", "OcaBasicActuator|5:GetSetting,SetSetting" },
        { "OcaStringActuator", "OcaBasicActuator|5:GetSetting,SetSetting" },
        { "OcaBitstringActuator", "OcaBasicActuator|5:GetNrBits,GetBit,SetBit,GetBitstring,SetBitstring" },
        { "OcaBasicSensor", "OcaSensor|4:" },
        { "OcaLevelSensor", "OcaSensor|4:GetReading" },
        { "OcaStringSensor", "OcaBasicSensor|5:GetString,GetMaxLen,SetMaxLen" },
        { "OcaAudioLevelSensor", "OcaLevelSensor|5:GetLaw,SetLaw" },
    };

    /// <summary>
    /// Cache of parsed entries: class name maps to (base class, (level, names)). Only Entry fills
    /// it, and always under the s_table lock.
    /// </summary>
    private static readonly Dictionary<string, KeyValuePair<string, KeyValuePair<ushort, string[]>>> s_parsed =
        new Dictionary<string, KeyValuePair<string, KeyValuePair<ushort, string[]>>>();

    /// <summary>Adds a class outside the standard (its methods in proxy order); returns false if it is known.</summary>
    internal static bool Add(string cls, string entry)
    {
        // Takes the same lock as Entry, so a parse never sees an entry half-added.
        lock (s_table)
        {
            // Built-in classes cannot be replaced: the first entry for a name wins, and later ones
            // return false.
            if (s_table.ContainsKey(cls))
                return false;
            // The text is stored unchecked. An entry without '|' or ':', or with a level that is
            // not a number, throws from Substring or ushort.Parse at its first lookup rather than
            // here.
            s_table.Add(cls, entry);
            return true;
        }
    }

    /// <summary>The parsed entry of cls: (base class, (level, method names)); false if cls is unknown.</summary>
    private static bool Entry(string cls, out KeyValuePair<string, KeyValuePair<ushort, string[]>> e)
    {
        lock (s_table)
        {
            // A cached parse is returned at once, so each class's text is split only once.
            if (s_parsed.TryGetValue(cls, out e))
                return true;
            string text;
            if (cls == null || !s_table.TryGetValue(cls, out text))
                return false;
            // For OcaMatrix's text "OcaWorker|3:...", bar is 9 and colon is 11, giving base
            // "OcaWorker" and level "3".
            int bar = text.IndexOf('|'), colon = text.IndexOf(':');
            string names = text.Substring(colon + 1);
            // An empty name list becomes an empty array, because Split on an empty string would
            // give one empty name instead.
            e = new KeyValuePair<string, KeyValuePair<ushort, string[]>>(text.Substring(0, bar),
                new KeyValuePair<ushort, string[]>(ushort.Parse(text.Substring(bar + 1, colon - bar - 1)), names.Length == 0 ? new string[0] : names.Split(',')));
            // Only successful parses are cached; an unknown class is looked up in s_table again on
            // every call.
            s_parsed.Add(cls, e);
            return true;
        }
    }

    /// <summary>The ID of a method of cls or of one of its base classes.</summary>
    internal static bool TryGet(string cls, string method, out ushort level, out ushort index)
    {
        KeyValuePair<string, KeyValuePair<ushort, string[]>> e;
        // Walks from cls up through its bases. The walk ends when a base name has no entry, as
        // happens after OcaRoot, whose entry names no base.
        for (string c = cls; Entry(c, out e); c = e.Key)
        {
            // The nearest class in the chain that lists the name wins. Positions are 1-based:
            // SetCurrentXYLock is 15th in OcaMatrix, giving level 3, index 15. GetEnabled is not
            // in OcaMatrix, so the walk reaches OcaWorker and gives level 2, index 1.
            int i = Array.IndexOf(e.Value.Value, method);
            if (i >= 0)
            {
                level = e.Value.Key;
                index = (ushort)(i + 1);
                return true;
            }
        }
        // Both outputs are zeroed when no class in the chain lists the method.
        level = index = 0;
        return false;
    }

    /// <summary>
    /// Throwing form of TryGet, for callers that cannot go on without an ID.
    /// </summary>
    internal static void Get(string cls, string method, out ushort level, out ushort index)
    {
        if (!TryGet(cls, method, out level, out index))
            throw new NotSupportedException("No method ID for " + cls + "." + method);
    }

    /// <summary>The method of cls (or a base class) with this ID (for the device side); null if there is none.</summary>
    internal static string NameOf(string cls, ushort level, ushort index)
    {
        KeyValuePair<string, KeyValuePair<ushort, string[]>> e;
        // The first class in the chain whose level equals the requested level decides the answer.
        // The index is checked only against that class's list, and classes further up are not
        // tried. For OcaMatrix with level 2, index 1, OcaMatrix (level 3) is skipped and OcaWorker
        // yields GetEnabled.
        for (string c = cls; Entry(c, out e); c = e.Key)
            if (e.Value.Key == level)
                return index >= 1 && index <= e.Value.Value.Length && e.Value.Value[index - 1] != "-" ? e.Value.Value[index - 1] : null;
        // Reached when no class in the chain has the requested level, including when cls has no
        // entry.
        return null;
    }
}
