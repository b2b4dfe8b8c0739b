using System;

namespace Ixdalin.Omneo.DataTypes
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Management;

    /// <summary>
    /// Static class that provides the Omneo model GUIDs for the various
    /// hardware & software Omneo demo, development & showcase devices.
    /// </summary>
    public static class OmneoModel
    {
        #region Public properties

        /// <summary>
        /// The model Id for the Spartan3 demo board
        /// </summary>
        [CLSCompliant(false)]
        public static OcaUint32 Spartan3DemoBoardModelId
        {
            get
            {
                // Model ids in this class are grouped by their upper bits: 0x000 for demo and tool
                // ids, 0x400, 0x800, 0xC00, 0x1000 and 0x1400 for the other families, with the
                // item number added to the family base.
                return (OcaUint32)0x000;
            }
        }

        /// <summary>
        /// The model Id for an Spartan6LX45 demo board with 8 ports per direction
        /// </summary>
        [CLSCompliant(false)]
        public static OcaUint32 Spartan6LX45DemoBoard8ModelId
        {
            get
            {
                // These early ids are written in hex while some later ones are decimal; the
                // numeric sequence 0 to 27 runs without gaps.
                return (OcaUint32)0x001;
            }
        }

        /// <summary>
        /// The model Id for an Spartan6LX25 demo board with 8 ports per direction
        /// </summary>
        [CLSCompliant(false)]
        public static OcaUint32 Spartan6LX25DemoBoard8ModelId
        {
            get
            {
                return (OcaUint32)0x002;
            }
        }

        /// <summary>
        /// The model Id for an Spartan6LX45 demo board with 128 ports per direction
        /// </summary>
        [CLSCompliant(false)]
        public static OcaUint32 Spartan6LX45DemoBoard128ModelId
        {
            get
            {
                return (OcaUint32)0x003;
            }
        }

        /// <summary>
        /// The model Id for the demo PC audio device
        /// </summary>
        [CLSCompliant(false)]
        public static OcaUint32 DemoPCAudioDeviceModelId
        {
            get
            {
                // Written in decimal, but equal to 0x004 in the same sequence.
                return (OcaUint32)4;
            }
        }

        /// <summary>
        /// The model Id for the demo controller
        /// </summary>
		[Obsolete]
        [CLSCompliant(false)]
        public static OcaUint32 DemoControllerModelId
        {
            get
            {
                return (OcaUint32)0x005;
            }
        }

        /// <summary>
        /// The model Id for the demo ARNI device
        /// </summary>
        [CLSCompliant(false)]
        public static OcaUint32 ArniDeviceModelId
        {
            get
            {
                return (OcaUint32)0x006;
            }
        }

        /// <summary>
        /// The model Id for the OM18x8 device
        /// </summary>
        [CLSCompliant(false)]
        public static OcaUint32 OM18x8ModelId
        {
            get
            {
                return (OcaUint32)0x07;
            }
        }

        /// <summary>
        /// The model Id for the OM132x32 device
        /// </summary>
        [CLSCompliant(false)]
        public static OcaUint32 OM132x32ModelId
        {
            get
            {
                return (OcaUint32)0x08;
            }
        }

        /// <summary>
        /// The model Id for the Firmware Upload Tool
        /// </summary>
        [CLSCompliant(false)]
        public static OcaUint32 FirmwareUploadToolModelId
        {
            get
            {
                return (OcaUint32)0x09;
            }
        }

        /// <summary>
        /// The model Id for the Arni Configuration Tool
        /// </summary>
        [CLSCompliant(false)]
        public static OcaUint32 ArniConfigurationToolModelId
        {
            get
            {
                return (OcaUint32)0x0a;
            }
        }

        /// <summary>
        /// The model Id for the Bultimo2x2 device
        /// </summary>
        [CLSCompliant(false)]
        public static OcaUint32 Bultimo2x2ModelId
        {
            get
            {
                return (OcaUint32)0x0B;
            }
        }

        /// <summary>
        /// The model Id for the ARNI CentOS G2 device
        /// </summary>
        [CLSCompliant(false)]
        public static OcaUint32 ArniDeviceCentosG2ModelId
        {
            get
            {
                return (OcaUint32)0x0C;
            }
        }

        /// <summary>
        /// The model Id for the ARNI CentOS G1 device
        /// </summary>
        [CLSCompliant(false)]
        public static OcaUint32 ArniDeviceCentosG1ModelId
        {
            get
            {
                return (OcaUint32)0x0D;
            }
        }

        /// <summary>
        /// The model Id for the Bridge device
        /// </summary>
        [CLSCompliant(false)]
        public static OcaUint32 BridgeDeviceModelId
        {
            get
            {
                return (OcaUint32)0x0E;
            }
        }

        /// <summary>
        /// The model Id for the Omneo Browser
        /// </summary>
        [CLSCompliant(false)]
        public static OcaUint32 OmneoBrowserModelId
        {
            get
            {
                return (OcaUint32)0x0F;
            }
        }

        /// <summary>
        /// The model Id for the Docent Tool
        /// </summary>
        [CLSCompliant(false)]
        public static OcaUint32 DocentToolModelId
        {
            get
            {
                return (OcaUint32)0x10;
            }
        }

        /// <summary>
        /// The model Id for the Omneo Controller
        /// </summary>
        [CLSCompliant(false)]
        public static OcaUint32 OmneoControllerModelId
        {
            get
            {
                return (OcaUint32)0x11;
            }
        }

        /// <summary>
        /// Model Id for the Omneo PTP Package Loophole device.
        /// </summary>
        [CLSCompliant(false)]
        [Obsolete]
        public static OcaUint32 PtPlcDeviceModelId
        {
            get
            {
                // Decimal 18 is 0x12, continuing right after OmneoControllerModelId at 0x11.
                return (OcaUint32)18;
            }
        }

        /// <summary>
        /// Model Id for the Omneo PTP Package Loophole state file writer.
        /// </summary>
        [CLSCompliant(false)]
        [Obsolete]
        public static OcaUint32 PtPlcWriterModelId
        {
            get
            {
                return (OcaUint32)19;
            }
        }

        /// <summary>
        /// Model Id for the Omneo PTP Package Loophole GUI.
        /// </summary>
        [CLSCompliant(false)]
        [Obsolete]
        public static OcaUint32 PtPlcGuiModelId
        {
            get
            {
                return (OcaUint32)20;
            }
        }

        /// <summary>
        /// Model Id for the ixlatoSide component of the O2D-GW Omneo-Ixlato Gateway
        /// </summary>
        public static OcaUint32 O2dGwIxlatoSideModelId
        {
            get
            {
                // Not marked CLSCompliant(false), unlike most other properties here, although it
                // has the same OcaUint32 type.
                return (OcaUint32)21;
            }
        }

        /// <summary>
        /// Model Id for the omneoSide component of the O2D-GW Omneo-Ixlato Gateway
        /// </summary>
        public static OcaUint32 O2dGwOmneoSideModelId
        {
            get
            {
                return (OcaUint32)22;
            }
        }

        /// <summary>
        /// Model Id for Omneo OEM 18x8 device
        /// </summary>
        public static OcaUint32 OM1v3ModelId
        {
            get
            {
                return (OcaUint32)23;
            }
        }

        /// <summary>
        /// Model Id for ANEMAN VST plugin
        /// </summary>
        public static OcaUint32 AnemanPluginModelId
        {
            get
            {
                return (OcaUint32)24;
            }
        }

        /// <summary>
        /// Model Id for the CAP 7 Element Development Kit
        /// </summary>
        public static OcaUint32 Cap7EdkModelId
        {
            get
            {
                return (OcaUint32)25;
            }
        }

        /// <summary>
        /// The model Id for the DemoPC Control Only device
        /// </summary>
        [CLSCompliant(false)]
        public static OcaUint32 DemoControlOnlyDeviceModelId
        {
            get
            {
                return (OcaUint32)26;
            }
        }

        /// <summary>
        /// The model Id for the CAP 7 Audio Validator
        /// </summary>
        [CLSCompliant(false)]
        public static OcaUint32 Cap7AudioValidatorModelId
        {
            get
            {
                return (OcaUint32)27;
            }
        }

        /// <summary>
        /// Model Id for crossline system equipment N10.0 type PSLX-25-RCM-28
        /// </summary>
        public static OcaUint32 PsLX25Rcm28ModelId
        {
            get
            {
                // The family base is 0x400, so this id is 0x401 = 1025, and the following
                // crossline entries count up by one to 0x40B.
                return (OcaUint32)((uint)0x400 + 1);
            }
        }

        /// <summary>
        /// Model Id for crossline system equipment N10.0 type PSLX-45-RCM-28
        /// </summary>
        public static OcaUint32 PsLX45Rcm28ModelId
        {
            get
            {
                return (OcaUint32)((uint)0x400 + 2);
            }
        }

        /// <summary>
        /// Model Id for crossline system equipment N11.0 type PS_OM1
        /// </summary>
        public static OcaUint32 PsOM1ModelId
        {
            get
            {
                return (OcaUint32)((uint)0x400 + 3);
            }
        }

        /// <summary>
        /// Model Id for crossline system equipment N60.0 type PS_TGx-IPx
        /// </summary>
        public static OcaUint32 PsTgxIpxModelId
        {
            get
            {
                return (OcaUint32)((uint)0x400 + 4);
            }
        }

        /// <summary>
        /// Model Id for crossline system equipment N01.0 type PS_MFx
        /// </summary>
        public static OcaUint32 PsMfxModelId
        {
            get
            {
                return (OcaUint32)((uint)0x400 + 5);
            }
        }

        /// <summary>
        /// Model Id for crossline system equipment N70.0 type Mxe-10
        /// </summary>
        public static OcaUint32 PsMxe10ModelId
        {
            get
            {
                return (OcaUint32)((uint)0x400 + 6);
            }
        }

        /// <summary>
        /// Model Id for crossline system equipment N70.0 type Mxe-5
        /// </summary>
        public static OcaUint32 PsMxe5ModelId
        {
            get
            {
                return (OcaUint32)((uint)0x400 + 7);
            }
        }

        /// <summary>
        /// Model Id for crossline system equipment N71.0 type Uranium
        /// </summary>
        public static OcaUint32 PsUraniumModelId
        {
            get
            {
                return (OcaUint32)((uint)0x400 + 8);
            }
        }

        /// <summary>
        /// Model Id for crossline system equipment N02.0 type Rx-WPN-1
        /// </summary>
        public static OcaUint32 PsWpn1ModelId
        {
            get
            {
                return (OcaUint32)((uint)0x400 + 9);
            }
        }

        /// <summary>
        /// Model Id for crossline system equipment N12.0 type Trident
        /// </summary>
        public static OcaUint32 PsTridentModelId
        {
            get
            {
                return (OcaUint32)((uint)0x400 + 10);
            }
        }

        /// <summary>
        /// Model Id for crossline system equipment N72.0 type Porto-VZx8
        /// </summary>
        public static OcaUint32 PsPortoVzx8ModelId
        {
            get
            {
                return (OcaUint32)((uint)0x400 + 11);
            }
        }

        /// <summary>
        /// Model Id for an Inter-Com-OMI audio device
        /// </summary>
        public static OcaUint32 IcOmiAudioDeviceModelId
        {
            get
            {
                // The family base is 0x800, so this is 0x801 = 2049. The family numbering in this
                // range has gaps, with entries at +12, +22, +27 and +32.
                return (OcaUint32)(0x800 + 1);
            }
        }

        /// <summary>
        /// Model Id for Inter-Com OKI device
        /// </summary>
        public static OcaUint32 IcOkiModelId
        {
            get
            {
                return (OcaUint32)((uint)0x800 + 2);
            }
        }

        /// <summary>
        /// Model Id for Inter-Com OMI controller device
        /// </summary>
        public static OcaUint32 IcOmiControllerModelId
        {
            get
            {
                return (OcaUint32)((uint)0x800 + 3);
            }
        }

        /// <summary>
        /// Model Id for Inter-Com OEI-2 device
        /// </summary>
        public static OcaUint32 IcOei2ModelId
        {
            get
            {
                return (OcaUint32)((uint)0x800 + 12);
            }
        }

        /// <summary>
        /// Model Id for Inter-Com Breitling devices
        /// </summary>
        public static OcaUint32 IcBreitlingModelId
        {
            get
            {
                return (OcaUint32)((uint)0x800 + 22);
            }
        }

        /// <summary>
        /// Model Id for Inter-Com PAP-50:32-OMI conference interpreter controller device family
        /// </summary>
        public static OcaUint32 IcPap5032ModelId
        {
            get
            {
                return (OcaUint32)((uint)0x800 + 27);
            }
        }

        /// <summary>
        /// Model Id for Inter-Com OAP device family
        /// </summary>
        public static OcaUint32 IcOapModelId
        {
            get
            {
                return (OcaUint32)((uint)0x800 + 32);
            }
        }

        /// <summary>
        /// Model Id for Inter-Com ODIN device family
        /// </summary>
        public static OcaUint32 IcOdinModelId
        {
            get
            {
                // 0xBB8 is 3000, written as a plain value rather than as base plus offset; it sits
                // inside the 0x800 range below 0xC00.
                return (OcaUint32)((uint)0xBB8);
            }
        }

        /// <summary>
        /// Model Id for Inter-Com OMS device family
        /// </summary>
        public static OcaUint32 IcOmsModelId
        {
            get
            {
                // 0xBC2 = 3010, ten above the ODIN id.
                return (OcaUint32)((uint)0xBC2);
            }
        }

        /// <summary>
        /// Model Id for Inter-Com DBP device family
        /// </summary>
        public static OcaUint32 IcDbpModelId
        {
            get
            {
                // 0xBCC = 3020, continuing the steps of ten.
                return (OcaUint32)((uint)0xBCC);
            }
        }

        /// <summary>
        /// Model Id for Inter-Com DSPK-4 device family
        /// </summary>
        public static OcaUint32 IcDspk4ModelId
        {
            get
            {
                // 0xBD6 = 3030, continuing the steps of ten.
                return (OcaUint32)((uint)0xBD6);
            }
        }

        /// <summary>
        /// Model Id for the generic Conference & Video software agent (DCNM)
        /// </summary>
        public static OcaUint32 CoGenericDeviceModelId
        {
            get
            {
                // The family base is 0xC00, so this is 0xC01 = 3073. The entries that follow run
                // up to 0xC0F.
                return (OcaUint32)((uint)0xC00 + 0x01);
            }
        }

        /// <summary>
        /// Model Id for the DCNM-APS family of devices
        /// </summary>
        public static OcaUint32 CoDcnmApsModelId
        {
            get
            {
                return (OcaUint32)((uint)0xC00 + 0x02);
            }
        }

        /// <summary>
        /// Model Id for the DCNM-MMD-CAP Software
        /// </summary>
        public static OcaUint32 CoDcnmMmdCapModelId
        {
            get
            {
                return (OcaUint32)((uint)0xC00 + 0x03);
            }
        }

        /// <summary>
        /// Model Id for the DCNM-MMD-Android Software
        /// </summary>
        public static OcaUint32 CoDcnmMmdAndroidModelId
        {
            get
            {
                return (OcaUint32)((uint)0xC00 + 0x04);
            }
        }

        /// <summary>
        /// Model Id for a DCNM Controller.
        /// </summary>
        public static OcaUint32 CoDcnmControllerModelId
        {
            get
            {
                return (OcaUint32)((uint)0xC00 + 0x05);
            }
        }

        /// <summary>
        /// Model Id for a DCNM-PS device.
        /// </summary>
        public static OcaUint32 CoDcnmPsModelId
        {
            get
            {
                return (OcaUint32)((uint)0xC00 + 0x06);
            }
        }

        /// <summary>
        /// Model Id for DCNM General Simulation.
        /// </summary>
        public static OcaUint32 CoDcnmSimulatorModelId
        {
            get
            {
                return (OcaUint32)((uint)0xC00 + 0x07);
            }
        }

        /// <summary>
        /// Model Id for PRS 4-OMI4 device.
        /// </summary>
        public static OcaUint32 Prs4OMI4ModelId
        {
            get
            {
                return (OcaUint32)((uint)0xC00 + 0x08);
            }
        }

        /// <summary>
        /// Model Id for the DCNM-WAP family of devices
        /// </summary>
        public static OcaUint32 CoDcnmWapModelId
        {
            get
            {
                return (OcaUint32)((uint)0xC00 + 0x09);
            }
        }

        /// <summary>
        /// Model Id for the DCNM-DXX family of devices
        /// </summary>
        public static OcaUint32 CoDcnmDxxModelId
        {
            get
            {
                return (OcaUint32)((uint)0xC00 + 0x0A);
            }
        }

        /// <summary>
        /// Model Id for a CAP 2 Discussion Software device (previously CAP II).
        /// </summary>
        public static OcaUint32 CoCap2DiscussionDeviceModelId
        {
            get
            {
                return (OcaUint32)((uint)0xC00 + 0x0B);
            }
        }

        /// <summary>
        /// Model Id for Conference Systems (Conference & Video) DCNM iDesk firmware.
        /// </summary>
        public static OcaUint32 CoDcnmIdeskModelId
        {
            get
            {
                return (OcaUint32)((uint)0xC00 + 0x0C);
            }
        }

        /// <summary>
        /// Model Id for Conference & Video DCNM-TXO.
        /// </summary>
        public static OcaUint32 CoIntTxoModelId
        {
            get
            {
                return (OcaUint32)((uint)0xC00 + 0x0D);
            }
        }

        /// <summary>
        /// Model Id for the DCNM-FBD control panel
        /// </summary>
        public static OcaUint32 CoDcnmFbdModelId
        {
            get
            {
                return (OcaUint32)((uint)0xC00 + 0x0E);
            }
        }

        /// <summary>
        /// Model Id for the DCNM-FBD-2 control panel
        /// </summary>
        public static OcaUint32 CoDcnmFbd2ModelId
        {
            get
            {
                return (OcaUint32)((uint)0xC00 + 0x0F);
            }
        }

        /// <summary>
        /// Model Id for the Power Amplifier SCL
        /// </summary>
        public static OcaUint32 PaPraSclModelId
        {
            get
            {
                // The family base is 0x1000, so this is 0x1001 = 4097. The entries that follow run
                // up to 0x1016.
                return (OcaUint32)((uint)0x1000 + 0x01);
            }
        }

        /// <summary>
        /// Model Id for the Power Amplifier CSLD
        /// </summary>
        public static OcaUint32 PaPraCsldModelId
        {
            get
            {
                return (OcaUint32)((uint)0x1000 + 0x02);
            }
        }

        /// <summary>
        /// Model Id for the Digital Amplifiers AD-608 Family
        /// </summary>
        public static OcaUint32 PaPraAd608ModelId
        {
            get
            {
                return (OcaUint32)((uint)0x1000 + 0x03);
            }
        }

        /// <summary>
        /// Model Id for the Media Provider MPS 3 Family
        /// </summary>
        public static OcaUint32 PaPraMps3ModelId
        {
            get
            {
                return (OcaUint32)((uint)0x1000 + 0x04);
            }
        }

        /// <summary>
        /// ModelId for the IPPA front panel access server software
        /// </summary>
        public static OcaUint32 PaIppaFasModelId
        {
            get
            {
                return (OcaUint32)((uint)0x1000 + 0x05);
            }
        }

        /// <summary>
        /// ModelId for the IPPA signal and control processing module
        /// </summary>
        public static OcaUint32 PaIppaCstModuleModelId
        {
            get
            {
                return (OcaUint32)((uint)0x1000 + 0x06);
            }
        }

        /// <summary>
        /// ModelId for the Power Amplifier CSLW
        /// </summary>
        public static OcaUint32 PaPraCslwModelId
        {
            get
            {
                return (OcaUint32)((uint)0x1000 + 0x07);
            }
        }

        /// <summary>
        /// Model Id for the AD-604 Analog Amplifier
        /// </summary>
        public static OcaUint32 PaPraAd604ModelId
        {
            get
            {
                return (OcaUint32)((uint)0x1000 + 0x08);
            }
        }

        /// <summary>
        /// Model Id for the PRAESIDEO DSP Rack System
        /// </summary>
        public static OcaUint32 PaPraScmModelId
        {
            get
            {
                return (OcaUint32)((uint)0x1000 + 0x09);
            }
        }

        /// <summary>
        /// Model Id for the PRAESIDEO DSP Speakers
        /// </summary>
        public static OcaUint32 PaPraScsModelId
        {
            get
            {
                return (OcaUint32)((uint)0x1000 + 0x0A);
            }
        }

        /// <summary>
        /// ModelId for the DSP part of the IPPA signal control processing unit
        /// </summary>
        public static OcaUint32 PaIppaScControlPartModelId
        {
            get
            {
                return (OcaUint32)((uint)0x1000 + 0x0B);
            }
        }

        /// <summary>
        /// Model Id for the PRAESIDEO paging station AMS-*N-* family of devices
        /// </summary>
        public static OcaUint32 PaPraAnsModelId
        {
            get
            {
                return (OcaUint32)((uint)0x1000 + 0x0C);
            }
        }

        /// <summary>
        /// Model Id for the PRAESIDEO CSBK bus coupler
        /// </summary>
        public static OcaUint32 PaPraCsbkModelId
        {
            get
            {
                return (OcaUint32)((uint)0x1000 + 0x0D);
            }
        }

        /// <summary>
        /// Model Id for the PRAESIDEO VoIP interface AVOF *-N*
        /// </summary>
        public static OcaUint32 PaPraVoipModelId
        {
            get
            {
                return (OcaUint32)((uint)0x1000 + 0x0E);
            }
        }

        /// <summary>
        /// Model Id for the PRAESIDEO IM16C8 input expansion board
        /// </summary>
        public static OcaUint32 PaPraIm16c8ModelId
        {
            get
            {
                return (OcaUint32)((uint)0x1000 + 0x0F);
            }
        }

        /// <summary>
        /// Model Id for the PRAESIDEO Inputs IM2A2 input expansion board
        /// </summary>
        public static OcaUint32 PaPraIm2a2ModelId
        {
            get
            {
                return (OcaUint32)((uint)0x1000 + 0x10);
            }
        }

        /// <summary>
        /// Model Id for the Praesideo Wall Control Panel
        /// </summary>
        public static OcaUint32 PaPraWcpModelId
        {
            get
            {
                return (OcaUint32)((uint)0x1000 + 0x11);
            }
        }

        /// <summary>
        /// Model Id for the Praesideo Telephone interface SIP handset
        /// </summary>
        public static OcaUint32 PaLhn15sipModelId
        {
            get
            {
                return (OcaUint32)((uint)0x1000 + 0x12);
            }
        }

        /// <summary>
        /// Model Id for the Praesideo Telephone interface OMNEO handset
        /// </summary>
        public static OcaUint32 PaLhn15omnModelId
        {
            get
            {
                return (OcaUint32)((uint)0x1000 + 0x13);
            }
        }

        /// <summary>
        /// Model Id for the Praesideo Telephone interface SIP counter
        /// </summary>
        public static OcaUint32 PaAmn15sipModelId
        {
            get
            {
                return (OcaUint32)((uint)0x1000 + 0x14);
            }
        }

        /// <summary>
        /// Model Id for the Praesideo Telephone interface OMNEO counter
        /// </summary>
        public static OcaUint32 PaAmn15omnModelId
        {
            get
            {
                return (OcaUint32)((uint)0x1000 + 0x15);
            }
        }

        /// <summary>
        /// Model Id for the Praesideo Telephone interface analog counter
        /// </summary>
        public static OcaUint32 PaPraAr616ModelId
        {
            get
            {
                return (OcaUint32)((uint)0x1000 + 0x16);
            }
        }

        /// <summary>
        /// Model Id for the VariM Columnarray Speaker.
        /// </summary>
        public static OcaUint32 OemVariMColumnArraySpeakerModelId
        {
            get
            {
                // The family base is 0x1400, so this is 0x1401 = 5121.
                return (OcaUint32)((uint)0x1400 + 0x01);
            }
        }

        /// <summary>
        /// The Omneo manufacturer code.
        /// </summary>
        public static OcaUint32 OmneoManufacturerCode
        {
            get
            {
                // The manufacturer code combined into model GUIDs; CreateOmneoModelGUID uses the
                // same constant as a literal, so a change here must be made there as well.
                return (OcaUint32)0x1C44;
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Create a OcaModelGUID.
        /// 
        /// Constructs a Model GUID from the Omneo Manufacturer Code and a Model ID.
        /// </summary>
        /// <param name="modelId">
        /// Omneo Model Id indicating the family and type of a device
        /// Possible values can be found in this file as const values.
        /// </param>
        /// <returns>
        /// OcaModelGUID for that device, consisting of the Omneo manufacturer code and the model Id parameter
        /// value.
        /// </returns>
        [CLSCompliant(false)]
        public static OcaModelGUID CreateOmneoModelGUID(OcaUint32 modelId)
        {
            // Manufacturer code in the upper 32 bits, model Id in the lower 32 bits
            return new OcaModelGUID((Oca.Occ.DataTypes.OcaUint64)((uint)modelId | 0x1C4400000000UL));
        }

        #endregion

    }

}
