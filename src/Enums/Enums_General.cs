using System.ComponentModel;

namespace UILayer.Enums
{
    /// <summary>
    /// Angle per frame of an angle-domain acquisition, in degrees.
    /// </summary>
    public enum AnglePerFrame
    {
        ANGLE_PER_FRAME_UNDEFINED = 0,
        ANGLE_PER_FRAME_360 = 360,
        ANGLE_PER_FRAME_720 = 720
    }

    /// <summary>
    /// The states the application moves through from start to shut down.
    /// </summary>
    public enum AppState
    {
        NotStarted = 0,
        ConfigLoadStarted,
        ConfigLoadCompleted,
        ChangingTool,
        UserInterfaceReady,
        AppRunning,
        StoppingTool,
        AppCloseStarted,
        ShutDown,
        SignalFinder
    }

    /// <summary>
    /// How an extended channel combines its two source channels.
    /// </summary>
    public enum ChannelCombination
    {
        COMBINATION_UNDEFINED = 0,
        COMBINATION_DIFFERENCE,
        COMBINATION_SUM
    }

    /// <summary>
    /// Signal type of a meter channel measurement.
    /// </summary>
    public enum ChannelSignalType
    {
        SIGNAL_TYPE_UNDEFINED = 0,
        SIGNAL_TYPE_AC,
        SIGNAL_TYPE_DC
    }

    /// <summary>
    /// Disconnect message reason
    /// </summary>
    public enum ConnectionMessage
    {
        /// <summary>
        /// Only NoMessage is pinned to 0. The rest count up from it, so VciNotFound is 11, and
        /// inserting a member shifts every later value.
        /// </summary>
        [Description("No Message")]
        NoMessage = 0,
        [Description("Disconnected")]
        DisconnectRequest,
        [Description("Cancel Request")]
        CancelRequest,
        [Description("Connect Time Out")]
        ConnectTimeOut,
        [Description("Connect Fail Version Mismatch")]
        ConnectFailVersionMismatch,
        [Description("Connect Fail VCMM In Use")]
        ConnectFailVcmmInUse,
        [Description("Connect Fail")]
        ConnectFail,
        [Description("Broken Connection")]
        BrokenConnection,
        [Description("Connect Request")]
        ConnectRequest,
        [Description("Auto Connect")]
        AutoConnect,
        [Description("Request Ignored")]
        RequestIgnored,
        [Description("VCI Not Found")]
        VciNotFound
    }

    /// <summary>
    /// Every non-zero member is a single distinct bit (1, 2, 4, 8, 16), so members can be OR'ed
    /// into one mask. The type carries no Flags attribute.
    /// </summary>
    public enum ConnectionType
    {
        [Description("None")]
        None = 0x0,
        [Description("LAN")]
        Ethernet = 0x1,
        [Description("USB")]
        USB = 0x2,
        [Description("Wireless")]
        Wireless = 0x4,
        [Description("Local")]
        Local = 0x8,
        [Description("Bluetooth")]
        Bluetooth = 0x10
    }

    public enum DLCChannelMode
    {
        Undefined = 0,
        SingleEnded = 1,
        Add = 2,
        Difference = 3
    }
    public enum DSLocationType
    {
        REAR=0,
        FRONT=1,
        BOTH=2
    }

    public enum DSTestType:int
    {
        SINGLE = 0,
        DUAL = 1,
        DHC = 2,
        PF = 3
    }

