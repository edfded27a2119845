using System;

namespace UILayer.Models.Common
{
    public enum MenuItems
    {
        FileNew,
        FileOpen,
        FileExport,
        FileClose,
        FileSave,
        FileSelectArbitraryWaveform,
        FileSaveAsArbitrary,
        FileSaveAsReferenceWaveform,
        FilePrint,
        FileExit,
        TestsDriveshaft,
        TestsBatteryHealth,
        SettingUserPreferences,
        HelpAboutNGVMM,
        HelpOperationManual,
        HelpEncyclopedia,
        LineSeparator,
        ExternalConfigurationFile,
        SampleWaveformFile,
    }

    //Message types which are used in MVVM communication of Messenger.
    public enum MessengerType
    {
        /// <summary>
        /// Message Types for DLC
        /// </summary>
        DLCAdded,
        /// <summary>
        /// Members are numbered implicitly from DLCAdded (0). Inserting one renumbers every later
        /// member, which matters wherever a value is stored or cast to int.
        /// </summary>
        DLCScale,
        /// <summary>
        /// Message type used when a channel requests a math channel.
        /// </summary>
        MathChannel,
        Scale,
        TriggerConf,
        Offset,

        TabContent,
        /// <summary>
        /// /// Message Types for Common Channels
        /// </summary>
        ChannelEnabled,
        
        XAxisScaleChanged,
        SetSamplingRate,
        Cursor,
        CursorValuesChanged,
        ChartSizeChanged,
        OffsetChanged,    // from sig gen view model

        GridSettings,
        HistoryTrace,
        TriggerSource,
        Coupling,

        /// <summary>
        /// Pop-Up menu Related message types
        /// </summary>
        MeasurementTabOpened,    // Message Types for Meter
        MeasurementTabClosed,
        BeforeDisconnected,
        /// <summary>
        /// The message type used by the Zoom to indicate when the factor has changed. 
        /// This provides Left Pane, Oscilloscope, and VCR Control.
        /// </summary>
        ZoomFactorChanged,

        /// <summary>
        /// The message type used by the Zoom to indicate when the viewport has been closed. 
        /// This provides Left Pane and  Oscilloscope
        /// </summary>
        ZoomViewportClosed,
        ZoomViewportResized,
        ZoomViewportPositionChanged,
        EnableAllChannels,
        ScopeDomainChanged,

        #region Playback Messages
        /// <summary>
        /// Represents a message type when a channel is enabled or disabled to Math channel during playback.
        /// This message type is observed (or registered) by Right Pane's Math channel ViewModel.
        /// </summary>
        PlaybackMathChannelEnabled,
        /// <summary>
        /// Represents a message type when a channel is enabled or disabled to DLC channel during playback.
        /// This message type is observed (or registered) by Right Pane's DLC channel ViewModel.
        /// </summary>
        PlaybackDLCChannelEnabled,
        EnableExtendedChannelForPlayback,
        #endregion

        #region Record Messages
        /// <summary>
        /// Message Type for Stream Mode change
        /// </summary>
        StreamModeChanged,
        /// <summary>
        /// Message Type for recording type change
        /// </summary>
        RecordingTypeChanged,
        RecordSettingsLoaded,
        EnableDisableRecordingButton,
        #endregion

        /// <summary>
        /// Message Type for ChartView Mode change
        /// </summary>
        ChartViewModeChanged,
        ContinuityOnOff,

        /// <summary>
        /// Message type used when data reveivation starts and math checkbox should be able to turn back on.
        /// </summary>
        AutoTurnOnMath,    // Message Types for Signal Generator

        #region Vibration Analyzer
        /// <summary>
        /// Message Type when Vibration Analyzer Record Setting is invalid
        /// </summary>
        VARecordSettingInvalid,
        /// <summary>
        /// Message Type when Vibration Analyzer Recording data is invalid
        /// </summary>
        VARecordingDataInvalid,
        #endregion

        PlaybackInvertOptionChanged,
        RedefineChannel,
        ReferenceWaveformSelectionChanged,
        PlaybackReferenceWaveformSelectionChanged,
		TriggerModeChanged,
		TriggerThresholdChanged,
        ExitPredefinedMode
    }

    public enum ProbeColorCode
    {
        /// <summary>
        /// PRB_NONE (0) is the default probe in IChannelManager.SetChannelForUse. The numbers do
        /// not line up with ProbeType: 5 is PRB_TICK_LED here but TestLeadAny there.
        /// </summary>
        PRB_NONE = 0x00,
        PRB_LEAD_RED,
        PRB_LEAD_BLUE,
        PRB_LEAD_YELLOW,
        PRB_LEAD_GREEN,
        PRB_TICK_LED,
        PRB_LOW_APM,
        PRB_HIGH_APM,
        PRB_TEMPERATURE,
        PRB_IGN_RED,
        PRB_IGN_BLUE,
        PRB_IGN_YELLOW,
        PRB_IGN_GREEN,
        PRB_ACCEL_METER,
        PRB_PHOTO_TACH,
        PRB_STROB_LOOP,
        PRB_PVT,
        PRB_ACCEL_METER_2,
        PRB_BNC,
        PRB_ACCEL_METER_USB,
        PRB_ACCEL_METER_USB_2
    }

    public enum ScopeMessengerType
    {
        LoadScopeConfiguration,        // For LoadScopeConfiguration()
        DisableMathAndDLC,
        SetTriggerSource
    }

    public enum SigGenMessengerType
    {
        ModeChanged,
        ScaleChanged,
        Stopped,
        CompareModeChanged,        // Compare disabled or enabled
        XAxisChanged,
        SigGenChannelDisconnected,
        SigGenStatusChange,
        LoadSigGenConfiguration,
        StartSigGen,
        ArbitraryWaveformLoaded,
        ArbitraryWaveformLoadFailed
    }

    /// <summary>
    /// Message Indicator for Scope and Other Tool (Like Oscilloscope, DigitalMeter, SignalGenerator and VibrationAnalisys) Also Scope Mode.
    /// </summary>
    public enum TabItemEnumIndicator
    {
        /// <summary>
        /// Each number is one below the matching ToolType member: Oscilloscope is 0 here, while
        /// eOSCILLOSCOPE is 1 there.
        /// </summary>
        Oscilloscope = 0,
        DigitalMultiMeter,
        SignalGenerator,
        VibrationAnalysis
    }

    /// <summary>
    /// Defines the scope trigger modes.
    /// </summary>
    public enum TriggerModeType
    {
        TRIGGER_MODE_UNDEFINED = 0,
        /// <summary>
        /// This numbering differs from TriggerModes: 1 is TRIGGER_MODE_NORMAL here but Auto there,
        /// so the two do not convert by cast.
        /// </summary>
        TRIGGER_MODE_NORMAL,
        TRIGGER_MODE_AUTOMATIC,
        TRIGGER_MODE_ROLL
    }

    /// <summary>
    /// Represents supported Scope trigger numbers.
    /// </summary>
    public enum TriggerNumber
    {
        /// <summary>
        /// The primary trigger.
        /// </summary>
        Primary,
        /// <summary>
        /// The secondary trigger.
        /// </summary>
        Secondary
    }
}
