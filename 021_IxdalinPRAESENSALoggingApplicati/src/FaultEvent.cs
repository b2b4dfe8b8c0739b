/*
 * Builds a fault-group log entry from an open-interface diagnostic event. The base class takes the
 * common data, and the constructor adds the fault's state plus the acknowledge, resolve and reset
 * times and originators. Which of these are filled depends on how far the state has advanced in
 * EventState order. getExtraInformation then turns type-specific fields into one display string:
 * it chooses a case by the base-class type and casts diagEvent to the matching DET_ class. Many
 * strings are built from ServerApplication resource lookups keyed by the constants below.
 */
using System;
using System.Text;

using Ixdalin.PRAESENSA.LoggingApplication.Library;

namespace Ixdalin.PRAESENSA.LoggingApplication.Server
{
  using OPTypes = Ixdalin.PRAESENSA.OpenInterface;

  /// <summary>
  /// Class containing the fault event actions
  /// </summary>
  internal class FaultEvent : DiagEvent
  {
    // String Resource Id's
    private const string MUTED                = "Muted";
    /// <summary>
    /// Resource keys passed to GetResourceString. The returned text is used as a String.Format
    /// template, so its placeholders must fit the arguments supplied below; for example,
    /// CONNECTEDCONFIGURED takes {0} and {1}.
    /// </summary>
    private const string CONNECTEDCONFIGURED   = "ConnectedConfigured";
    private const string FAULTCODE            = "FaultCode";
    private const string VERSIONEXPECTED      = "VersionExpected";
    private const string VERSIONREQUIRED      = "VersionRequired";
    private const string FLASH                = "Flash";
    private const string EEPROM               = "Eeprom";
    private const string FIRMWAREEXPECTED     = "FirmwareExpected";
    /// <summary>
    /// EOBID, EOBNAME and POWERSTAGES give labels rather than templates; they are placed as plain
    /// text into a fixed format string.
    /// </summary>
    private const string EOBID                = "EobId";
    private const string EOBNAME              = "EobName";
    private const string POWERSTAGES          = "PowerStages";

    // Event specific values
    private EventState status = EventState.Active;
    private DateTime acknowledgeTime = new DateTime();
    /// <summary>
    /// An originator stays empty both when its state was not reached and when the diagEvent
    /// originator is null. An empty string does not tell these two cases apart.
    /// </summary>
    private string acknowledgeOriginator = "";
    private DateTime resolveTime = new DateTime();
    private string resolveOriginator = "";

    // event specific values
    private DateTime resetTime = new DateTime();
    /// <summary>
    /// Reset data is filled only when the status is exactly Reset.
    /// </summary>
    private string resetOriginator = "";

    /// <summary>
    /// Constructor for a fault event
    /// </summary>
    internal FaultEvent(OPTypes.DiagEvent diagEvent, OPTypes.TOIActionType actionType)
      : base(diagEvent, actionType)
    {
      // Every event built by this class is put in the Fault group, whatever its type.
      group = EventGroup.Fault;

      // Status must be translated first, because the three checks below compare against it.
      status = TranslateEventItem.Status(diagEvent.EventState);
      // These checks depend on EventState ordering. Acknowledge data is read for states after
      // Active, resolve data from Normal on, and reset data only for Reset. Fields that are not
      // read keep new DateTime(), which is DateTime.MinValue, or "".
      if (EventState.Active < status)
      {
        acknowledgeTime = TranslateEventItem.EventDateTime(diagEvent.AcknowledgeTimeStamp);
        // The originator is converted only when present; otherwise the empty default stays.
        if (null != diagEvent.AcknowledgeEventOriginator)
        {
          acknowledgeOriginator = getOriginator(diagEvent.AcknowledgeEventOriginator);
        }
      }

      if (EventState.Normal <= status)
      {
        resolveTime = TranslateEventItem.EventDateTime(diagEvent.ResolveTimeStamp);
        if (null != diagEvent.ResolveEventOriginator)
        {
          resolveOriginator = getOriginator(diagEvent.ResolveEventOriginator);
        }
      }

      if (EventState.Reset == status)
      {
        resetTime = TranslateEventItem.EventDateTime(diagEvent.ResetTimeStamp);
        if (null != diagEvent.ResetEventOriginator)
        {
          resetOriginator = getOriginator(diagEvent.ResetEventOriginator);
        }
      }

      // get the extra information, if any
      extraInformation = getExtraInformation(diagEvent);
    }