    public enum DSType
    {
        ONEPIECE = 0,
        TWOPIECE_FRONT = 1,
        TWOPIECE_REAR = 2
    }
    public enum DeviceState
    {
        /// <summary>
        /// Numbering starts at 1, so a default DeviceState (0) matches no member. Ok's description
        /// text reads "None".
        /// </summary>
        [Description("None")]
        Ok = 1,
        [Description("The device is in recover mode")]
        Recovery,
        [Description("The firmware is out of date")]
        Firmware_Out_Of_Date,
        [Description("The DLL is out of date")]
        DLL_Out_Of_Date,
        [Description("An undetermined error occured")]
        Undetermined,
        [Description("The wifi is not paired with PC")]
        WifiNotPaired,
    }
    public enum DomainMode
    {
        UNDEFINED_DOMAIN = 0,
        TIME_DOMAIN = 1,
        ANGLE_DOMAIN = 2,
    };
    public enum Drive
    {
        DRIVE_NONE = 0,
        DRIVE_FWD = 1,
        DRIVE_RWD = 2,
        DRIVE_4WD = 3,
        DRIVE_AWD = 4
    }
    public enum Engine
    {
        /// <summary>
        /// Values are ordinals, not cylinder counts: ENGINE_V8 is 6 and ENGINE_F4 is 9.
        /// </summary>
        ENGINE_NONE = 0,
        ENGINE_I3 = 1,
        ENGINE_I4 = 2,
        ENGINE_I5 = 3,
        ENGINE_I6 = 4,
        ENGINE_V6 = 5,
        ENGINE_V8 = 6,
        ENGINE_V10 = 7,
        ENGINE_V12 = 8,
        ENGINE_F4 = 9,
        ENGINE_F6 = 10,
    }
    public enum ExternalConfigurationRequestType
    {
        //   These will be used by UI Layer.
        EXTERNAL_CONFIGURATION_REQUEST_UNDEFINED = 0,
        /// <summary>
        /// Implicit numbering gives LOAD 1, STORE 2, LOADING 3 and DELETE 4. Adding a member here
        /// shifts the later ones.
        /// </summary>
        EXTERNAL_CONFIGURATION_REQUEST_LOAD,
        EXTERNAL_CONFIGURATION_REQUEST_STORE,

        //   This will be used by C++ Function it self.
        EXTERNAL_CONFIGURATION_REQUEST_LOADING,
        EXTERNAL_CONFIGURATION_REQUEST_DELETE,

    }
    public enum LengthUnit
    {
        inches = 0,
        mm
    }

    public enum MeasurementUnitType
    {
        Undefined = 0,
        /// <summary>
        /// Codes are explicit and non-contiguous (kV 5, A 14, Hz 45). An integer cast from a gap
        /// gives an unnamed value.
        /// </summary>
        kV = 5,
        V = 6,
        mV = 7,
        uV = 8,
        A = 14,
        mA = 15,
        s = 26,
        ms = 27,
        ns = 28,
        Ohm = 35,
        mOhm = 36,
        Hz = 45,
        bar = 54,
        psi = 55,
        kPa = 56,
        mmHg = 57,
        inHg = 58,
        G = 65,
        celsius = 75,
        Farenheit = 76
    }
    /// <summary>
    /// Show the status of Acquired Data for Meter.
    /// </summary>
    [System.FlagsAttribute]
    public enum MeterDataState
    {

        /// <summary>
        /// eINVALID_DATA (0x03) has both out-of-range bits set, so HasFlag on either bit is also
        /// true for it. eVALID is 0, and HasFlag(0) is true for every value.
        /// </summary>
        eVALID = 0x00,
        eOUT_OF_RANGE_HIGH = 0x01,
        eOUT_OF_RANGE_LOW = 0x02,
        eINVALID_DATA = 0x03
    };
    /// <summary>
    /// Enum represents the type of parameter
    /// </summary>
    public enum ParameterType
    {
        Temperature,
        Pressure,
        Length,
        Speed,
        Acceleration,
        Rotation,
    }

    //Defines a plot mode for a Scope display of data
    public enum PlotModeType
    {
        Undefined = 0,
        Average = 1,
        MinMax
    };

    public enum PressureUnit
    {
        /// <summary>
        /// These are indices from 0, independent of MeasurementUnitType codes: PSi is 0 here but
        /// psi is 55 there.
        /// </summary>
        PSi = 0,
        BAR,
        kPa,
        mmHg,
        inHg
    }

    public enum ProbeType
    {
        Undefined = 0,
        TestLeadRed,
        TestLeadBlue,
        TestLeadYellow,
        TestLeadGreen,
        TestLeadAny,
        CurrentLow,
        CurrentHigh,
        IgnitionLeadRed,
        IgnitionLeadBlue,
        IgnitionLeadYellow,
        IgnitionLeadGreen,
        IgnitionLeadAny,
        AccelerometerA,
        AccelerometerB,
        AccelerometerAny,
        RedTickLed,
        Temperature,
        PVT,
        InductiveLoop,
        PhotoTachometer
    }

