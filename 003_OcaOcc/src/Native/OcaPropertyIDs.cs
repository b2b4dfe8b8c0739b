/*
 * Maps OCA class names to the numeric IDs of their properties and events and back, reading a
 * string-encoded table. TryGet turns a class and a member name into a (level, index) pair. NameOf
 * turns a pair into a name, starting from the type of an event handler. Both walk from a class to
 * its base class by the name before the '|' in each entry, so members of a base class resolve
 * through a subclass. Add registers extra classes at run time, and every table access takes the
 * same lock, so lookups and additions may run on different threads.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Property IDs (level, index) and event IDs of the OCA classes, by the event handler's class name (its name
/// without "EventHandler"). Each entry: "base class|level:property1,property2,...[;level:event1,...]" (index =
/// position from 1, "-" skips one; "A/B": the standard's name, then the name an event handler uses). AES70-2018 classes use the standard's indices; classes outside the standard
/// (Ixlato, NetworkMediaPort) number their properties in the order their event handler declares them.
/// </summary>
internal static partial class OcaPropertyIDs
{
    /// <summary>
    /// Worked entry: "OcaPanBalance" -&gt; "OcaActuator|4:Position,MidpointGain" gives Position the
    /// pair (4,1) and MidpointGain (4,2); the Enabled property comes from the base chain
    /// OcaActuator -&gt; OcaWorker as (2,1). An empty base, as in OcaRoot, ends the chain.
    /// </summary>
    private static readonly Dictionary<string, string> s_table = new Dictionary<string, string>
    {
        { "OcaRoot", "|1:ClassID,ClassVersion,ObjectNumber,Lockable,Role;1:PropertyChanged" },
        { "OcaWorker", "OcaRoot|2:Enabled,Ports,Label,Owner,Latency" },
        { "OcaAgent", "OcaRoot|2:Label,Owner" },
        { "OcaManager", "OcaRoot|2:" },
        { "OcaDeviceManager", "OcaManager|3:ModelGUID,SerialNumber,ModelDescription,DeviceName,OcaVersion,DeviceRole,UserInventoryCode,Enabled,State,Busy,ResetCause,Message,Managers,DeviceRevisionID" },
        { "OcaSecurityManager", "OcaManager|3:SecureControlData/SecureData" },
        { "OcaFirmwareManager", "OcaManager|3:ComponentVersions" },
        { "OcaSubscriptionManager", "OcaManager|3:State;3:NotificationsDisabled,SynchronizeState" },
        { "OcaPowerManager", "OcaManager|3:State,PowerSupplies,ActivePowerSupplies,AutoState,TargetState" },
        { "OcaNetworkManager", "OcaManager|3:Networks,StreamNetworks,ControlNetworks,MediaTransportNetworks" },
        { "OcaMediaClockManager", "OcaManager|3:ClockSourceTypesSupported,Clocks,Clock3s" },
        { "OcaLibraryManager", "OcaManager|3:Libraries,CurrentPatch" },
        { "OcaAudioProcessingManager", "OcaManager|3:" },
        { "OcaDeviceTimeManager", "OcaManager|3:TimeSources,CurrentDeviceTimeSource" },
        { "OcaCodingManager", "OcaManager|3:AvailableEncodingSchemes,AvailableDecodingSchemes" },
        { "OcaDiagnosticManager", "OcaManager|3:" },
        { "OcaNetwork", "OcaAgent|3:LinkType,IDAdvertised,ControlProtocol,MediaProtocol,Status,SystemInterfaces,MediaPorts,Statistics" },
        { "OcaNetworkIxlato", "OcaNetwork|4:Flows,MaxLatency,Latency,Encoding" },
        { "OcaStreamNetwork", "OcaAgent|3:LinkType,IDAdvertised,ControlProtocol,MediaProtocol,Status,SystemInterfaces,StreamConnectorsSource,StreamConnectorsSink,SignalChannelsSource,SignalChannelsSink,Statistics" },
        { "OcaStreamNetworkIxlato", "OcaStreamNetwork|4:Latency" },
        { "OcaStreamConnector", "OcaAgent|3:OwnerNetwork,IDAdvertised,SourceOrSink,Streams,Pins,Status" },
        { "OcaStreamConnectorIxlato", "OcaStreamConnector|4:" },
        { "OcaGrouper", "OcaAgent|3:ActuatorOrSensor,Groups,Citizens,Enrollments,Mode;3:StatusChange" },
        { "OcaRamper", "OcaAgent|3:State,RampedProperty,TimeMode,StartTime,Duration,InterpolationLaw,Goal;3:RampEnd" },
        { "OcaNumericObserver", "OcaAgent|3:State,ObservedProperty,Threshold,Operator,TwoWay,Hysteresis,Period;3:Observation" },
        { "OcaNumericObserverList", "OcaAgent|3:State,ObservedProperties,Threshold,Operator,TwoWay,Hysteresis,Period;3:Observations" },
        { "OcaLibraryBase", "OcaAgent|3:VolumeType,Access,Volumes;3:LibVolChanged" },
        { "OcaLibrary", "OcaLibraryBase|3:" },
        { "OcaPowerSupply", "OcaAgent|3:Type,ModelInfo,State,Charging,LoadFractionAvailable,StorageFractionAvailable,Location" },
        { "OcaMediaClock", "OcaAgent|3:Type,DomainID,RatesSupported,CurrentRate,LockState" },
        { "OcaMediaClock3", "OcaAgent|3:Availability,TimeSourceONo,Offset,CurrentRate,SupportedRates" },
        { "OcaTimeSource", "OcaAgent|3:Availability,Protocol,Parameters,ReferenceType,ReferenceID,SyncStatus" },
        { "OcaPhysicalPosition", "OcaAgent|3:CoordinateSystem,PositionDescriptorFieldFlags,PositionDescriptor" },
        { "OcaApplicationNetwork", "OcaRoot|2:Label,Owner,ServiceID,SystemInterfaces,State,ErrorCode" },
        { "OcaControlNetwork", "OcaApplicationNetwork|3:Protocol" },
        { "OcaMediaTransportNetwork", "OcaApplicationNetwork|3:Protocol,Ports,MaxSourceConnectors,MaxSinkConnectors,MaxPinsPerConnector,MaxPortsPerPin,AlignmentLevel,AlignmentGain;3:SourceConnectorChanged,SinkConnectorChanged,ConnectorStatusChanged" },
        { "OcaBlock", "OcaWorker|3:Type,Members,SignalPaths,MostRecentParamSetIdentifier,GlobalType,ONoMap" },
        { "OcaReusableBlock", "OcaBlock|3:" },
        { "OcaBlockFactory", "OcaWorker|3:ProtoPorts,ProtoMembers,ProtoSignalPaths,GlobalType" },
        { "OcaMatrix", "OcaWorker|3:X,Y,XSize,YSize,Members,Proxy,PortsPerRow,PortsPerColumn" },
        { "OcaNetworkSignalChannel", "OcaWorker|3:IDAdvertised,Network,ConnectorPins,RemoteChannelID,SourceOrSink,Status" },
        { "OcaNetworkSignalChannelIxlato", "OcaNetworkSignalChannel|4:Encodings,ChannelLabel,SampleRate,ChannelNumber" },
        { "OcaNetworkMediaPort", "OcaWorker|3:Network,IDAdvertised,SourceOrSink,Map,Connections,Status" },
        { "OcaNetworkMediaPortIxlato", "OcaNetworkMediaPort|4:Encodings,Labels,MuteState,SampleRate" },
        { "OcaActuator", "OcaWorker|3:" },
        { "OcaGain", "OcaActuator|4:Gain" },
        { "OcaMute", "OcaActuator|4:State" },
        { "OcaPolarity", "OcaActuator|4:State" },
        { "OcaSwitch", "OcaActuator|4:Position,PositionNames,PositionEnableds/PositionEnable" },
        { "OcaDelay", "OcaActuator|4:DelayTime" },
        { "OcaDelayExtended", "OcaActuator|4:DelayValue" },
        { "OcaFrequencyActuator", "OcaActuator|4:Frequency" },
        { "OcaFilterClassical", "OcaActuator|4:Frequency,Passband,Shape,Order,Parameter" },
        { "OcaFilterParametric", "OcaActuator|4:Frequency,Shape,WidthParameter,InbandGain,ShapeParameter" },
        { "OcaFilterPolynomial", "OcaActuator|4:A,B,SampleRate,MaxOrder" },
        { "OcaFilterFIR", "OcaActuator|4:Length,Coefficients,SampleRate" },
        { "OcaFilterArbitraryCurve", "OcaActuator|4:TransferFunction,SampleRate,TFMinLength,TFMaxLength" },
        { "OcaDynamics", "OcaActuator|4:Triggered,DynamicGain,Function,Ratio,Threshold,ThresholdPresentationUnits,DetectorLaw,AttackTime,ReleaseTime,HoldTime,DynamicGainCeiling,DynamicGainFloor,KneeParameter,Slope" },
        { "OcaDynamicsDetector", "OcaActuator|4:Law/DetectionLaw,AttackTime,ReleaseTime,HoldTime" },
        { "OcaDynamicsCurve", "OcaActuator|4:NSegments,Threshold,Slope,KneeParameter,DynamicGainFloor,DynamicGainCeiling" },
        { "OcaSignalGenerator", "OcaActuator|4:Frequency1,Frequency2,Level,Waveform,SweepType,SweepTime,SweepRepeat,Generating" },
        { "OcaSignalInput", "OcaActuator|4:" },
        { "OcaSignalOutput", "OcaActuator|4:" },
        { "OcaTemperatureActuator", "OcaActuator|4:Temperature" },
        { "OcaIdentificationActuator", "OcaActuator|4:Active" },
        { "OcaSummingPoint", "OcaActuator|4:" },
        { "OcaPanBalance", "OcaActuator|4:Position,MidpointGain" },
        { "OcaBasicActuator", "OcaActuator|4:" },
        { "OcaBooleanActuator", "OcaBasicActuator|5:Setting" },
        { "OcaInt8Actuator", "OcaBasicActuator|5:Setting" },
        { "OcaInt16Actuator", "OcaBasicActuator|5:Setting" },
        { "OcaInt32Actuator", "OcaBasicActuator|5:Setting" },
        { "OcaInt64Actuator", "OcaBasicActuator|5:Setting" },
        { "OcaUint8Actuator", "OcaBasicActuator|5:Setting" },
        { "OcaUint16Actuator", "OcaBasicActuator|5:Setting" },
        { "OcaUint32Actuator", "OcaBasicActuator|5:Setting" },
        { "OcaUint64Actuator", "OcaBasicActuator|5:Setting" },
        { "OcaFloat32Actuator", "OcaBasicActuator|5:Setting" },
        { "OcaFloat64Actuator", "OcaBasicActuator|5:Setting" },
        { "OcaStringActuator", "OcaBasicActuator|5:Setting,MaxLen" },
        { "OcaBitstringActuator", "OcaBasicActuator|5:Bitstring" },
        { "OcaSensor", "OcaWorker|3:ReadingState" },
        { "OcaBasicSensor", "OcaSensor|4:" },
        { "OcaBooleanSensor", "OcaBasicSensor|5:Reading" },
        { "OcaInt8Sensor", "OcaBasicSensor|5:Reading" },
        { "OcaInt16Sensor", "OcaBasicSensor|5:Reading" },
        { "OcaInt32Sensor", "OcaBasicSensor|5:Reading" },
        { "OcaInt64Sensor", "OcaBasicSensor|5:Reading" },
        { "OcaUint8Sensor", "OcaBasicSensor|5:Reading" },
        { "OcaUint16Sensor", "OcaBasicSensor|5:Reading" },
        { "OcaUint32Sensor", "OcaBasicSensor|5:Reading" },
        { "OcaUint64Sensor", "OcaBasicSensor|5:Reading" },
        { "OcaFloat32Sensor", "OcaBasicSensor|5:Reading" },
        { "OcaFloat64Sensor", "OcaBasicSensor|5:Reading" },
        { "OcaStringSensor", "OcaBasicSensor|5:String,MaxLen/MaxLength" },
        { "OcaBitstringSensor", "OcaBasicSensor|5:BitString/Bitstring" },
        { "OcaLevelSensor", "OcaSensor|4:Reading" },
        { "OcaAudioLevelSensor", "OcaLevelSensor|5:Law" },
        { "OcaTimeIntervalSensor", "OcaSensor|4:Reading" },
        { "OcaFrequencySensor", "OcaSensor|4:Reading" },
        { "OcaTemperatureSensor", "OcaSensor|4:Reading" },
        { "OcaIdentificationSensor", "OcaSensor|4:;4:Identify" },
        { "OcaVoltageSensor", "OcaSensor|4:Reading" },
        { "OcaCurrentSensor", "OcaSensor|4:Reading" },
        { "OcaImpedanceSensor", "OcaSensor|4:Reading" },
        { "OcaGainSensor", "OcaSensor|4:Reading" },
    };

    /// <summary>Adds a class outside the standard (e.g. the Omneo ones); returns false if it is known.</summary>
    internal static bool Add(string cls, string entry)
    {
        // The lock covers the check and the insertion together, so two Add calls for one class
        // cannot both pass the check and race on the dictionary.
        lock (s_table)
        {
            // A class already present, whether from the table or an earlier Add, is never
            // replaced; the caller sees false.
            if (s_table.ContainsKey(cls))
                return false;
            s_table.Add(cls, entry);
            return true;
        }
    }

    /// <summary>The property (or, with isEvent, event) name(s) "A/B" of an ID for the handler's class; null if unknown.</summary>
    internal static string NameOf(Type handler, ushort level, ushort index, bool isEvent)
    {
        // Finds the first type in the handler's inheritance chain whose name, less its
        // "EventHandler" suffix, is a table key.
        string cls = null;
        for (Type t = handler; t != null && cls == null; t = t.BaseType)
        {
            // Example: "OcaGainEventHandler" has 19 characters; removing the 12-character suffix
            // gives "OcaGain". Types without the suffix give null and the walk moves to their base
            // type.
            string n = t.Name.EndsWith("EventHandler", StringComparison.Ordinal) ? t.Name.Substring(0, t.Name.Length - 12) : null;
            lock (s_table)
                if (n != null && s_table.ContainsKey(n))
                    cls = n;
        }
        // Walks the class entries upward; the loop ends when a class has no base or its base is
        // not a table key.
        while (cls != null && Entry(cls, out string text))
        {
            int bar = text.IndexOf('|');
            // The text after '|' splits on ';' into the property part and, if present, the event
            // part; classes without an event part contribute nothing to event lookups.
            string[] parts = text.Substring(bar + 1).Split(';');
            string part = isEvent ? (parts.Length > 1 ? parts[1] : null) : parts[0];
            // A part only answers for its own level; otherwise the search goes on in the base
            // class, which lists another level.
            if (part != null && ushort.Parse(part.Substring(0, part.IndexOf(':'))) == level)
            {
                // Example: OcaGain at level 4, index 1: names are ["Gain"], so "Gain" is returned.
                // For level 2, index 1 the search falls through OcaActuator ("3:") to OcaWorker
                // and returns "Enabled".
                string[] names = part.Substring(part.IndexOf(':') + 1).Split(',');
                // An index of zero, one past the list, or an empty slot (as in "OcaSensor|4:"
                // subclasses that list nothing) gives no match here. A combined name such as
                // "Law/DetectionLaw" is returned whole.
                if (index >= 1 && index <= names.Length && names[index - 1].Length > 0 && names[index - 1] != "-")
                    return names[index - 1];
            }
            // A bar at position 0 marks a class with no base, ending the walk.
            cls = bar > 0 ? text.Substring(0, bar) : null;
        }
        // Null when no class in the chain defines that level and index.
        return null;
    }

    /// <summary>The ID of a property (or event) of cls or of one of its base classes.</summary>
    internal static bool TryGet(string cls, string name, bool isEvent, out ushort level, out ushort index)
    {
        // The search starts at cls itself, so a name defined in a subclass is found before the
        // same name in a base class.
        while (cls != null && Entry(cls, out string text))
        {
            int bar = text.IndexOf('|');
            string[] parts = text.Substring(bar + 1).Split(';');
            string part = isEvent ? (parts.Length > 1 ? parts[1] : null) : parts[0];
            // A listed name matches if any of its '/'-separated alternatives equals name exactly.
            // Example: TryGet("OcaSwitch", "PositionEnable", false) matches the third name
            // "PositionEnableds/PositionEnable", giving level 4, index 3.
            int i = part == null ? -1 : Array.FindIndex(part.Substring(part.IndexOf(':') + 1).Split(','), n => Array.IndexOf(n.Split('/'), name) >= 0);
            if (i >= 0)
            {
                level = ushort.Parse(part.Substring(0, part.IndexOf(':')));
                // Indices count from 1, so the zero-based position gets one added.
                index = (ushort)(i + 1);
                return true;
            }
            // Event example: TryGet("OcaGain", "PropertyChanged", true) finds no event part in
            // OcaGain, OcaActuator or OcaWorker, then reaches OcaRoot's "1:PropertyChanged" and
            // returns (1,1).
            cls = bar > 0 ? text.Substring(0, bar) : null;
        }
        // On failure both outs are zero, and false tells the caller not to use them.
        level = index = 0;
        return false;
    }

    /// <summary>
    /// Only the lookup runs under the lock; the returned string cannot change, so callers parse it
    /// outside the lock.
    /// </summary>
    private static bool Entry(string cls, out string text)
    {
        lock (s_table)
            return s_table.TryGetValue(cls, out text);
    }
}