    #region Accessor methods
    /// <summary>
    /// Only Status can change after construction. The times and originators keep the values read in
    /// the constructor, even if Status is later set to another state.
    /// </summary>
    public EventState Status
    {
      get { return status; }
      set { status = value; }
    }

    public DateTime AcknowledgeTime
    {
      get { return acknowledgeTime; }
    }

    public string AcknowledgeOriginator
    {
      get { return acknowledgeOriginator; }
    }

    public DateTime ResolveTime
    {
      get { return resolveTime; }
    }

    public string ResolveOriginator
    {
      get { return resolveOriginator; }
    }
    
    public DateTime ResetTime
    {
      get { return resetTime; }
    }

    public string ResetOriginator
    {
      get { return resetOriginator; }
    }
    #endregion

    /// <summary>
    /// Returns any extra information for the item in a string
    /// </summary>
    protected virtual string getExtraInformation(OPTypes.DiagEvent diagEvent)
    {
      // Starts empty, so the no-detail types and unknown types both return an empty string.
      string extraInfo = string.Empty;
      // Each case casts diagEvent to the DET_ class matching type. If the runtime class does not
      // match the type, the cast throws InvalidCastException.
      switch (type)
      {
        case EventType.CallStationExtension:
          OpenInterface.DET_CallStationExtension callStationExtension = (OpenInterface.DET_CallStationExtension)diagEvent;
          // The connected and configured counts fill {0} and {1} of the CONNECTEDCONFIGURED
          // template. For example, 3 and 4 give that text with 3 and 4 in place.
          extraInfo = String.Format(ServerApplication.getInstance().GetResourceString(CONNECTEDCONFIGURED), callStationExtension.NumberConnected.ToString(), callStationExtension.NumberConfigured.ToString());
          break;
        case EventType.ConfigurationVersion:
          OpenInterface.DET_ConfigurationVersion configurationVersion = (OpenInterface.DET_ConfigurationVersion)diagEvent;
          // Loaded fills {0} and Expected fills {1} of the VERSIONEXPECTED template.
          extraInfo = String.Format(ServerApplication.getInstance().GetResourceString(VERSIONEXPECTED), configurationVersion.Loaded, configurationVersion.Expected);
          break;
        // These types carry no extra fields here, so extraInfo stays empty. Listing them keeps
        // them out of the default branch and its log line.
        case EventType.AudioPathSupervision:
        case EventType.MicrophoneSupervision:
        case EventType.ConfigurationFile:
        case EventType.IllegalConfiguration:
        case EventType.ControlInputLineFault:
        case EventType.UnitMissing:
        case EventType.NoFaults:
        case EventType.Fan1Fault:
        case EventType.Fan2Fault:
        case EventType.GroundShortFault:
        case EventType.PoESupplyFault:
        case EventType.PowerSupplyAFault:
        case EventType.PowerSupplyBFault:
        case EventType.ExternalPowerFault:
        case EventType.DcAux1Fault:
        case EventType.DcAux2Fault:
        case EventType.BatteryShortFault:
        case EventType.BatteryRiFault:
        case EventType.BatteryOverheatFault:
        case EventType.BatteryFloatChargeFault:
        case EventType.MainsAbsentChargerFault:
        case EventType.MainsAbsentPSU1Fault:
        case EventType.BackupAbsentPSU1Fault:
        case EventType.DcOut1PSU1Fault:
        case EventType.DcOut2PSU1Fault:
        case EventType.AudioLifelinePSU1Fault:
        case EventType.AccSupplyPSU1Fault:
        case EventType.MainsAbsentPSU2Fault:
        case EventType.BackupAbsentPSU2Fault:
        case EventType.DcOut1PSU2Fault:
        case EventType.DcOut2PSU2Fault:
        case EventType.AudioLifelinePSU2Fault:
        case EventType.AccSupplyPSU2Fault:
        case EventType.MainsAbsentPSU3Fault:
        case EventType.BackupAbsentPSU3Fault:
        case EventType.DcOut1PSU3Fault:
        case EventType.DcOut2PSU3Fault:
        case EventType.AudioLifelinePSU3Fault:
        case EventType.AccSupplyPSU3Fault:
        case EventType.PowerMainsSupplyFault:
        case EventType.PowerBackupSupplyFault:
        case EventType.ChargerSupplyVoltageTooLowFault:
        case EventType.BatteryOvervoltageFault:
        case EventType.BatteryUndervoltageFault:
        case EventType.MediaClockFault:
        case EventType.ChargerFault:
        case EventType.SynchronizationFault:
        case EventType.InternalPowerFault:
        case EventType.VoIPFault:
        case EventType.RemoteSystemFault:
        case EventType.RemoteMainPowerFault:
        case EventType.RemoteBackupPowerFault:
        case EventType.RemoteGroundFault:
        case EventType.RemoteFault:
        case EventType.PowerSupplyFault:
        case EventType.StackedSwitchMismatchFault:
        case EventType.RedundantDataPathFault:
        case EventType.ControlOutputLineFault:
          // do nothing
          break;
        case EventType.PrerecordedMessagesNames:
          OpenInterface.DET_PrerecordedMessagesNames prerecordedMessagesMissing = (OpenInterface.DET_PrerecordedMessagesNames)diagEvent;
          // Text fields such as the missing names, zone names and corrupt names are used as given,
          // with no resource template.
          extraInfo = prerecordedMessagesMissing.MissingNames;
          break;
        case EventType.ZoneLineFault:
          OpenInterface.DET_ZoneLineFault zoneLineFault = (OpenInterface.DET_ZoneLineFault)diagEvent;
          extraInfo = zoneLineFault.ZoneNames;
          break;
        case EventType.PrerecordedMessagesCorrupt:
          OpenInterface.DET_PrerecordedMessagesCorrupt prerecordedMessagesCorrupt = (OpenInterface.DET_PrerecordedMessagesCorrupt)diagEvent;
          extraInfo = prerecordedMessagesCorrupt.CorruptNames;
          break;
        case EventType.UserInjectedFault:
          OpenInterface.DET_UserInjectedFault userInjectedFault = (OpenInterface.DET_UserInjectedFault)diagEvent;
          extraInfo = userInjectedFault.ErrorDescription;
          break;
        case EventType.NetworkChange:
          OpenInterface.DET_NetworkChange networkChange = (OpenInterface.DET_NetworkChange)diagEvent;
          StringBuilder networkChanges = new StringBuilder("");
          {
            // The count comes from NrOfNetworkChanges, not from the list's own length, so the list
            // must hold at least that many entries or the indexing below throws.
            uint networkChangeNr = networkChange.NrOfNetworkChanges;
            for (uint i = 0; i < networkChangeNr; ++i)
            {
              var networkChangeData = networkChange.NetworkChanges[(int)i];
              var localPortId = networkChangeData.LocalPortId;
              var localSystemName = networkChangeData.LocalSystemName;
              var remotePortId = networkChangeData.RemotePortId;
              var remoteSystemName = networkChangeData.RemoteSystemName;

              // Each entry fills the NetworkChangeData template with local system name, local
              // port, remote system name and remote port as {0} to {3}.
              networkChanges.Append(String.Format(ServerApplication.getInstance().GetResourceString("NetworkChangeData"), localSystemName, localPortId, remoteSystemName, remotePortId));
              // Line breaks go only between entries. With 3 changes, i = 0 and i = 1 append a
              // newline and i = 2 does not. When the count is 0 the loop never runs, so the
              // unsigned networkChangeNr - 1 cannot wrap here.
              if (i < networkChangeNr - 1)
              {
                networkChanges.AppendLine();
              }
            }
          }
          extraInfo = networkChanges.ToString();
          break;
        case EventType.Amp48VAFault:
          OpenInterface.DET_Amp48VAFault amp48VAFault = (OpenInterface.DET_Amp48VAFault)diagEvent;
          // Most amplifier and supervision faults report only their severity, turned into text by
          // TranslateEventItem.Severity.
          extraInfo = TranslateEventItem.Severity(amp48VAFault.Severity);
          break;
        case EventType.Amp48VBFault:
          OpenInterface.DET_Amp48VBFault amp48VBFault = (OpenInterface.DET_Amp48VBFault)diagEvent;
          extraInfo = TranslateEventItem.Severity(amp48VBFault.Severity);
          break;
        case EventType.AmpChannelFault:
          OpenInterface.DET_AmpChannelFault ampChannelFault = (OpenInterface.DET_AmpChannelFault)diagEvent;
          extraInfo = TranslateEventItem.Severity(ampChannelFault.Severity);
          break;
        case EventType.AmpShortCircuitLineAFault:
          OpenInterface.DET_AmpShortCircuitLineAFault ampShortCircuitLineAFault = (OpenInterface.DET_AmpShortCircuitLineAFault)diagEvent;
          extraInfo = TranslateEventItem.Severity(ampShortCircuitLineAFault.Severity);
          break;
        case EventType.AmpShortCircuitLineBFault:
          OpenInterface.DET_AmpShortCircuitLineBFault ampShortCircuitLineBFault = (OpenInterface.DET_AmpShortCircuitLineBFault)diagEvent;
          extraInfo = TranslateEventItem.Severity(ampShortCircuitLineBFault.Severity);
          break;
        case EventType.EolFailureLineAFault:
          OpenInterface.DET_EolFailureLineAFault eolFailureLineAFault = (OpenInterface.DET_EolFailureLineAFault)diagEvent;
          extraInfo = TranslateEventItem.Severity(eolFailureLineAFault.Severity);
          break;
        case EventType.EolFailureLineBFault:
          OpenInterface.DET_EolFailureLineBFault eolFailureLineBFault = (OpenInterface.DET_EolFailureLineBFault)diagEvent;
          extraInfo = TranslateEventItem.Severity(eolFailureLineBFault.Severity);
          break;
        case EventType.EoBFailureLineAFault:
          OpenInterface.DET_EoBFailureLineAFault eobFailureLineAFault = (OpenInterface.DET_EoBFailureLineAFault)diagEvent;
          // Gives the severity, then the labelled ID and name, for example "<severity>, <EobId
          // label>: 5, <EobName label>: <name>".
          extraInfo = String.Format("{0}, {1}: {2}, {3}: {4}", TranslateEventItem.Severity(eobFailureLineAFault.Severity), ServerApplication.getInstance().GetResourceString(EOBID), eobFailureLineAFault.ID, ServerApplication.getInstance().GetResourceString(EOBNAME), eobFailureLineAFault.Name);
          break;
        case EventType.EoBFailureLineBFault:
          OpenInterface.DET_EoBFailureLineBFault eobFailureLineBFault = (OpenInterface.DET_EoBFailureLineBFault)diagEvent;
          extraInfo = String.Format("{0}, {1}: {2}, {3}: {4}", TranslateEventItem.Severity(eobFailureLineBFault.Severity), ServerApplication.getInstance().GetResourceString(EOBID), eobFailureLineBFault.ID, ServerApplication.getInstance().GetResourceString(EOBNAME), eobFailureLineBFault.Name);
          break;
        case EventType.AmpOverloadFault:
          OpenInterface.DET_AmpOverloadFault ampOverloadFault = (OpenInterface.DET_AmpOverloadFault)diagEvent;
          extraInfo = TranslateEventItem.Severity(ampOverloadFault.Severity);
          break;
        case EventType.AmpInternalFault:
          OpenInterface.DET_AmpInternalFault ampInternalFault = (OpenInterface.DET_AmpInternalFault)diagEvent;
          // Severity followed by the labelled PowerStages value from the event.
          extraInfo = string.Format("{0}, {1}: {2}", TranslateEventItem.Severity(ampInternalFault.Severity), ServerApplication.getInstance().GetResourceString(POWERSTAGES), ampInternalFault.PowerStages);
          break;
        case EventType.OverheatFault:
          OpenInterface.DET_OverheatFault overheatFault = (OpenInterface.DET_OverheatFault)diagEvent;
          extraInfo = TranslateEventItem.Severity(overheatFault.Severity);
          break;
        case EventType.UnitResetFault:
          OpenInterface.DET_UnitResetFault unitFault = (OpenInterface.DET_UnitResetFault)diagEvent;
          // Chip type text is used as given.
          extraInfo = unitFault.ChipType;
          break;
        case EventType.IncompatibleFirmware:
          OpenInterface.DET_IncompatibleFirmware incompatibleFirmware = (OpenInterface.DET_IncompatibleFirmware)diagEvent;
          // Current fills {0} and Expected fills {1} of the FIRMWAREEXPECTED template.
          extraInfo = string.Format(ServerApplication.getInstance().GetResourceString(FIRMWAREEXPECTED), incompatibleFirmware.Current, incompatibleFirmware.Expected);
          break;
        case EventType.AmpAcc18VFault:
          OpenInterface.DET_AmpAcc18VFault amp_ACC_18V_FAULT = (OpenInterface.DET_AmpAcc18VFault)diagEvent;
          extraInfo = TranslateEventItem.Severity(amp_ACC_18V_FAULT.Severity);
          break;
        case EventType.AmpSpareInternalFault:
          OpenInterface.DET_AmpSpareInternalFault ampSpareInternalFault = (OpenInterface.DET_AmpSpareInternalFault)diagEvent;
          extraInfo = TranslateEventItem.Severity(ampSpareInternalFault.Severity);
          break;
        case EventType.AmpChannelOverloadFault:
          OpenInterface.DET_AmpChannelOverloadFault ampChannelOverloadFault = (OpenInterface.DET_AmpChannelOverloadFault)diagEvent;
          extraInfo = TranslateEventItem.Severity(ampChannelOverloadFault.Severity);
          break;
        case EventType.Amp20VFault:
          OpenInterface.DET_Amp20VFault amp_20V_FAULT = (OpenInterface.DET_Amp20VFault)diagEvent;
          extraInfo = TranslateEventItem.Severity(amp_20V_FAULT.Severity);
          break;
        case EventType.AmpPsuFault:
          OpenInterface.DET_AmpPsuFault ampSpecialSupplyFault = (OpenInterface.DET_AmpPsuFault)diagEvent;
          extraInfo = TranslateEventItem.Severity(ampSpecialSupplyFault.Severity);
          break;
        case EventType.NetworkLatencyFault:
          OpenInterface.DET_NetworkLatencyFault networkLatencyFault = (OpenInterface.DET_NetworkLatencyFault)diagEvent;
          extraInfo = TranslateEventItem.Severity(networkLatencyFault.Severity);
          break;
        case EventType.AudioDelayFault:
          OpenInterface.DET_AudioDelayFault audioDelayFault = (OpenInterface.DET_AudioDelayFault)diagEvent;
          extraInfo = TranslateEventItem.Severity(audioDelayFault.Severity);
          break;
        case EventType.InternalCommunicationFault:
          OpenInterface.DET_InternalCommunicationFault internalCommunicationFault = (OpenInterface.DET_InternalCommunicationFault)diagEvent;
          // Board text is used as given.
          extraInfo = internalCommunicationFault.Board;
          break;
        case EventType.RemoteOutputFault:
          OpenInterface.DET_RemoteOutputFault remoteOutputFault = (OpenInterface.DET_RemoteOutputFault)diagEvent;
          extraInfo = TranslateEventItem.Severity(remoteOutputFault.Severity);
          break;
        case EventType.RemoteOutputLoopFault:
          OpenInterface.DET_RemoteOutputLoopFault remoteOutputLoopFault = (OpenInterface.DET_RemoteOutputLoopFault)diagEvent;
          // Loop and configuration faults on a remote output both report the remote zone group
          // name.
          extraInfo = remoteOutputLoopFault.RemoteZoneGroupName;
          break;
        case EventType.RemoteOutputConfigurationFault:
          OpenInterface.DET_RemoteOutputConfigurationFault remoteOutputConfigurationFault = (OpenInterface.DET_RemoteOutputConfigurationFault)diagEvent;
          extraInfo = remoteOutputConfigurationFault.RemoteZoneGroupName;
          break;
        case EventType.LicenseFault:
          OpenInterface.DET_LicenseFault licenseFault = (OpenInterface.DET_LicenseFault)diagEvent;
          // The license type is turned into text by TranslateEventItem.License instead of by
          // severity.
          extraInfo = TranslateEventItem.License(licenseFault.LicenseType);
          break;

        default:
          // An unlisted type is logged and still returns the empty extraInfo, so that type
          // produces no details.
          ServerApplication.getInstance().Log(string.Format("Unknown/unhandled fault event: type={0}", type.ToString()));
          break;
      }
      // Returns the text built above, or an empty string when no case added any.
      return extraInfo;
    }
  };
}