    public enum RecordSettingsChangeEventTrigger
    {
        None = 0,
        RecordingType,
        PrecisionType,
        RecordingFrom,
        RecordingLength
    }
    public enum RecordStatus
    {
        /// <summary>
        /// All values are explicit, 0 through 16, so reordering members does not change their
        /// numbers.
        /// </summary>
        RECORD_SUCCESS                  = 0,
        RECORD_ERROR                    = 1,
        RECORD_STATUS                   = 2,               // Mainly used for updating the Recording Progress
        RECORD_DURATION_COMPLETE        = 3,               // Record Duration completed
        UPLOAD_STARTED                  = 4,               // Trigger the Upload process
        UPLOAD_COMPLETE_SUCCESS         = 5,               // Completing the upload process
        UPLOAD_CANCELLED                = 6,               // Notification after the upload is cancelled
        UPLOAD_ERROR                    = 7,
        UPLOAD_STATUS                   = 8,               // Mainly used for updating the Upload Progress
        UPDATE_RECORD_LENGTH            = 9,               // Notify whenever record addition is changed
        VCMM_TRIGGER_SET                = 10,
        FILE_ERROR                      = 11,              // An error occurred while processing a record command
        INSUFFICIENT_RECORD_SPACE       = 12,              // Insufficient storage space available for the current Record Configuration
        DATA_IS_AVAILABLE               = 13,              // Data to the Playback is ready 
        STREAM_MODE_RECORD_COMPLETE     = 14,              // Stream mode record complete
        STREAM_RECORD_STOPPED           = 15,              // Stream record is stop by the user
        STREAM_MODE_NO_TRIGGER          = 16,              // No trigger occurred during Stream mode recording
    };
    public enum RecordingOption
    {
        General = 0,
        Continuous
    }
    public enum RecordingPrecision
    {
        None = 0,
        MAX = 1,
        MIN,
        AVG
    }

    public enum RecordingState
    {
        Idle,
        Upload,
        Recording,
        Preview
    }

    public enum RecordingType
    {
        NONE = 0,
        GENERAL_FRAME,
        GENERAL_ROLL,
        GENERAL_METER,
        CONTINUOUS
    }

    public enum RecordingUnit
    {
        None = 0,
        FRAMES,
        TIME
    }
    public enum RequestedPlaybackDataType
    {
        RequestedNone,
        RequestedNonZoom,
        RequestedZoom
    }
    /// <summary>
    /// Array of error values that represent the notification sent
    /// upon VMM completion of a control change from the software.
    /// </summary>
    public enum ResponseCodes
    {
        /// <summary>
        /// Only RESPONSE_SUCCESS is pinned. The rest count up from it, so RESPONSE_SW_TOO_OLD is 18
        /// and RESPONSE_CLOSE_ERROR is 20.
        /// </summary>
        RESPONSE_SUCCESS = 0,
        RESPONSE_BUSY,
        RESPONSE_INVALID_STATE,
        RESPONSE_TERMINATED,
        RESPONSE_CANCELLED,
        RESPONSE_WRITE_ERROR,
        RESPONSE_INVALID_PATH,
        RESPONSE_OVERWRITE_FAILURE,
        RESPONSE_NOT_FOUND,
        RESPONSE_ALREADY_OPEN,
        RESPONSE_OPEN_FAILED,
        RESPONSE_READ_FAILED,
        RESPONSE_NOT_VALID_FILE,
        RESPONSE_INVALID_CONTENT,
        RESPONSE_EMPTY_FILE,
        RESPONSE_BLOCK_SIZE_ERROR,
        RESPONSE_NO_SUCH_BLOCK,
        RESPONSE_NO_SUCH_SESSION,
        RESPONSE_SW_TOO_OLD,
        RESPONSE_CLOSE_SUCCESS,
        RESPONSE_CLOSE_ERROR
    };

    public enum RotationUnit
    {
        RPM,
        Hz
    }
    /// <summary>
    /// Defines how the angle range is to be expressed
    /// </summary>
    public enum ScopeAngleTriggerInterval
    {
        Undefined = 0,
        Angle360 = 1,
        Angle720 = 2
    };

    public enum ScopeModes
    {
        /// <summary>
        /// None is 0 and the modes run 11 to 14. No member has a value from 1 to 10.
        /// </summary>
        None = 0,
        FrameMode = 11,
        RollMode = 12,
        StreamMode = 13,
        TimingMode = 14
    }
    /// <summary>
    /// Defines the Scope display plot background color
    /// </summary>
    public enum ScopePlotBackgroundColor
    {
        Undefined = 0,
        Black,
        White,
        Gray
    };

    //defines the valid states for the SignalFinder
    public enum ScopeSignalFinderState
    {
        Inactive = 0,
        StoppingDataAcquisition
    }

    public enum ScopeTriggerDisplayRange
    {
        Undefined = 0,
        Range_0_720,
        Range_0_360,
        Range_360_720
    }
    public enum SecondsUnit
    {
        /// <summary>
        /// Each step up is a factor of 1000, so value n is 1000^n nanoseconds: s (3) is 10^9 ns.
        /// </summary>
        ns = 0,
        us,
        ms,
        s
    }
    public enum SignalGeneratorMode
    {
        SIGNAL_GENERATOR_MODE_UNDEFINED = 0,
        SIGNAL_GENERATOR_MODE_SINE_WAVE,
        SIGNAL_GENERATOR_MODE_SQUARE_WAVE,
        SIGNAL_GENERATOR_MODE_TRIANGLE,
        SIGNAL_GENERATOR_MODE_PULSE_GENERATOR,
        SIGNAL_GENERATOR_MODE_DC_VOLTAGE,
        SIGNAL_GENERATOR_MODE_ARBITRARY
    };
    public enum SpeedUnit
    {
        MPH = 0,
        KPH,
    }
    public enum StatusIcon
    {
        USB = 0,
        WIFI = 1,
        ETHERNET = 2,
        LOWPOWER = 3,
        DISCONNECTED = 4,
        OVERHEAT = 5
    }
    public enum StreamingMode
    {
        Undefined = 0,
        Normal,
        Streaming,
    };
    public enum TemperatureUnit
    {
        /// <summary>
        /// Celsius is 0 here, but celsius is 75 in MeasurementUnitType, so the two do not convert
        /// by cast.
        /// </summary>
        Celsius = 0,
        Fahrenheit
    }

    public enum ThresholdFlags
    {
        /// <summary>
        /// The values are sequential, not bits. UpperThreshold is 0, so the members cannot be
        /// combined as a mask.
        /// </summary>
        UpperThreshold = 0,
        LowerThreshold = 1,
        Threshold = 2
    }

    /// <summary>
    /// Tire Circ unit of measurement
    /// </summary>
    public enum TireUom
    {
        NONE = 0,
        METRIC = 1,
        ENGLISH = 2
    }
    /// <summary>
    /// Defines a set of values that corresponds to specific instruments that can be loaded in the UI.
    /// </summary>
    public enum ToolType
    {
        [Description("Default. The view type has not been set. ")]
        eUNDEFINED = 0,
        /// <summary>
        /// From here on the descriptions are resource keys, not display text. Only eUNDEFINED
        /// carries literal text.
        /// </summary>
        [Description("Maintab.Oscilloscope.Label")]
        eOSCILLOSCOPE,
        [Description("Maintab.DigitalMeter.Label")]
        eMULTIMULTIMETER,
        [Description("Maintab.SignalGenerator.Label")]
        eSIGNAL_GENERATOR,
        [Description("Maintab.VibrationAnalysis.Label")]
        eVIBRATION_ANALYZER,
        [Description("Maintab.DriveshaftBalance.Label")]
        eDRIVESHAFT_BALANCE,
        [Description("Maintab.BatteryHealth.Label")]
        eBATTERY_HEALTH,
        [Description("Maintab.WiFiAnalyzer.Label")]
        eWIFI_ANALYZER,
        [Description("Maintab.BlueToothAnalyzer.Label")]
        eBLUETOOTH_ANALYZER
    };
    /// <summary>
    /// Specifies the time duration over which the signal is to be evaluated for signal finding.
    /// </summary>
    public enum TriggerInterval
    {
        TRIGGER_PERIODICITY_UNDEFINED = 0,
        COMPLETE,           // 1 Second or The full revolution of the Drive shaft
        FIRSTHALF,          // 2 seconds or Half the revolution of Drive shaft
    };
    /// <summary>
    /// Defines the information on the trigger mode
    /// </summary>
    public enum TriggerModes
    {
        Undefined = 0,
        /// <summary>
        /// The explicit Auto = 1 fixes the rest: None is 2, Normal 3 and Manual 4.
        /// </summary>
        Auto =1,
        None,
        Normal,
        Manual
    };
    /// <summary>
    /// This enumeration sets the level to be used for triggering based on the respective variation.
    /// </summary>
    public enum TriggerVariation
    {
        Undefined = 0,
        High,
        Low,
        /// <summary>
        /// Medium is 3, after Low (2), so numeric order is not level order.
        /// </summary>
        Medium
    };
    public enum UJoint
    {
        JOINT_NONE = 0,
        /// <summary>
        /// The digit in a name is not its value: CVJOINT_6 is 2 and UJOINT_4 is 3.
        /// </summary>
        CVJOINT_3 = 1,
        CVJOINT_6 = 2,
        UJOINT_4 = 3
    }


}
