using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;

using GalaSoft.MvvmLight.Threading;

using System.Windows.Media;

using UILayer.VMM.Common;
using System.IO;

using Microsoft.Win32;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.CompilerServices;
namespace UILayer.VMM.Common
{
    /// <summary>
    /// Native entry points of the measurement library.
    /// </summary>
    internal static class NativeMethods
    {
        #region External APIs

        #region BasicBoardOperations

        /// <summary>
        /// To get sampling information.
        /// </summary>
        /// <param name="count">Number of divisions per frame.</param>
        /// <param name="timediv">The actual Time/div value in picoseconds.</param>
        /// <param name="SigGenTimeDivRollMode">Signal Generator TimeDiv RollMode.</param>
        [DllImport("MeasurementLib.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_GetSamplingInfo([MarshalAs(UnmanagedType.U4)] out uint count, [MarshalAs(UnmanagedType.U8)] out ulong timediv, [MarshalAs(UnmanagedType.U8)] out ulong SigGenTimeDivRollMode);

        /// <summary>
        /// This method is used to return the maximum number of playback sessions.
        /// </summary>
        /// <param name="uSessionCount">Out Parameter: It returns total number of Playback Session values</param>

        [DllImport("MeasurementLib.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMPlaybackController_MaxNumOfPBSessions([MarshalAs(UnmanagedType.U4)] out uint uSessionCount);

        /// <summary>
        /// Retrieves the actual number of playback sessions.
        /// </summary>
        /// <param name="uNumSessions">Out Parameter: It returns Number of Playback Session</param>
        [DllImport("MeasurementLib.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMPlaybackController_NumberOfPBSessions([MarshalAs(UnmanagedType.U4)] out uint uNumSessions);

        /// <summary>
        /// This method is used to query whether the controller is in acquire mode.
        /// </summary>
        /// <param name="isEnabled">True if acquire mode is enabled.</param>
        [DllImport("MeasurementLib.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_IsAcquiremodeEnabled([MarshalAs(UnmanagedType.Bool)] out bool isEnabled);

        /// <summary>
        /// This method is used to perform logging.
        /// </summary>
        /// <param name="uLogLevel">The log level.</param>
        /// <param name="nErrorNo">The error number.</param>
        /// <param name="sFilePath">The file path.</param>
        /// <param name="nLineNo">The line number.</param>
        /// <param name="uCategory">The category.</param>
        /// <param name="sMessage">The message.</param>
        [DllImport("MeasurementLib.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_Log(uint uLogLevel, int nErrorNo, string sFilePath, int nLineNo, uint uCategory, string sMessage);

        /// <summary>
        /// This method sets the location where external content will be stored for Usage Tracking functionality
        /// Called during application initialization to pass the path to external content
        /// </summary>
        /// <param name="filePath">Path to the folder where external content should be stored</param>
        [DllImport("MeasurementLib.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_SetUsageTrackingExternalContentPath(string filePath);

        /// <summary>
        /// This method defines whether persitence of settings should happen during shutdown
        /// This is used by automated tests to retain setup by keeping persistence off
        /// </summary>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_SetPersistAtShutdown(uint uPersistAtShutdown);
        #endregion BasicBoardOperations

        #region ConnectionManagement
        /// <summary>
        /// This method connects to the module with the provided serial number and interface. Empty serial number and interface provided to
        /// connect to the first available module in the system. If both interface and serial number are set to zero then connect to the first found module regardless of interface type.
        /// If serial number is zero and interface type is non-zero then only connect to the first moudule of that type. A serial number specified without an interface
        /// type will result in an attempt to connect to the module through an Ethernet connection followed by any USB or WiFi connections or fail. 
        /// Calling method will wait for the operation to be completed and indicate the result of the operation.
        /// </summary>
        /// <param name="uiSerialNumber">Module Serial Number, 0 to attempt to connect to any module</param>
        /// <param name="uiInterface">Module interface type, 0 for any</param>
        [DllImport("MeasurementLib.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]

        internal static extern void ConnectionManager_Connect([In][MarshalAs(UnmanagedType.U4)] uint uiSerialNumber, [In][MarshalAs(UnmanagedType.U4)] uint uiInterface);

        /// <summary>
        /// This method disconnects from the module. Calling method will be blocked if the module is acquiring data or a tool or module log collection as stopped and become
        /// available to disconnect.
        /// </summary>
        [DllImport("MeasurementLib.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void ConnectionManager_Disconnect();

        /// <summary>
        /// Cancels pending connection operation
        /// </summary>
        [DllImport("MeasurementLib.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void ConnectionManager_Cancel();

        /// <summary>
        /// This method returns all known modules in system. Calling method will be blocked until this devices are enumerated and will return once device scan is complete.
        /// </summary>
        /// <param name="uiSerialNumbersArray">Out parameter: Array Of serial numbers</param>
        /// <param name="uiInterfaceArray">Out parameter: Array Of Interfaces</param>
        /// <param name="uiModuleState">Out parameter: Array Of ModuleStates</param>
        [DllImport("MeasurementLib.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]

        internal static extern void ConnectionManager_GetDevices([MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_UI4)] out uint[] uiSerialNumbersArray, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_UI4)] out uint[] uiInterfaceArray, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_UI4)] out uint[] uiModuleState);

        /// <summary>
        /// Register a C-Callback which would be invoked when any of the connection management [API] method is called.
        /// </summary>
        /// <param name="pFn">Address of the call-back method</param>
        [DllImport("MeasurementLib.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void ConnectionManager_RegisterStatusUpdater(IntPtr pFn);
        #endregion ConnectionManagement

        #region OscilloscopeModule

        /// <summary>
        /// The method commands MeasurementManager to start up within the MeasurementService(Process).
        /// </summary>
        [DllImport("MeasurementLib.dll")]
        internal static extern void VMMController_Start();

        /// <summary>
        /// The method commands MeasurementManager to shut down 
        /// </summary>
        [DllImport("MeasurementLib.dll")]
        internal static extern void VMMController_Terminate();

        /// <summary>
        /// This method is used to install callback method for status event.
        /// </summary>
        /// <param name="pCallBack">Call-Back Method.</param>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_InstallStatusEventCallback(IntPtr pCallBack);

        /// <summary>
        /// Auto Range event is fired when measurement value goes out of range for scope or meter channel configuration.
        /// Subscribing to Auto Range event us not required if the task is auto of manual range.
        /// </summary>
        /// <param name="pCallBack">The call back method to be registered</param>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_InstallAutoRangeEventCallback(IntPtr pCallBack);

        /// <summary>
        /// Starts the zero operation on the active probe/module associated with the channel-index.
        /// </summary>
        /// <param name="channelIndex">Channel index(1..4)</param>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_ZeroMeterProbe(uint channelIndex);

        /// <summary>
        /// Starts the zero operation on the active probe/module associated with the channel-index.
        /// </summary>
        /// <param name="channelIndex">Channel index(0..3)</param>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_ZeroScopeProbe(uint channelIndex);

        /// <summary>
        /// This method is used to delete the temporary record file associated with Playback session.
        /// </summary>
        /// <param name="uSessionId">The Session for which the Temporary Record File should be deleted.</param>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMPlaybackController_DeleteTempPBFile(uint uSessionId);

        /// <summary>
        /// This method resets Min, Max and average values for the requested analog meter channel.
        /// </summary>
        /// <param name="chId">The channel id to be reset.</param>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_Meter_ResetMinMaxAvg(uint chId);

        /// <summary>
        /// This method resets Min, Max and average values for all the enabled analog meter channels.
        /// </summary>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_Meter_ResetAllMinMaxAvg();

        /// <summary>
        /// Get the Data Block By Id.
        /// </summary>
        /// <param name="chbitmask">Channels bit mask.</param>
        /// <param name="sessionId">Session Id.</param>
        /// <param name="blockId">Data Block Id.</param>
        /// <param name="desiredSampleCount">Desired Sample Count</param>
        /// <param name="zoomIndexBegin">Zoom Start Index.</param>
        /// <param name="zoomIndexEnd">Zoom End Index.</param>
        /// <param name="status">The status of the return block.</param>
        /// <param name="puTriggerTimePs">The Trigger postion.</param>
        /// <param name="puTriggerType">THe trigger type.</param>
        /// <param name="puTriggerSource">The trigger source.</param>
        /// <param name="pfTriggerLevel">THe trigger level.</param>
        /// <param name="timestampMicroseconds">Timestamp in micro seconds.</param>
        /// <param name="uSampleCountPerChannel">Sample Count per channel</param>
        /// <param name="ulActualSamplePeriodNs">The Actual sample period in nano seconds.</param>
        /// <param name="puChannelCount">The channel count.</param>
        /// <param name="channel0Word">Input as 'puStandardChannelsWord'.</param>
        /// <param name="ppfChannel0Values">Returns the 'Channel 0' Waveform.</param>
        /// <param name="channel0MeterValue">Meter Value of channel 0.</param>
        /// <param name="channel0MinValue">Min Value of channel 0.</param>
        /// <param name="channel0MaxValue">Max value of channel 0.</param>
        /// <param name="channel0RmsValue">Rms Value of channel 0.</param>
        /// <param name="channel0AverageValue">Average value of channel 0.</param>
        /// <param name="channel0FrequencyHz">Frequency in 'Hz' of channel 0.</param>
        /// <param name="channel0PeriodNs">Period in 'Ns' of channel 0.</param>
        /// <param name="channel0nTWidth">nWidth of channel 0.</param>
        /// <param name="channel0DutyCycle">Duty cycle of channel 0.</param>
        /// <param name="channel0Eoor">Eoor value of channel 0.</param>
        /// <param name="channel1Word">Input as 'puStandardChannelsWord'.</param>
        /// <param name="ppfChannel1Values">Returns the 'Channel 1' waveform.</param>
        /// <param name="channel1MeterValue">Meter Value of channel 1.</param>
        /// <param name="channel1MinValue">Min Value of channel 1.</param>
        /// <param name="channel1MaxValue">Max Value of channel 1.</param>
        /// <param name="channel1RmsValue">Rms Value of channel 1.</param>
        /// <param name="channel1AverageValue">Average Value of channel 1.</param>
        /// <param name="channel1FrequencyHz">Frequency in 'Hz' of channel 1.</param>
        /// <param name="channel1PeriodNs">Period of channel 1.</param>
        /// <param name="channel1nTWidth">nWidth of channel 1.</param>
        /// <param name="channel1DutyCycle">Duty cycle of channel 1.</param>
        /// <param name="channel1Eoor">Eoor value of channel 1.</param>
        /// <param name="channel2Word">Input as 'puStandardChannelsWord' of channel 2.</param>
        /// <param name="ppfChannel2Values">Returns the 'Channel 2' waveform.</param>
        /// <param name="channel2MeterValue">Meter Value of channel 2.</param>
        /// <param name="channel2MinValue">Min Value of channel 2.</param>
        /// <param name="channel2MaxValue">Max Value of channel 2.</param>
        /// <param name="channel2RmsValue">Rms Value of channel 2.</param>
        /// <param name="channel2AverageValue">Average Value of channel 2.</param>
        /// <param name="channel2FrequencyHz">Frequency in 'Hz' of channel 2.</param>
        /// <param name="channel2PeriodNs">Period of channel 2.</param>
        /// <param name="channel2nTWidth">nWidth of channel 2.</param>
        /// <param name="channel2DutyCycle">Duty cycle of channel 2.</param>
        /// <param name="channel2Eoor">Eoor value of channel 2.</param>
        /// <param name="channel3Word">Input as 'puStandardChannelsWord' of channel 3.</param>
        /// <param name="ppfChannel3Values">Returns the 'Channel 3' waveform.</param>
        /// <param name="channel3MeterValue">Meter Value of channel 3.</param>
        /// <param name="channel3MinValue">Min value of channel 3.</param>
        /// <param name="channel3MaxValue">Max Value of channel 3.</param>
        /// <param name="channel3RmsValue">Rms Value of channel 3.</param>
        /// <param name="channel3AverageValue">Average value of channel 3.</param>
        /// <param name="channel3FrequencyHz">Frequency in 'Hz' of channel 3.</param>
        /// <param name="channel3PeriodNs">Period in 'Ns' of channel 3.</param>
        /// <param name="channel3nTWidth">Width of channel 3.</param>
        /// <param name="channel3DutyCycle">Duty cycle of channel 3.</param>
        /// <param name="channel3Eoor">Eoor value of channel 3.</param>
        /// <param name="puExtendedChannel">Active Extended-Channel-Index.</param>
        /// <param name="ppfExtChannelValues">Returns the 'ExtChannelValues'.</param>
        /// <param name="puDlcChannelWord">Input as 'puDlcChannelWord'</param>
        /// <param name="ppfDlcChannelValues">Returns the 'DlcChannelValues'.</param>
        /// <param name="puNumSerialParameters">Number of voltages per serial-channel.</param>
        /// <param name="ppuSerialParameterIds">Returns the 'element ids'.</param>
        /// <param name="ppdSerialParameterValues">Returns the 'voltages'.</param>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_GetDataBlockById(
            uint chbitmask,
            uint sessionId,
            ulong blockId,
            uint desiredSampleCount,
            uint zoomIndexBegin,
            uint zoomIndexEnd,
            [MarshalAs(UnmanagedType.U4)] out uint status,
            [MarshalAs(UnmanagedType.U8)] out ulong puTriggerTimePs,
            [MarshalAs(UnmanagedType.U4)] out uint puTriggerType,
            [MarshalAs(UnmanagedType.U4)] out uint puTriggerSource,
            [MarshalAs(UnmanagedType.R4)] out float pfTriggerLevel,
            ref ulong timestampMicroseconds,
            ref uint uSampleCountPerChannel,
            ref ulong ulActualSamplePeriodNs,
            [MarshalAs(UnmanagedType.U4)] out uint puChannelCount,
            ref uint channel0Word,
            [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_R4)] out float[] ppfChannel0Values,
            ref float channel0MeterValue,
            ref float channel0MinValue,
            ref float channel0MaxValue,
            ref float channel0RmsValue,
            ref float channel0AverageValue,
            ref float channel0FrequencyHz,
            ref float channel0PeriodNs,
            ref float channel0nTWidth,
            ref float channel0DutyCycle,
            ref ushort channel0Eoor,
            ref uint channel1Word,
            [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_R4)] out float[] ppfChannel1Values,
            ref float channel1MeterValue,
            ref float channel1MinValue,
            ref float channel1MaxValue,
            ref float channel1RmsValue,
            ref float channel1AverageValue,
            ref float channel1FrequencyHz,
            ref float channel1PeriodNs,
            ref float channel1nTWidth,
            ref float channel1DutyCycle,
            ref ushort channel1Eoor,
            ref uint channel2Word,
            [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_R4)] out float[] ppfChannel2Values,
            ref float channel2MeterValue,
            ref float channel2MinValue,
            ref float channel2MaxValue,
            ref float channel2RmsValue,
            ref float channel2AverageValue,
            ref float channel2FrequencyHz,
            ref float channel2PeriodNs,
            ref float channel2nTWidth,
            ref float channel2DutyCycle,
            ref ushort channel2Eoor,
            ref uint channel3Word,
            [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_R4)] out float[] ppfChannel3Values,
            ref float channel3MeterValue,
            ref float channel3MinValue,
            ref float channel3MaxValue,
            ref float channel3RmsValue,
            ref float channel3AverageValue,
            ref float channel3FrequencyHz,
            ref float channel3PeriodNs,
            ref float channel3nTWidth,
            ref float channel3DutyCycle,
            ref ushort channel3Eoor,
            [MarshalAs(UnmanagedType.U4)] out uint puExtendedChannel,
            [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_R4)] out float[] ppfExtChannelValues,
            [MarshalAs(UnmanagedType.U4)] out uint puDlcChannelWord,
            [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_R4)] out float[] ppfDlcChannelValues,
            [MarshalAs(UnmanagedType.U4)] out uint puNumSerialParameters,
            [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_UI4)] out uint[] ppuSerialParameterIds,
            [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_R8)] out double[] ppdSerialParameterValues);

        /// <summary>
        /// Get the data-rate in seconds
        /// </summary>
        /// <param name="pfDataRateInSeconds">The data-rate value</param>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_GetDataRatePerSecond([MarshalAs(UnmanagedType.R4)] out float pfDataRateInSeconds);

        /// <summary>
        /// This method is used to get the performance monitoring parameters, which will be used to monitor scope playback performance.
        /// </summary>
        /// <param name="bEnabled">Flag to check if performance monitoring is enabled.(True/False)</param>
        /// <param name="uRefreshRate">Set the refresh rate based on the requirement.</param>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_GetPerformanceMonitoringParams([MarshalAs(UnmanagedType.Bool)] out bool bEnabled, [MarshalAs(UnmanagedType.U4)] out uint uRefreshRate);

        /// <summary>
        /// This method is used to update LED Power
        /// </summary>
        /// <param name="uChIndex">Probe channel Id.</param>
        /// <param name="bSwitchONLED">Boolean value to switchON/Switch OFF the LED</param>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_UpdateLEDPower(uint uChIndex, bool bSwitchONLED);

        /// <summary>
        /// Begin the 'signal finder' mode.
        /// When started, 'signal finder' mode will automatically be stopped after all enabled analogue channels recieve a signal greater
        /// than VMMController_Scope_PipelineNanoseconds(1000us) since this method was called or
        /// After 10 seconds of this method called when the channel(s) are configured with "Auto-Ranging Disabled".
        /// </summary>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_Scope_SignalFinder_Begin();

        /// <summary>
        /// This method is used to install callback methods for data-update event.
        /// </summary>
        /// <param name="pCallBack">Call-Back method.</param>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_Scope_InstallDataUpdateCallback(IntPtr pCallBack);

        /// <summary>
        /// This method is used to start scope module.
        /// </summary>
        [DllImport("MeasurementLib.dll")]
        internal static extern void VMMController_Scope_Start();

        /// <summary>
        /// This method is used to stop scope module.
        /// </summary>
        [DllImport("MeasurementLib.dll")]
        internal static extern void VMMController_Scope_Stop();

        /// <summary>
        /// This method is used to set a standard-channel's configuration.
        /// </summary>
        /// <param name="uChannelIndex">Standard channelIndex  (0..3)</param>
        /// <param name="uIsChannelEnabled">True = toggle ON, False = toggle Of</param>
        /// <param name="ChannelOwner">Meter and/or Scope</param>
        /// <param name="uMeasurementType">Measurement Type (Duty Cycle/Frequency/High Voltage/etc..)</param>
        /// <param name="uValuePerDivision">Value per division in v</param>
        /// <param name="lValueRangeMinimum">value-range max-value</param>
        /// <param name="lValueRangeMaximum">T value range min-value</param>
        /// <param name="uAutoRangeEnabled">Auto-range-enable</param>
        /// <param name="uCouplingType">Coupling Type (DC/AC)</param>
        /// <param name="uFilterEnabled">Filter-enable</param>
        /// <param name="uInvertSignal">Enable/disable invert of measurement</param>
        /// <param name="uColor">The colour to draw the channel display</param>
        /// <param name="uHwScale">Value for hardware scaling</param>
        /// <param name="uScopeFilter">Filter Value</param>
        /// <param name="uAcquireMode">Acquisition mode</param>
        /// <param name="uProbeRequired">Probe required</param>
        /// <param name="dDisplayOffset">The display offset percentage</param>
        /// <param name="uIsLEDEnabled">Enable/disable LED for Data Recovery probes</param>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_Scope_SetStandardChannelConfiguration(
              [In][MarshalAs(UnmanagedType.U4)] uint uChannelIndex,
              [In][MarshalAs(UnmanagedType.U4)] uint uIsChannelEnabled,
              [In][MarshalAs(UnmanagedType.U4)] uint ChannelOwner,
              [In][MarshalAs(UnmanagedType.U4)] uint uMeasurementType,
              [In][MarshalAs(UnmanagedType.U8)] ulong uValuePerDivision,
              [In][MarshalAs(UnmanagedType.I8)] long lValueRangeMinimum,
              [In][MarshalAs(UnmanagedType.I8)] long lValueRangeMaximum,
              [In][MarshalAs(UnmanagedType.U4)] uint uAutoRangeEnabled,
              [In][MarshalAs(UnmanagedType.U4)] uint uCouplingType,
              [In][MarshalAs(UnmanagedType.U4)] uint uFilterEnabled,
              [In][MarshalAs(UnmanagedType.U4)] uint uInvertSignal,
              [In][MarshalAs(UnmanagedType.U4)] uint uColor,
              [In][MarshalAs(UnmanagedType.U8)] ulong uHwScale,
              [In][MarshalAs(UnmanagedType.U8)] ulong uScopeFilter,
              [In][MarshalAs(UnmanagedType.U4)] uint uAcquireMode,
              [In][MarshalAs(UnmanagedType.U4)] uint uProbeRequired,
              [In][MarshalAs(UnmanagedType.R4)] float dDisplayOffset,
              [In][MarshalAs(UnmanagedType.U4)] uint uIsLEDEnabled);

        /// <summary>
        /// This method is used to set the trigger configuration.
        /// </summary>
        /// <param name="uPrimaryTriggerType">Trigger type</param>
        /// <param name="uSecondaryTriggerType">Secondary Trigger type</param>
        /// <param name="uTriggerMode">Trigger mode. Enabled/Disabled etc.</param>
        /// <param name="uChannelType">ChannelType (StandardChannel/ExtendedChannel)</param>
        /// <param name="uChannelNumber">Channel id</param>
        /// <param name="uV_thrs">Threshold edge</param>
        /// <param name="nT_thrs">Threshold time above threshold</param>
        /// <param name="uV_min_thrs">Threshold level below which trigger event should occur</param>
        /// <param name="uV_max_thrs">Threshold level above which trigger event should occur</param>
        /// <param name="variation">Variation</param>
        /// <param name="nT_holdoff_primary">Holdoff Time for Primary trigger type.</param>
        /// <param name="nT_holdoff_secondary">Holdoff Time for Secondary trigger type.</param>
        /// <param name="nT_post_primary">Post trigger duration for Primary trigger type.</param>
        /// <param name="nT_post_secondary">Post trigger duration for Secondary trigger type.</param>
        /// <param name="nT_auto_initial">Auto triger repetition time interval [STARTUP].</param>
        /// <param name="nT_auto_repeat">Auto triger repetition time interval [REPETITION].</param>
        /// <param name="dXAxisPreTriggerInPercentage">Pre-trigger sizing parameters (0..100)</param>
        /// <param name="dThresholdLevelInPercentage">Signal level at which the bus begins it's transition from logic low to logic high</param>
        /// <param name="duV_min_thrsInPercentage">Lower user-controlled level signifying a logic level transition</param>
        /// <param name="duV_max_thrsInPercentage">Upper user-controlled level signifying a logic level transition</param>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_Scope_SetTriggerConfiguration(
            uint uPrimaryTriggerType,
            uint uSecondaryTriggerType,
            uint uTriggerMode,
            uint uChannelType,
            uint uChannelNumber,
            long uV_thrs,
            ulong nT_thrs,
            long uV_min_thrs,
            long uV_max_thrs,
            uint variation,
            ulong nT_holdoff_primary,
            ulong nT_holdoff_secondary,
            ulong nT_post_primary,
            ulong nT_post_secondary,
            ulong nT_auto_initial,
            ulong nT_auto_repeat,
            float dXAxisPreTriggerInPercentage,
            double dThresholdLevelInPercentage,
            double duV_min_thrsInPercentage,
            double duV_max_thrsInPercentage);


        /// <summary>
        /// This method is used to get the Newest FrameId and total number of frames in the buffer.
        /// </summary>
        /// <param name="uNewestBlockId">Newest Block id</param>
        /// <param name="uCount">Total number of frames</param>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_GetAvailableBlockInfo([MarshalAs(UnmanagedType.U8)] out ulong uNewestBlockId, [MarshalAs(UnmanagedType.U4)] out uint uCount);

        /// <summary>
        /// This method is used to restart the scope session.
        /// </summary>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_Scope_Resume();

        /// <summary>
        /// This method is used to upload the recorded data.
        /// </summary>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_UploadVCMMRecordedData();

        /// <summary>
        /// This method is used to install callback methods for stream-mode event.
        /// </summary>
        /// <param name="callback">Call-back method</param>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_InstallStreamModeCallBack(IntPtr callback);

        /// <summary>
        /// This method is used to cancel VCMM Upload.
        /// </summary>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_CancelVCMMUpload();

        /// <summary>
        /// This method is used to get the scope configuration.
        /// </summary>
        /// <param name="puDataReductionForDataAcquistion">Data Reduction for Data Acquisition</param>
        /// <param name="puDataReducationForDataDisplay">Data Reduction for Data Display</param>
        /// <param name="puUserNanosecondsPerDivision">NanosecondsPerDivision</param>
        /// <param name="uSamplesPerFrame">Number of samples per frame (Frame - A collection of samples)</param>
        /// <param name="eDomainMode">Acquisition Mode / Acquisition Domain</param>
        /// <param name="eRequestedAngle">Angle per frame in degree</param>
        /// <param name="ePeriodicity">Angle Triggered acquisition Periodicity per N RPM</param>
        /// <param name="eStreamingMode">Streaming mode - ROLL mode / SLIDE mode / STEPPED mode / SWEEP mode</param>
        [DllImport("MeasurementLib.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_Scope_GetConfiguration(
            [MarshalAs(UnmanagedType.U4)] out uint puDataReductionForDataAcquistion,
            [MarshalAs(UnmanagedType.U4)] out uint puDataReducationForDataDisplay,
            [MarshalAs(UnmanagedType.U8)] out ulong puUserNanosecondsPerDivision,
            [MarshalAs(UnmanagedType.U4)] out uint uSamplesPerFrame,
            [MarshalAs(UnmanagedType.U4)] out uint eDomainMode,
            [MarshalAs(UnmanagedType.U4)] out uint eRequestedAngle,
            [MarshalAs(UnmanagedType.U4)] out uint ePeriodicity,
            [MarshalAs(UnmanagedType.U4)] out uint eStreamingMode);

        /// <summary>
        /// This method is used to update the scope configuration.
        /// </summary>
        /// <param name="uDataReductionForDataAcquistion">Data Reduction for Data Acquisition</param>
        /// <param name="uDataReducationForDataDisplay">Data Reduction for Data Display</param>
        /// <param name="uUserNanosecondsPerDivision">Time per division(microsec)</param>
        /// <param name="uNumberOfTimeDivisionsPerFrame">Number of time divisions per frame.</param>
        /// <param name="uSamplesPerFrame">Number of samples per frame (Frame - A collection of samples)</param>
        /// <param name="domain">Acquisition Mode / Acquisition Domain</param>
        /// <param name="anglePerFrame">Angle per frame in degree</param>
        /// <param name="triggerInterval">Trigger interval</param>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_Scope_SetConfiguration(
            int uDataReductionForDataAcquistion,
            int uDataReducationForDataDisplay,
            long uUserNanosecondsPerDivision,
            int uNumberOfTimeDivisionsPerFrame,
            int uSamplesPerFrame,
            uint domain,
            uint anglePerFrame,
            uint triggerInterval);

        /// <summary>
        /// This method is used to get the scope view configuration.
        /// </summary>
        /// <param name="showMeasurements">Show measurements</param>
        /// <param name="channelPlotOverlay">Select the channel overlay view</param>
        /// <param name="traceHistories">Trace histories</param>
        [DllImport("MeasurementLib.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_Scope_GetViewConfiguration([MarshalAs(UnmanagedType.U4)] out uint showMeasurements, [MarshalAs(UnmanagedType.U4)] out uint channelPlotOverlay, [MarshalAs(UnmanagedType.U4)] out uint traceHistories);

        /// <summary>
        /// This method is used to set the Scope View Configuration
        /// </summary>
        /// <param name="showMeasurements">Show measurements</param>
        /// <param name="channelPlotOverlay">Select channel plot overlay</param>
        /// <param name="traceHistories">Select Trace Histories</param>
        [DllImport("MeasurementLib.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_Scope_SetViewConfiguration(
             [In][MarshalAs(UnmanagedType.U4)] uint showMeasurements,
             [In][MarshalAs(UnmanagedType.U4)] uint channelPlotOverlay,
             [In][MarshalAs(UnmanagedType.U4)] uint traceHistories);

        /// <summary>
        /// This method is used to get the scope view line plot configuration.
        /// </summary>
        /// <param name="pugridLineThickness">Returns the gridlinethickness.</param>
        /// <param name="puchannelLineThickness">Returns the channelLineThickness.</param>
        /// <param name="puplotBackgroundColor">Returns the plot background color.</param>
        [DllImport("MeasurementLib.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_Scope_GetViewLinePlotConfiguration(
         [MarshalAs(UnmanagedType.U4)] out uint pugridLineThickness,
         [MarshalAs(UnmanagedType.U4)] out uint puchannelLineThickness,
         [MarshalAs(UnmanagedType.I1)] out byte puplotBackgroundColor);

        /// <summary>
        /// This method is used to get standard channel configuration.
        /// </summary>       
        ///<param name="uChannelIndex">Get active standardChannelIndex  (0..3)</param>        
        ///<param name="puChannelEnabled">Channel Enabled</param>
        /// <param name="puChannelOwner">Meter and/or Scope</param>
        /// <param name="puMeasurementType">Get Active Measurement Type (Duty Cycle/Frequency/High Voltage/etc..)</param>
        /// <param name="puValuePerDivision"> Get Active Value Per Division in v</param>
        /// <param name="puValueRangeMinMax">Value Range Min/Max</param>
        /// <param name="puAutoRangeEnabled">Auto-range-enable</param>
        /// <param name="puCouplingType">Get Coupling Type (DC/AC)</param>
        /// <param name="puFilterEnabled">Get Active filter</param>
        /// <param name="puInvertSignal">Get active Invert State</param> 
        /// <param name="puColor">The colour to draw the channel display</param>
        /// <param name="puHwScale">Value for hardware scaling</param>
        /// <param name="puScopeFilter">Filter Value</param>
        /// <param name="penumAcquireMode">Acquisition Mode</param>
        /// <param name="pfDisplayOffset">The display offset percentage</param>
        /// <param name="bIsChannelSharedBySigGen">Does the channel shared by signal generator</param>
        /// <param name="bIsLEDEnabled">Is LED enabled for the channel</param>
        [DllImport("MeasurementLib.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_Scope_GetStandardChannelConfiguration(
            [In][MarshalAs(UnmanagedType.U4)] uint uChannelIndex,
            [MarshalAs(UnmanagedType.U4)] out uint puChannelEnabled,
            [MarshalAs(UnmanagedType.U4)] out uint puChannelOwner,
            [MarshalAs(UnmanagedType.U4)] out uint puMeasurementType,
            [MarshalAs(UnmanagedType.U8)] out ulong puValuePerDivision,
            [MarshalAs(UnmanagedType.I4)] out int puValueRangeMinMax,
            [MarshalAs(UnmanagedType.U4)] out uint puAutoRangeEnabled,
            [MarshalAs(UnmanagedType.U4)] out uint puCouplingType,
            [MarshalAs(UnmanagedType.U4)] out uint puFilterEnabled,
            [MarshalAs(UnmanagedType.U4)] out uint puInvertSignal,
            [MarshalAs(UnmanagedType.U4)] out uint puColor,
            [MarshalAs(UnmanagedType.U8)] out ulong puHwScale,
            [MarshalAs(UnmanagedType.U8)] out ulong puScopeFilter,
            [MarshalAs(UnmanagedType.U4)] out uint penumAcquireMode,
            [MarshalAs(UnmanagedType.R4)] out float pfDisplayOffset,
            [MarshalAs(UnmanagedType.Bool)] out bool bIsChannelSharedBySigGen,
            [MarshalAs(UnmanagedType.Bool)] out bool bIsLEDEnabled);

        /// <summary>
        /// Manual Trigger event
        /// </summary>
        /// <param name="channelID">Channel Number</param>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_Set_ManualTrigger(uint channelID);

        /// <summary>
        /// This method is used to get the trigger configuration.
        /// </summary>
        /// <param name="uChannelNumber">Trigger positioning is based on different channel type.For standard channeltype it's 0 - 3, for extended channel type , it's 0 - 2 and for DLC channel its 0 - 3 </param>
        /// <param name="uPrimaryTriggerType">Trigger event positioning within frame</param>
        /// <param name="uSecondaryTriggerType">Holdoff positioning of Trigger frame</param>
        /// <param name="uTriggerMode">Logic mode of multiple trigger conditions</param>
        /// <param name="uChannelType">Standard/Extended/DLC</param>
        /// <param name="nT_thrs">Post trigger positioning of Trigger frame</param>
        /// <param name="uThresholdEdge">Pre Trigger positioning of Trigger frame</param>
        /// <param name="uThresholdEnvelopeMin">Logic level signifying lower transition state</param>
        /// <param name="uThresholdEnvelopeMax">Logic level signifying upper transition state</param>
        /// <param name="variation">Glitch duration defined on this variant</param>
        /// <param name="uXAxisPretriggerPercentage">Holdoff Trigger for Secondary Trigger</param>
        /// <param name="uUnitsOfMeasurement">The percentage of frame that should be displayed before the trigger</param>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_Scope_GetTriggerConfiguration(
            [MarshalAs(UnmanagedType.U4)] out uint uChannelNumber,
            [MarshalAs(UnmanagedType.U4)] out uint uPrimaryTriggerType,
            [MarshalAs(UnmanagedType.U4)] out uint uSecondaryTriggerType,
            [MarshalAs(UnmanagedType.U4)] out uint uTriggerMode,
            [MarshalAs(UnmanagedType.U4)] out uint uChannelType,
            [MarshalAs(UnmanagedType.U8)] out ulong nT_thrs,
            [MarshalAs(UnmanagedType.I8)] out long uThresholdEdge,
            [MarshalAs(UnmanagedType.I8)] out long uThresholdEnvelopeMin,
            [MarshalAs(UnmanagedType.I8)] out long uThresholdEnvelopeMax,
            [MarshalAs(UnmanagedType.U4)] out uint variation,
            [MarshalAs(UnmanagedType.R4)] out float uXAxisPretriggerPercentage,
            [MarshalAs(UnmanagedType.U4)] out uint uUnitsOfMeasurement);

        /// <summary>
        /// This method is used to update preemptive trigger configuration.
        /// </summary>
        /// <param name="uTriggerType">Defines if its a primary or secondary trigger configuration.</param>
        /// <param name="triggerLevel">Trigger level</param>
        /// <param name="nT_thrs">Time above threshold</param>
        /// <param name="uV_min_thrs">Envelope min threshold</param>
        /// <param name="uV_max_thrs">Envelope max threshold</param>
        /// <param name="variation">Envelope variation</param>
        /// <param name="nT_holdoff_primary">Primary trigger holdoff time.</param>
        /// <param name="nT_holdoff_secondary">Secondary trigger holdoff time.</param>
        /// <param name="nT_post_primary">Primary post trigger time.</param>
        /// <param name="nT_post_secondary">Secondary post trigger time.</param>
        /// <param name="nT_auto_initial">Auto refresh initial time.</param>
        /// <param name="nT_auto_repeat">Auto refresh repeat time.</param>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_UpdateTriggerconfig(
            uint uTriggerType,
            int triggerLevel,
            ulong nT_thrs,
            uint uV_min_thrs,
            uint uV_max_thrs,
            uint variation,
            ulong nT_holdoff_primary,
            ulong nT_holdoff_secondary,
            ulong nT_post_primary,
            ulong nT_post_secondary,
            ulong nT_auto_initial,
            ulong nT_auto_repeat
            );

        /// <summary>
        /// This method is used to get the TriggerTime-out
        /// </summary>
        /// <param name="uTriggerTimeOutInMilliSec">Trigger wait time in milli secs</param>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_GetTriggerWaitTime([MarshalAs(UnmanagedType.U8)] out ulong uTriggerTimeOutInMilliSec);

        /// <summary>Selects and sets up configuration parameters for DLC channels.</summary>
        /// <param name="uChannelIndex">The DLC channel id.</param>
        /// <param name="uIsChannelOn">True = ON, False = OFF</param>
        /// <param name="uDlcChannelMuxType">Channel mux type.</param>
        /// <param name="uPinA">Pin A.</param>
        /// <param name="uPinB">Pin B.</param>
        /// <param name="uChannelOwner">Meter and/or Scope</param>
        /// <param name="uValuePerDivision">Value per division in v</param>
        /// <param name="lValueRangeMinimum">Value range min value</param>
        /// <param name="lValueRangeMaximum">Value range max value</param>
        /// <param name="uHwScale">Hardware scaling value.</param>
        /// <param name="uInvertSignal">True = Invert, False for Normal signal</param>
        /// <param name="enumAcquireMode">AcquireMode.(uptime / trigger burst / frame read)</param>
        /// <param name="fDisplayOffset">Display offset percentage</param>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_Scope_SetDLCChannelConfiguration(
            uint uChannelIndex,
            uint uIsChannelOn,
            uint uDlcChannelMuxType,
            uint uPinA,
            uint uPinB,
            uint uChannelOwner,
            ulong uValuePerDivision,
            long lValueRangeMinimum,
            long lValueRangeMaximum,
            ulong uHwScale,
            uint uInvertSignal,
            uint enumAcquireMode,
            float fDisplayOffset);

        /// <summary>Selects and sets up configuration parameters for extended channel.</summary>
        /// <param name="uExtendedChannelIndex">Channel index.</param>
        /// <param name="uIsChannelEnabled">True = ON, False = OFF</param>
        /// <param name="uChannelAId">ChannelA - 0..3.</param>
        /// <param name="uChannelBId">Channel B - 0..3.</param>       
        /// <param name="ecombinationtype">Combination type</param>
        /// <param name="uColor">Union WPF Hex color value</param>
        /// <param name="fDisplayOffset">Display offset percentage</param>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_Scope_SetExtendedChannelConfiguration(
            uint uExtendedChannelIndex,
            uint uIsChannelEnabled,
            uint uChannelAId,
            uint uChannelBId,
            uint ecombinationtype,
            uint uColor,
            float fDisplayOffset);

        /// <summary>
        /// This method is used to get DLC channel configuration.
        /// </summary>
        /// <param name="uChannelIndex">The DLC channel id.</param>
        /// <param name="puChannelEnabled">Channel Enable state.(TRUE /False)</param>
        /// <param name="peMuxType">Mux Type(Parable / Analog)</param>
        /// <param name="puPinA">Pin A</param>
        /// <param name="puPinB">Pin B</param>
        /// <param name="puHwScale">HW scaling.</param>
        /// <param name="fDisplayOffset">Display offset percentage</param>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_Scope_GetDLCChannelConfiguration(
            uint uChannelIndex,
            [MarshalAs(UnmanagedType.U4)] out uint puChannelEnabled,
            [MarshalAs(UnmanagedType.U4)] out uint peMuxType,
            [MarshalAs(UnmanagedType.U4)] out uint puPinA,
            [MarshalAs(UnmanagedType.U4)] out uint puPinB,
            [MarshalAs(UnmanagedType.U8)] out ulong puHwScale,
            [MarshalAs(UnmanagedType.R4)] out float fDisplayOffset);

        /// <summary>
        /// This method is used to get extended channel configuration.
        /// </summary>
        /// <param name="uChannelIndex">channel index.</param>
        /// <param name="puChannelEnabled">Channel Enable state.(TRUE /False)</param>
        /// <param name="peCombinationType">Combination type.(Difference/Sum)</param>
        /// <param name="puChannelAIndex">Channel A Index.</param>
        /// <param name="puChannelBIndex">Channel B Index.</param>
        /// <param name="pfDisplayOffset">Display offset percentage</param>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_Scope_GetExtendedChannelConfiguration(
            uint uChannelIndex,
            [MarshalAs(UnmanagedType.U4)] out uint puChannelEnabled,
            [MarshalAs(UnmanagedType.U4)] out uint peCombinationType,
            [MarshalAs(UnmanagedType.U4)] out uint puChannelAIndex,
            [MarshalAs(UnmanagedType.U4)] out uint puChannelBIndex,
            [MarshalAs(UnmanagedType.R4)] out float pfDisplayOffset);

        #endregion OscilloscopeModule       

        #region PlaybackModule

        /// <summary>
        /// This method is used to export VCMM file.
        /// </summary>
        /// <param name="sFilePath">The location for which file would be stored.</param>
        /// <param name="uSessionId">Session id of the current session.</param>
        [DllImport("MeasurementLib.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMPlaybackController_ExportFile([In][MarshalAs(UnmanagedType.BStr)] string sFilePath, [In] uint uSessionId);

        /// <summary>
        ///  This method is used to install callback for File export progress.
        /// </summary>
        /// <param name="uSessionId">The playback session id for which the Event should be subscribed</param>
        /// <param name="pCallBack">Address of call-back method</param>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMPlaybackController_InstallFileExportCallback([In][MarshalAs(UnmanagedType.U4)] uint uSessionId, IntPtr pCallBack);

        /// <summary>
        /// This method is used to cancel the file export.
        /// </summary>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMPlaybackController_CancelVCMMExport([In][MarshalAs(UnmanagedType.U4)] uint uSessionId);

        #endregion PlaybackModule

        #region MenuModule

        /// <summary>
        /// This method is used to get the save enabled flag for the reference waveforms.
        /// </summary>
        /// <param name="uSaveEnabled">Boolean flag: True if saving reference waveforms is enabled else false</param>
        [DllImport("MeasurementLib.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_Scope_ReferenceWaveforms_GetSaveEnabled(out uint uSaveEnabled);

        /// <summary>
        /// This method is used to get a list of failure-mode-ids from the reference waveform file.
        /// </summary>
        /// <param name="uSessionId">Session id.</param>
        /// <param name="failureModeIds">Out parameter containing failureMode ids</param>
        [DllImport("MeasurementLib.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_Scope_ReferenceWaveforms_GetFailureModeIds(
            [In][MarshalAs(UnmanagedType.U4)] uint uSessionId
            , [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] out string[] failureModeIds
            );

        /// <summary>
        /// This method is used to get the description for a single failure-mode.
        /// </summary>
        /// <param name="uSessionId">Session id</param>
        /// <param name="sFailureModeId">The failure mode id</param>
        /// <param name="sRequestedLanguageId">Language preference (neutral = 00)</param>
        /// <param name="uStatus">Out parameter to return Binary Status Code</param>
        /// <param name="sActualLanguageId">Actual failure-mode language</param>
        /// <param name="sFailureModeDescription">Failure-mode description.</param>
        /// <param name="uGoodFlag">Failure-mode modifier:Good or Bad</param>
        /// <param name="uSamplePeriodNanoseconds">Sample period in nano seconds</param>
        /// <param name="uFrameSampleCount">Frame Sample Count</param>
        /// <param name="uSupportedStandardChannels">List of standard channels</param>
        /// <param name="uSupportedDLCChannels">List of DLC channels</param>
        [DllImport("MeasurementLib.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_Scope_ReferenceWaveforms_GetFailureModeInfo(
            [In][MarshalAs(UnmanagedType.U4)] uint uSessionId,
            [In] string sFailureModeId,
            [In] string sRequestedLanguageId,
            [MarshalAs(UnmanagedType.U4)] out uint uStatus,
            [MarshalAs(UnmanagedType.BStr)] out string sActualLanguageId,
            [MarshalAs(UnmanagedType.BStr)] out string sFailureModeDescription,
            [MarshalAs(UnmanagedType.U4)] out uint uGoodFlag,
            [MarshalAs(UnmanagedType.U8)] out ulong uSamplePeriodNanoseconds,
            [MarshalAs(UnmanagedType.U4)] out uint uFrameSampleCount,
            [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_UI4)] out uint[] uSupportedStandardChannels,
            [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_UI4)] out uint[] uSupportedDLCChannels
            );

        /// <summary>
        /// This method is used to get the samples and timing for a reference-waveform
        /// </summary>
        /// <param name="uSessionId">Session id:Reference waveform source</param>
        /// <param name="sFailureModeId">failure mode id</param>
        /// <param name="fStartPos">Start position</param>
        /// <param name="fEndPos">End position</param>
        /// <param name="uDesiredSampleCount">Sample count</param>
        /// <param name="uTriggerTimeDefined">Flag set if a scope record has defined a specific trigger-time</param>
        /// <param name="uScopeFrameTriggerTimePicoseconds">scope-frame-trigger-time</param>
        /// <param name="uIncludeMathChannel">Include TTL/Extended channel: Valid for standard channels (0..3) </param>
        /// <param name="uStatus">Output parameter to return Binary Status Code</param>
        /// <param name="uChannel0Mode">Acquisition/Domain mode of standard channel.</param>
        /// <param name="uChannel0WaveformLengthNs">length of waveform 0.</param>
        /// <param name="fChannel0XValues">x-axis values in micro second</param>
        /// <param name="fChannel0YValues">y-axis Values</param>
        /// <param name="uChannel1Mode">Channel1 Mode.</param>
        /// <param name="uChannel1WaveformLengthNs">Channel1 Waveform.</param>
        /// <param name="fChannel1XValues">Channel1 x-axis values in micro second</param>
        /// <param name="fChannel1YValues">Channel1 y-axis Values</param>
        /// <param name="uChannel2Mode">Channel2 mode.</param>
        /// <param name="uChannel2WaveformLengthNs">Channel2 Waveform.</param>
        /// <param name="fChannel2XValues">x-axis values in micro second</param>
        /// <param name="fChannel2YValues">y-axis Values</param>
        /// <param name="uChannel3Mode">Channel3 mode.</param>
        /// <param name="uChannel3WaveformLengthNs">Channel3 Waveform.</param>
        /// <param name="fChannel3XValues"> Channel3 x-axis values in micro second</param>
        /// <param name="fChannel3YValues"> Channel3 y-axis Values</param>
        /// <param name="uExtChannelMode">ExtChannel mode.</param>
        /// <param name="uExtChannelWaveformLengthNs">ExtChannel Waveform.</param>
        /// <param name="fExtChannelXValues"> ExtChannel x-axis values in micro second</param>
        /// <param name="fExtChannelYValues"> ExtChannel y-axis Values</param>
        /// <param name="uDlcChannelMode">DlcChannel mode.</param>
        /// <param name="uDlcChannelWaveformLengthNs">DlcChannel Waveform.</param>
        /// <param name="fDlcChannelXValues">DlcChannel x-axis values in micro second</param>
        /// <param name="fDlcChannelYValues">DlcChannel y-axis Values</param>
        [DllImport("MeasurementLib.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_Scope_ReferenceWaveforms_GetReferenceWaveformSamples(
            [In][MarshalAs(UnmanagedType.U4)] uint uSessionId,
            [In][MarshalAs(UnmanagedType.BStr)] string sFailureModeId,
            [In] float fStartPos, 
            [In] float fEndPos, 
            [In][MarshalAs(UnmanagedType.U4)] uint uDesiredSampleCount, 
            [In][MarshalAs(UnmanagedType.U4)] uint uTriggerTimeDefined, 
            [In][MarshalAs(UnmanagedType.U8)] ulong uScopeFrameTriggerTimePicoseconds, 
            [In][MarshalAs(UnmanagedType.U4)] uint uIncludeMathChannel, 
            [MarshalAs(UnmanagedType.U4)] out uint uStatus, 
            [MarshalAs(UnmanagedType.U4)] out uint uChannel0Mode,
            [MarshalAs(UnmanagedType.U8)] out ulong uChannel0WaveformLengthNs,
            [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_R4)] out float[] fChannel0XValues, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_R4)] out float[] fChannel0YValues,
            [MarshalAs(UnmanagedType.U4)] out uint uChannel1Mode,
            [MarshalAs(UnmanagedType.U8)] out ulong uChannel1WaveformLengthNs,
            [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_R4)] out float[] fChannel1XValues, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_R4)] out float[] fChannel1YValues,
            [MarshalAs(UnmanagedType.U4)] out uint uChannel2Mode,
            [MarshalAs(UnmanagedType.U8)] out ulong uChannel2WaveformLengthNs,
            [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_R4)] out float[] fChannel2XValues, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_R4)] out float[] fChannel2YValues,
            [MarshalAs(UnmanagedType.U4)] out uint uChannel3Mode,
            [MarshalAs(UnmanagedType.U8)] out ulong uChannel3WaveformLengthNs,
            [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_R4)] out float[] fChannel3XValues, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_R4)] out float[] fChannel3YValues,
            [MarshalAs(UnmanagedType.U4)] out uint uExtChannelMode,
            [MarshalAs(UnmanagedType.U8)] out ulong uExtChannelWaveformLengthNs,
            [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_R4)] out float[] fExtChannelXValues, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_R4)] out float[] fExtChannelYValues,
            [MarshalAs(UnmanagedType.U4)] out uint uDlcChannelMode,
            [MarshalAs(UnmanagedType.U8)] out ulong uDlcChannelWaveformLengthNs,
            [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_R4)] out float[] fDlcChannelXValues, 
            [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_R4)] out float[] fDlcChannelYValues
            );

        /// <summary>
        /// This method is used to save the reference waveform for the input failure mode.
        /// </summary>
        /// <param name="sFilePath">The path on which the failure mode sample is saved.</param>
        /// <param name="uSessionId">The session id containing the required failure mode sample.</param>
        /// <param name="uChannelMask">Active channel mask.</param>
        /// <param name="uBlockId">Selected block id.</param>
        [DllImport("MeasurementLib.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMPlaybackController_Scope_SaveReferenceWaveform(
            [In][MarshalAs(UnmanagedType.BStr)] string sFilePath
            , [In] uint uSessionId
            , [In] uint uChannelMask
            , [In] ulong uBlockId);

        /// <summary>
        /// This method is used to save the arbitrary waveform.
        /// </summary>
        /// <param name="sFilePath">The path on which the failure mode sample is saved.</param>
        /// <param name="uSessionId">The session id containing the required failure mode sample.</param>
        /// <param name="uBlockId">Selected block id.</param>
        /// <param name="uChannelType">Standard/Extended/DLC</param>
        /// <param name="uChannelNumberA">ChannelA (0..3)</param>
        /// <param name="uChannelNumberB">ChannelB (0..3)</param>
        /// <param name="uChannelCombination">For extended channel type</param>
        /// <param name="uStartTimeMicroSec">Start time in Micro seconds</param>
        /// <param name="uEndTimeMicroSec">End time in Micro seconds</param>
        [DllImport("MeasurementLib.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMPlaybackController_Scope_SaveArbitraryWaveform(
            [In][MarshalAs(UnmanagedType.BStr)] string sFilePath, 
            [In] uint uSessionId, 
            [In] ulong uBlockId, 
            [In] uint uChannelType, 
            [In] uint uChannelNumberA, 
            [In] uint uChannelNumberB, 
            [In] uint uChannelCombination, 
            [In] ulong uStartTimeMicroSec, 
            [In]ulong uEndTimeMicroSec
            );

        /// <summary>
        /// This method is used to installation of call-back method for file save.
        /// </summary>
        /// <param name="uSessionId">Session id</param>
        /// <param name="pCallBack">Call-back method</param>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMPlaybackController_InstallFileSaveCallback([In][MarshalAs(UnmanagedType.U4)] uint uSessionId, IntPtr pCallBack);

        /// <summary>
        /// This method is used to erase VCMM's record data.
        /// </summary>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_EraseVCMMRecordedData();
        #endregion MenuModule

        #region Meter Module

        /// <summary>
        /// This method is used to Start meter module.
        /// </summary>
        [DllImport("MeasurementLib.dll")]
        internal static extern void VMMController_Meter_Start();

        /// <summary>
        /// This method is used to Stop meter module.
        /// </summary>
        [DllImport("MeasurementLib.dll")]
        internal static extern void VMMController_Meter_Stop();

        /// <summary>
        /// This method is used to install Callback method for Dynamic event that deliver block sequence updates.
        /// </summary>
        /// <param name="callback">Call-Back Method.</param>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_Meter_InstallDataUpdateCallback([MarshalAs(UnmanagedType.FunctionPtr)] DataUpdateCallback callback);

        /// <summary>
        /// This method is used to Uninstall the Call-Back method for Dynamic event that deliver block sequence updates.
        /// </summary>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_Meter_UninstallDataUpdateCallback();

        /// <summary>
        /// This method is used to get meter channel configuration.
        /// </summary>
        /// <param name="uChannelEnabled">true == channel enabled, false == channel discabled.</param>
        /// <param name="uMeasurementType">Type of measurement (Frequency, High Voltage etc)</param>
        /// <param name="uSignalType">Signal Type(AC/DC)</param>
        /// <param name="uProbeType">Probe Type</param>
        /// <param name="uCouplingType">AC/DC</param>
        /// <param name="bFilterEnabled">Filter Enabled.</param>
        /// <param name="uProbeColor">Color assigned for meter channel.</param>
        /// <param name="uHardwareScale">Hardware scale parameter.</param>
        /// <param name="softwareScale">The software behaviour dependent on the hardware scaling value.</param>
        /// <param name="isSharedWithSigGen">Does the channel shared by signal generator</param>
        /// <param name="isProbeRequired">Is the probe required for amp clamp channel.</param>
        /// <param name="bisLEDEnabled">flag to check if LED is enabled for the channel.</param>
        /// <param name="isDeltaEnabled">Set to true for performing Delta Mode on meter channels.</param>
        /// <param name="uTimePerDivisionMilliseconds">Min Avg Max plot time per division.</param>
        /// <param name="fDisplayOffset">Position (offset) of data on the display.</param>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_Meter_GetChannelConfiguration(
           uint uSessionId,
           uint uChannelIndex,
           ref bool uChannelEnabled,
           ref uint uMeasurementType,
           ref uint uSignalType,
           ref uint uProbeType,
           ref uint uCouplingType,
           ref bool bFilterEnabled, 
           ref uint uProbeColor, 
           ref ulong uHardwareScale, 
           ref ulong softwareScale, 
           ref bool isSharedWithSigGen,
           ref bool isProbeRequired,
           ref bool bisLEDEnabled,
           ref bool isDeltaEnabled,
           ref uint uTimePerDivisionMilliseconds,
           ref float fDisplayOffset
           );

        /// <summary>
        /// This method is used to set meter channel configuration.
        /// </summary>
        /// <param name="uChannelIndex">Meter channel index (0..3).</param>
        /// <param name="bChannelEnabled">true == channel enabled, false == channel discabled.</param>
        /// <param name="uProbeType">Probe type.(E.G. Current-Clamp)</param>
        /// <param name="uMeasurementType">Measurement Type.(E.G. Frequency)</param>
        /// <param name="uSignalType">Signal type.(AC/DC)</param>
        /// <param name="uCouplingType">Frequency coupling type.(AC/DC)</param>
        /// <param name="bFilterEnabled">Filter Enabled.</param>
        /// <param name="uHwScale">Hardware scale parameter.</param>
        /// <param name="softwareScale">The software behaviour dependent on the hardware scaling value.</param>
        /// <param name="bisLEDEnabled">Flag to enable/disable the LED</param>
        /// <param name="isDeltaEnabled">Set to true for performing Delta Mode on meter channels.</param>
        /// <param name="uTimePerDivisionMilliseconds">Min Avg Max plot time per division.</param>
        /// <param name="fDisplayOffset">Display offset percentage</param>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_Meter_SetChannelConfiguration(
          uint uChannelIndex,
          bool bChannelEnabled,
          uint uProbeType,
          uint uMeasurementType,
          uint uSignalType,
          uint uCouplingType,
          bool bFilterEnabled,
          ulong uHwScale,
          ulong softwareScale,
          bool bisLEDEnabled,
          bool isDeltaEnabled,
          uint uTimePerDivisionMilliseconds,
          float fDisplayOffset);
        #endregion Meter Module

        #region Signal Generator

        /// <summary>
        /// This method is used to start signal-generator module.
        /// </summary>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_SigGen_Start();
     
        /// <summary>
        /// This method is used to get the active time-out of the Signal Generator.
        /// </summary>
        /// <param name="uSigGenTimeOutInSec">time out for the signal Generator when its on</param>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_GetSignalGeneratorActiveTimeOut([MarshalAs(UnmanagedType.U8)] out ulong uSigGenTimeOutInSec);

        #endregion Signal Generator

        #region Vehicle Connectivity

        /// <summary>
        /// This method is used to get vehicle UNUM32 properties.
        /// </summary>
        /// <param name="uSessionId">Session to query</param>
        /// <param name="uPropertyId">Property to query</param>
        /// <param name="puValue">The 32 unsigned number value for the given parameter</param>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_Vehicle_GetUNUM32Property(uint uSessionId, uint uPropertyId, [MarshalAs(UnmanagedType.U4)] out uint puValue);

        /// <summary>
        /// This method is used to get vehicle SNUM32 properties.
        /// </summary>
        /// <param name="uSessionId">Session to query</param>
        /// <param name="uPropertyId">Property to query</param>
        /// <param name="pnValue">The 32 bit signed number value for the given parameter</param>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_Vehicle_GetSNUM32Property(uint uSessionId, uint uPropertyId, [MarshalAs(UnmanagedType.I4)] out int pnValue);

        /// <summary>
        /// This method is used to get vehicle float properties 
        /// </summary>
        /// <param name="uSessionId">Session to query</param>
        /// <param name="uPropertyId">Property to query</param>
        /// <param name="pfValue">Float value for the given parameter</param>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_Vehicle_GetFloatProperty(uint uSessionId, uint uPropertyId, [MarshalAs(UnmanagedType.R4)] out float pfValue);

        /// <summary>
        /// This method is used to get vehicle string properties.
        /// </summary>
        /// <param name="uSessionId">Session to query</param>
        /// <param name="uPropertyId">Property to query</param>
        /// <param name="sValue">String value for the given parameter</param>
        [DllImport("MeasurementLib.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_Vehicle_GetStringProperty(uint uSessionId, uint uPropertyId, [MarshalAs(UnmanagedType.BStr)] out string sValue);

        /// <summary>
        /// This method is used to get vehicle enum properties 
        /// </summary>
        /// <param name="uSessionId">Session to query</param>
        /// <param name="uPropertyId">Property to query</param>
        /// <param name="puValue">The 32 bit enum value for the given parameter</param>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_Vehicle_GetEnumProperty(uint uSessionId, uint uPropertyId, [MarshalAs(UnmanagedType.U4)] out uint puValue);

        /// <summary>
        /// This method is used to get vehicle status
        /// </summary>
        /// <param name="puStatus">The status of the request for the given session</param>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_Vehicle_GetStatus([MarshalAs(UnmanagedType.U4)] out uint puStatus);

        /// <summary>
        /// This method is used to set the session parameter 
        /// </summary>
        /// <param name="uPropertyId">Property to set </param>
        /// <param name="uValue">UNUM32 value to set for the given parameter </param>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_Vehicle_SetUNUM32Property(uint uPropertyId, uint uValue);

        /// <summary>
        /// This method is used to set vehicle SNUM32 properties.
        /// </summary>
        /// <param name="uPropertyId">Property to set</param>
        /// <param name="nValue">SNUM32 value to set for the given parameter</param>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_Vehicle_SetSNUM32Property(uint uPropertyId, int nValue);

        /// <summary>
        /// This method is used to set vehicle float properties
        /// </summary>
        /// <param name="uPropertyId">Property to set</param>
        /// <param name="fValue">Float value to set for the given parameter</param>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_Vehicle_SetFloatProperty(uint uPropertyId, float fValue);

        /// <summary>
        /// This method is used to set vehicle string properties
        /// </summary>
        /// <param name="uPropertyId">Property to set</param>
        /// <param name="sValue">String value to set for the given parameter</param>
        [DllImport("MeasurementLib.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_Vehicle_SetStringProperty(uint uPropertyId, string sValue);

        /// <summary>
        /// This method is used to set vehicle enum properties
        /// </summary>
        /// <param name="uPropertyId">Property to set</param>
        /// <param name="uValue">The 32 bit enum value to set for the given parameter</param>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_Vehicle_SetEnumProperty(uint uPropertyId, uint uValue);

        /// <summary>
        /// This method is used to save the vehicle state
        /// </summary>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_Vehicle_SaveState();

        /// <summary>
        /// This method is used to connect to the OBD2 vehicle.
        /// </summary>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_OBDII_VehicleConnect();

        /// <summary>
        /// This method is used to cancel the OBD2 vehicle connect.
        /// </summary>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_OBDII_CancelVehicleConnect();

        /// <summary>
        /// This method is used to clear the OBD2 vehicle states.
        /// </summary>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_OBDII_ClearVehicleState();

        /// <summary>
        /// This method is used to get the OBD2 vehicle connection state.
        /// </summary>
        /// <param name="uProtocol">Communication protocol.(OBD2/CAN/etc)</param>
        /// <param name="sVIN">Vehicle Identification Number (17 characters in Length)</param>
        [DllImport("MeasurementLib.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_OBDII_GetVehicleConnectionState([MarshalAs(UnmanagedType.U4)] out uint uProtocol, [MarshalAs(UnmanagedType.BStr)] out string sVIN);
        #endregion Vehicle Connectivity

        #region NVH

        #region VibrationAnalyzer

        /// <summary>
        /// This method is used to start vibration analyzer module API methods.
        /// </summary>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_NVH_VA_Start();

        /// <summary>
        /// This method is used to install callback method for acceleromemeter data update.
        /// </summary>
        /// <param name="uSessionId">Session id</param>
        /// <param name="pCallBack">Call-Back method</param>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_NVH_VA_InstallDataUpdateCallback([In][MarshalAs(UnmanagedType.U4)] uint uSessionId, IntPtr pCallBack);

        /// <summary>
        /// This method is used to start accelerometer data acquisition session.
        /// </summary>
        /// <param name="uSessionId">Session id.</param>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_NVH_VA_StartSession([In][MarshalAs(UnmanagedType.U4)] uint uSessionId);

        /// <summary>
        /// This method is used to stop accelerometer data acquisition session.
        /// </summary>
        /// <param name="uSessionId">Session id</param>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_NVH_VA_StopSession([In][MarshalAs(UnmanagedType.U4)] uint uSessionId);

        /// <summary>
        /// This method is used to get data from accelerometer channel. Call this function when DataUpdateEvent event is fired.
        /// </summary>
        [DllImport("MeasurementLib.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_NVH_VA_GetResult(
            [In][MarshalAs(UnmanagedType.U4)] uint uSessionId,
            [In][MarshalAs(UnmanagedType.U4)] uint uBlockId,
            [MarshalAs(UnmanagedType.I4)] out int nStatus,
            [MarshalAs(UnmanagedType.U4)] out uint uProbeType,
            [MarshalAs(UnmanagedType.U4)] out uint uMaxVibrationSources,
            [MarshalAs(UnmanagedType.U4)] out uint uMaxComponents,
            [MarshalAs(UnmanagedType.U4)] out uint uSpectraSize,
            [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_R8)] out double[] dSpectrumFrequenciesSafeArray,
            [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_R8)] out double[] dSpectrumAmplitudesSafeArray,
            [MarshalAs(UnmanagedType.U4)] out uint uFrameNo,
            [MarshalAs(UnmanagedType.R8)] out double dFrequencyMax,
            [MarshalAs(UnmanagedType.U4)] out uint uRPM,
            [MarshalAs(UnmanagedType.U4)] out uint uVSS,
            [MarshalAs(UnmanagedType.R8)] out double dAmplitudeThreshold,
            [MarshalAs(UnmanagedType.R8)] out double dFrequencyOrdercut,
            [MarshalAs(UnmanagedType.R8)] out double dTotalBarRMS62,
            [MarshalAs(UnmanagedType.R8)] out double dTotalBarRMS125,
            [MarshalAs(UnmanagedType.R8)] out double dTotalBarRMS250,
            [MarshalAs(UnmanagedType.R8)] out double dTotalBarRMS500,
            [MarshalAs(UnmanagedType.R8)] out double dTotalBarRMS1000,
            [MarshalAs(UnmanagedType.U8)] out ulong uTimestampMicroseconds,
            [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_UI4)] out uint[] uSourceTypeSafeArray,
            [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_UI4)] out uint[] uVibratingSafeArray,
            [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_UI4)] out uint[] uNumComponentsSafeArray,
            [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_R8)] out double[] dBarRMS62SafeArray,
            [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_R8)] out double[] dBarRMS125SafeArray,
            [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_R8)] out double[] dBarRMS250SafeArray,
            [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_R8)] out double[] dBarRMS500SafeArray,
            [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_R8)] out double[] dBarRMS1000SafeArray,
            [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_R8)] out double[] dFirstOrderFreqArray,
            [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_R4)] out float[] fOrderValuesSafeArray,
            [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_R8)] out double[] dFrequencyHzSafeArray,
            [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_R8)] out double[] dComponentsAmplitudeSafeArray,
            [MarshalAs(UnmanagedType.R4)] out float fStrobeFrequencyHz,
            [MarshalAs(UnmanagedType.R4)] out float fEngineHz,
            [MarshalAs(UnmanagedType.R4)] out float fWheelFrontHz,
            [MarshalAs(UnmanagedType.R4)] out float fWheelRearHz);

        /// <summary>
        /// This method is used to get orders for a given component(vibration source).
        /// </summary>
        /// <param name="uSessionId">Session id</param>
        /// <param name="uCompId">Component id</param>
        /// <param name="uMaxOrders">Out parameter to get Maximum number of orders</param>
        /// <param name="fOrderValuesSafeArray">Out parameter to get Orders</param>
        [DllImport("MeasurementLib.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_NVH_VA_GetCompOrders(
            [In][MarshalAs(UnmanagedType.U4)] uint uSessionId,
            [In][MarshalAs(UnmanagedType.U4)] uint uCompId,
            [MarshalAs(UnmanagedType.U4)] out uint uMaxOrders,
            [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_R4)] out float[] fOrderValuesSafeArray);

        /// <summary>
        /// This method is used to switch strobe-output signal.
        /// </summary>
        /// <param name="bOn">ON flag to output the strobe signal.</param>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_NVH_SetStrobeOutputState([In][MarshalAs(UnmanagedType.Bool)] bool bOn);

        /// <summary>
        /// This method is used to setup strobe signal.
        /// </summary>
        /// <param name="uSource"> Speed source for strobe.</param>
        /// <param name="fRatio">
        ///     Signal to generate with referance to input.
        ///     N  times the Input
        ///     1/N times the Input
        /// </param>
        /// <param name="fFrequencyMin">Output signal minimum frequency.</param>
        /// <param name="fFrequencyMax">Output signal maximun frequency.</param>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_NVH_SetStrobeProperties(
            [In][MarshalAs(UnmanagedType.U4)] uint uSource,
            float fRatio,
            float fFrequencyMin,
            float fFrequencyMax);

        /// <summary>
        /// This method is used to get the NVH module channels state
        /// </summary>
        /// <param name="uSessionId">Session id</param>
        /// <param name="puChannelState">Array containing Channels state</param>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_NVH_GetChannelState(
            [In][MarshalAs(UnmanagedType.U4)] uint uSessionId,
            [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_UI4)] out uint[] puChannelState);

        /// <summary>
        /// This method is used to get the accelerometer configuration.
        /// </summary>
        /// <param name="uSessionId">Session id</param>
        /// <param name="accelerometerALocation">Accelerometer A Location</param>
        /// <param name="accelerometerBLocation">Accelerometer B Location</param>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_NVH_GetAccelerometerConfiguration(uint uSessionId, ref uint accelerometerALocation, ref uint accelerometerBLocation);

        /// <summary>
        /// This method is used to set the accelerometer configuration.
        /// </summary>
        /// <param name="accelerometerALocation">Accelerometer A Location</param>
        /// <param name="accelerometerBLocation">Accelerometer B Location</param>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_NVH_SetAccelerometerConfiguration(uint accelerometerALocation, uint accelerometerBLocation);

        /// <summary>
        /// This method is used to set VIN for NVH module.
        /// </summary>
        /// <param name="vin">VIN number</param>
        [DllImport("MeasurementLib.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_NVH_SetVin(string vin);

        /// <summary>
        /// This method is used to get VIN history for NVH Vibration Analyzer module.
        /// </summary>
        /// <param name="vins">VIN number</param>
        [DllImport("MeasurementLib.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_NVH_VA_GetVINHistory([MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] out string[] vins);
        
        #endregion VibrationAnalyzer

        #region Driveshaft Balancer

        /// <summary>
        /// This method is used to install the call-back method for driveshaftbalance-event.
        /// </summary>
        /// <param name="pCallBack">Call-Back Method</param>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_NVH_DSB_InstallDataUpdateCallback(IntPtr pCallBack);

        /// <summary>
        /// This method is used to get the result from DS Balancer.
        /// </summary>
        /// <param name="dsSpeedRpm">Driveshaft Speed</param>
        /// <param name="vssMph">Vehicle Speed</param>
        /// <param name="amplitude_accelA">Amplitude from Accelerometer A</param>
        /// <param name="amplitude_accelB">Amplitude from accelerometer B</param>
        /// <param name="phase_accelA">The current raw phase-angle difference measured from accelerometer A</param>
        /// <param name="phase_accelB">The current raw phase-angle difference measured from accelerometer B</param>
        /// <param name="base_amplitude_accelA">Base Amplitude of accelerometer A</param>
        /// <param name="base_amplitude_accelB">Base Amplitude of accelerometer B</param>
        /// <param name="base_phase_accelA">Base Phase from Accelerometer A</param>
        /// <param name="base_phase_accelB">Base Phase from Accelerometer B</param>
        /// <param name="test_front_amplitude_accelA">Amplitude of accelerometer A during test weight in positive position during front balancing</param>
        /// <param name="test_front_amplitude_accelB">Amplitude of accelerometer B during test weight in positive position during front balancing</param>
        /// <param name="test_front_phase_accelA">Phase of accelerometer A during test weight in positive position during front balancing</param>
        /// <param name="test_front_phase_accelB">Phase of accelerometer B during test weight in positive position during front balancing</param>
        /// <param name="test_rear_amplitude_accelA">Amplitude from accelerometer A during test weight in positive position during Rear balancing</param>
        /// <param name="test_rear_amplitude_accelB">Amplitude from accelerometer B during test weight in positive position during Rear balancing</param>
        /// <param name="test_rear_phase_accelA">Phase from accelerometer A during test weight in positive position during rear balancing</param>
        /// <param name="test_rear_phase_accelB">Phase from accelerometer B during test weight in positive position during vehicle speed</param>
        /// <param name="verify_amplitude_accelA">Amplitude from accelerometer A during speed that the balance was performed</param>
        /// <param name="verify_amplitude_accelB">Amplitude from accelerometer B during speed that the balance was performed</param>
        /// <param name="verify_phase_accelA">Phase from accelerometer A during speed that the balance was performed</param>
        /// <param name="verify_phase_accelB">Phase from accelerometer B during speed that the balance was performed</param>
        /// <param name="front_balanceSolutionWtGm">Front balance solution weight in grams</param>
        /// <param name="front_balanceDiameterMm">Front balance solution weight diameter in mm</param>
        /// <param name="front_initialImbalance">Front initial imbalance</param>
        /// <param name="front_finalImbalance">Front final imlalance</param>
        /// <param name="rear_balanceSolutionWtGm">Rear balance solution weight in grams</param>
        /// <param name="rear_balanceDiameterMm">Rear balance solution weight diameter in mm</param>
        /// <param name="rear_initialImbalance">Rear initial imbalance</param>
        /// <param name="rear_finalImbalance">Rear final imbalance</param>
        /// <param name="front_balancePhase">Front balance phase</param>
        /// <param name="rear_balancePhase">Rear balance phase</param>
        /// <param name="signalMicroSec">Timestamp in microseconds</param>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_NVH_DSB_GetResult(
            [Out][MarshalAs(UnmanagedType.U4)]out uint dsSpeedRpm,
            [Out][MarshalAs(UnmanagedType.U4)]out uint vssMph,
            [Out][MarshalAs(UnmanagedType.R4)]out float amplitude_accelA,
            [Out][MarshalAs(UnmanagedType.R4)]out float amplitude_accelB,
            [Out][MarshalAs(UnmanagedType.R4)]out float phase_accelA,
            [Out][MarshalAs(UnmanagedType.R4)]out float phase_accelB,
            [Out][MarshalAs(UnmanagedType.R4)]out float base_amplitude_accelA,
            [Out][MarshalAs(UnmanagedType.R4)]out float base_amplitude_accelB,
            [Out][MarshalAs(UnmanagedType.R4)]out float base_phase_accelA,
            [Out][MarshalAs(UnmanagedType.R4)]out float base_phase_accelB,
            [Out][MarshalAs(UnmanagedType.R4)]out float test_front_amplitude_accelA,
            [Out][MarshalAs(UnmanagedType.R4)]out float test_front_amplitude_accelB,
            [Out][MarshalAs(UnmanagedType.R4)]out float test_front_phase_accelA,
            [Out][MarshalAs(UnmanagedType.R4)]out float test_front_phase_accelB,
            [Out][MarshalAs(UnmanagedType.R4)]out float test_rear_amplitude_accelA,
            [Out][MarshalAs(UnmanagedType.R4)]out float test_rear_amplitude_accelB,
            [Out][MarshalAs(UnmanagedType.R4)]out float test_rear_phase_accelA,
            [Out][MarshalAs(UnmanagedType.R4)]out float test_rear_phase_accelB,
            [Out][MarshalAs(UnmanagedType.R4)]out float verify_amplitude_accelA,
            [Out][MarshalAs(UnmanagedType.R4)]out float verify_amplitude_accelB,
            [Out][MarshalAs(UnmanagedType.R4)]out float verify_phase_accelA,
            [Out][MarshalAs(UnmanagedType.R4)]out float verify_phase_accelB,
            [Out][MarshalAs(UnmanagedType.R4)]out float front_balanceSolutionWtGm,
            [Out][MarshalAs(UnmanagedType.R4)]out float front_balanceDiameterMm,
            [Out][MarshalAs(UnmanagedType.R4)]out float front_initialImbalance,
            [Out][MarshalAs(UnmanagedType.R4)]out float front_finalImbalance,
            [Out][MarshalAs(UnmanagedType.R4)]out float rear_balanceSolutionWtGm,
            [Out][MarshalAs(UnmanagedType.R4)]out float rear_balanceDiameterMm,
            [Out][MarshalAs(UnmanagedType.R4)]out float rear_initialImbalance,
            [Out][MarshalAs(UnmanagedType.R4)]out float rear_finalImbalance,
            [Out][MarshalAs(UnmanagedType.R4)]out float front_balancePhase,
            [Out][MarshalAs(UnmanagedType.R4)]out float rear_balancePhase,
            [Out][MarshalAs(UnmanagedType.U8)]out ulong signalMicroSec);

        /// <summary>
        /// This method is used to start the DS Balancer.
        /// </summary>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_NVH_DSB_Start();

        /// <summary>
        /// This method is used to start a new DS Balancer session.
        /// </summary>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_NVH_DSB_StartSession();

        /// <summary>
        /// This method is used to stop DS Balancer session.
        /// </summary>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_NVH_DSB_StopSession();

        /// <summary>
        /// This method is used to reset vehicle parameters.
        /// </summary>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_NVH_DSB_Reset();

        /// <summary>
        /// This method is used to Enable Driveshaft Balancer measurement.
        /// </summary>
        /// <param name="enable">Flag to enable/disable </param>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_NVH_DSB_EnableMeasurement(bool enable);

        /// <summary>
        /// This method is used to set Target driveshaft speed.
        /// </summary>
        /// <param name="rpm">Speed in RPM</param>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_NVH_DSB_SetTargetSpeed(uint rpm);

        /// <summary>
        /// This method is used to set test weight for front wheel.
        /// </summary>
        /// <param name="weight">Weight in gram</param>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_NVH_DSB_SetTestWeightFront(float weight);

        /// <summary>
        /// This method is used to set test weight diameter for front wheel.
        /// </summary>
        /// <param name="diameter">Diameter in mm</param>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_NVH_DSB_SetDiameterFront(float diameter);

        /// <summary>
        /// This method is used to set test weight for Rear wheel.
        /// </summary>
        /// <param name="weight">Weight in gram</param>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_NVH_DSB_SetTestWeightRear(float weight);

        /// <summary>
        /// This method is used to set test weight diameter for Rear wheel.
        /// </summary>
        /// <param name="diameter">Diameter in mm</param>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_NVH_DSB_SetDiameterRear(float diameter);

        /// <summary>
        /// This method is used to set accelerometer location for front wheel.
        /// </summary>
        /// <param name="accel">Location</param>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_NVH_DSB_SetAccelFront(uint accel);

        /// <summary>
        /// This method is used to set accelerometer location for Rear wheel.
        /// </summary>
        /// <param name="accel">Location</param>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_NVH_DSB_SetAccelRear(uint accel);

        /// <summary>
        /// This method is used to calculate base measurements for vehicle parameters.
        /// </summary>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_NVH_DSB_CalculateBaseMeasurement();

        /// <summary>
        /// This method is used to calculate test measurements for vehicle parameters for front test.
        /// </summary>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_NVH_DSB_CalculateTestMeasurementFront();

        /// <summary>
        /// This method is used to calculate test measurements for vehicle parameters for rear test.
        /// </summary>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_NVH_DSB_CalculateTestMeasurementRear();

        /// <summary>
        /// This method is used to calculate verify repairs for vehicle parameters.
        /// </summary>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_NVH_DSB_CalculateVerifyRepair();

        /// <summary>
        /// This method is used to calculate single plane initial imbalance for vehicle parameters on front.
        /// </summary>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_NVH_DSB_CalcSinglePlaneInitialImbFront();

        /// <summary>
        /// This method is used to calculate single plane initial imbalance for vehicle parameters on Rear.
        /// </summary>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_NVH_DSB_CalcSinglePlaneInitialImbRear();

        /// <summary>
        /// This method is used to calculate dual plane initial imbalance for vehicle parameters.
        /// </summary>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_NVH_DSB_CalcDualPlaneInitialImb();

        /// <summary>
        /// This method is used to get the tire circumference.
        /// </summary>
        /// <returns>
        /// The tire circumference in inches.
        /// </returns>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern float VMMController_NVH_DSB_GetTireCircumference();

        #endregion Driveshaft Balancer

        #endregion NVH

        #region External Configuration

        /// <summary>
        /// This method is used to load a configuration file.
        /// </summary>
        /// <param name="fileName">File location of the config file</param>
        [DllImport("MeasurementLib.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_ExternalConfiguration_LoadConfiguration(string fileName);
        /// <summary>
        /// This method is used to load a sig gen file.
        /// </summary>
        /// <param name="fileName">File location of the sig gen file</param>
        [DllImport("MeasurementLib.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_ExternalConfiguration_LoadSigGenFile(string fileName);

        #endregion External Configuration

        #region Battery

        /// <summary>
        /// Gets whether battery measurement is enabled.
        /// </summary>
        /// <param name="uEnabled">Flag to check if battery measurement is enabled</param>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_BatteryHealth_GetEnabled([MarshalAs(UnmanagedType.U4)] ref uint uEnabled);

        /// <summary>
        /// Gets the battery configuration.
        /// </summary>
        /// <param name="batteryType">Battery Type</param>
        /// <param name="ccaRating">CCA Rating</param>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_BatteryHealth_GetConfiguration(out uint batteryType, out uint ccaRating);

        /// <summary>
        /// Sets the battery configuration.
        /// </summary>
        /// <param name="batteryType">Battery Type</param>
        /// <param name="ccaRating">CCA Rating</param>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_BatteryHealth_SetConfiguration(uint batteryType, uint ccaRating);

        /// <summary>
        /// Starts battery health module.
        /// </summary>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_BatteryHealth_Start();

        /// <summary>
        /// Stops battery health module.
        /// </summary>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_BatteryHealth_Stop();

        /// <summary>
        /// Resets battery health module.
        /// </summary>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_BatteryHealth_Reset();

        /// <summary>
        /// Installs the data update callback.
        /// </summary>
        /// <param name="pCallback">Data update callback event</param>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_BatteryHealth_InstallDataUpdateCallback(IntPtr pCallback);

        /// <summary>
        /// Gets the battery health status
        /// </summary>
        /// <param name="error">Indicator of a failed measurement</param>
        /// <param name="state">The test state id in the 'pass-fail' state machine</param>
        /// <param name="canProceed">WIll the 'pass-fail' state machine move to the next test state</param>
        /// <param name="uCurrentProbeChannelId">The input channel id for the current probe</param>
        /// <param name="uVoltageProbeChannelId">Input channel for the voltage probe</param>
        /// <param name="currentProbeId">The sensor id for the current probe</param>
        /// <param name="voltageProbeId">The sensor id for the voltage probe</param>
        /// <param name="nAmbientTemperature">Temperature of the test environment</param>
        /// <param name="fInstantVoltage">Historical value for battery voltage</param>
        /// <param name="fInstantCurrent">Historical value for battery current</param>
        /// <param name="elapsedStepTimeSeconds">Test state timer in seconds</param>
        /// <param name="endStepTimeSeconds">Test state timeout in seconds</param>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_BatteryHealth_GetStatus(
            ref uint error,
            ref uint state,
            ref bool canProceed,
            ref uint uCurrentProbeChannelId,
            ref uint uVoltageProbeChannelId,
            ref uint currentProbeId,
            ref uint voltageProbeId,
            ref int nAmbientTemperature,
            ref float fInstantVoltage,
            ref float fInstantCurrent,
            ref uint elapsedStepTimeSeconds,
            ref uint endStepTimeSeconds);

        /// <summary>
        /// Get the results of battery health test
        /// </summary>
        /// <param name="openCircuitVoltage">Open Circuit Voltage</param>
        /// <param name="stateOfCharge">State Of Charge</param>
        /// <param name="internalResistance">Internal Resistance</param>
        /// <param name="batteryHealthResult">Battery Health Result</param>
        /// <param name="minVoltage">Minimum Voltage</param>
        /// <param name="maxVoltage">Maximum Voltage</param>
        /// <param name="minCurrent">Minimum Current</param>
        /// <param name="maxCurrent">Maximum Current</param>
        /// <param name="error">Indicates that test failed</param>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_BatteryHealth_GetTestResults(
            ref float openCircuitVoltage,
            ref float stateOfCharge,
            ref float internalResistance,
            ref uint batteryHealthResult,
            ref float minVoltage,
            ref float maxVoltage,
            ref float minCurrent,
            ref float maxCurrent,
            ref uint error);

        /// <summary>
        /// Gets the resistance thresholds.
        /// </summary>
        /// <param name="nominalResistance">Nominal Resistance</param>
        /// <param name="marginalResistance">Marginal Resistance</param>
        /// <param name="badResistance">Bad Resistance</param>
        /// <param name="endPointResistance">EndPoint Resistance for interpolating the plot</param>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_BatteryHealth_GetResistanceThresholds(
            ref float nominalResistance,
            ref float marginalResistance,
            ref float badResistance,
            ref float endPointResistance);

        /// <summary>
        /// Gets the plot data for BatteryHealth.
        /// </summary>
        /// <param name="uDesiredSampleCount">Desired sample count</param>
        /// <param name="voltageArray">The output voltage plot data</param>
        /// <param name="currentArray">The output current plot data</param>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_BatteryHealth_GetPlotData(uint uDesiredSampleCount,
                                [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_R4)] out float[] voltageArray,
                                [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_R4)] out float[] currentArray);

        /// <summary>
        /// This method is used to set VIN for Battery module.
        /// </summary>
        /// <param name="vin">VIN number</param>
        [DllImport("MeasurementLib.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_BatteryHealth_SetVin(string vin);

        /// <summary>
        /// This method is used to fetches the CCA ratings. Pleast note the Out parameter returned has the active CCA rating marked as Active
        /// </summary>
        /// <param name="batteryType">Parameter describing battery type</param>
        /// <param name="ccaRatingsArray">Out parameter containing the CCA ratings</param>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_BatteryHealth_GetCCARatings(uint batteryType, 
            [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_UI4)] ref uint[] ccaRatingsArray);

        /// <summary>
        /// This method sets the transient threshold amps which will be the cutoff between a bad reading split between voltage and current.
        /// This depends on the thermistor type set in TB
        /// </summary>
        /// <param name="amps">The cutoff value for switching voltage or current</param>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_BatteryHealth_SetTransientThreshold(float amps);

        /// <summary>
        /// This method gets the transient threshold amps which will be the cutoff between a bad reading split between voltage and current.
        /// This depends on the thermistor type set in TB
        /// </summary>
        /// <returns>The transient threshold in amps</returns>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern float VMMController_BatteryHealth_GetTransientThreshold();

        /// <summary>
        /// This method allows the user to move to the next state once they have read the prompt.
        /// </summary>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_BatteryHealth_GoToNextStep();

        /// <summary>
        /// This method is used to zero out the probe values of the test to the zero set interface
        /// </summary>
        /// <param name="channelId">Battery channel id. BATTERY_CH_CHARGE_VOLTAGE (2) OR BATTERY_CH_CHARGE_CURRENT (3)</param>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_BatteryHealth_ZeroProbe(uint channelId);
        #endregion #Battery

        #region Recording

        /// <summary>
        /// This method sets the record settings for a function.
        /// </summary>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_SetRecordSettings(uint functionType, uint recordType, double recordStart, double recordLength, uint precision, bool autoSave, bool beepNotification);

        /// <summary>
        /// This method gets the record settings of a function.
        /// </summary>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_GetRecordSettings(uint functionType, ref uint recordType, ref double recordStart, ref double recordLength, ref uint precision, ref bool autoSave, ref bool beepNotification);

        /// <summary>
        /// This method switches recording on.
        /// </summary>
        [DllImport("MeasurementLib.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_RecordOn(int functionType);

        /// <summary>
        /// This method installs the call-back method for record status event.
        /// </summary>
        [DllImport("MeasurementLib.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_InstallRecordStatusEventCallback(IntPtr callback);

        /// <summary>
        /// This method switches recording off.
        /// </summary>
        [DllImport("MeasurementLib.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_RecordOff(int functionType);

        /// <summary>
        /// This method restarts recording.
        /// </summary>
        [DllImport("MeasurementLib.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_RestartRecording(int ownerID);

        /// <summary>
        /// This method checks whether recording can start.
        /// </summary>
        [DllImport("MeasurementLib.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_CanRecordingStart([In][MarshalAs(UnmanagedType.U4)] uint recordOwner, [MarshalAs(UnmanagedType.Bool)] out bool bCanRecordingStart);

        #endregion Recording

        #region Playback Session

        /// <summary>
        /// This method gets the standard channel configuration of a playback session.
        /// </summary>
        [DllImport("MeasurementLib.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMPlaybackController_GetStandardChannelConfiguration(
            [In][MarshalAs(UnmanagedType.U4)] uint uSessionId,
            [In][MarshalAs(UnmanagedType.U4)] uint uChannelIndex,
            [MarshalAs(UnmanagedType.U4)] out uint puChannelEnabled,
            [MarshalAs(UnmanagedType.U4)] out uint puChannelOwner,
            [MarshalAs(UnmanagedType.U4)] out uint puMeasurementType,
            [MarshalAs(UnmanagedType.U8)] out ulong puValuePerDivision,
            [MarshalAs(UnmanagedType.I8)] out long puValueRangeMinimum,
            [MarshalAs(UnmanagedType.I8)] out long puValueRangeMaximum,
            [MarshalAs(UnmanagedType.U4)] out uint puAutoRangeEnabled,
            [MarshalAs(UnmanagedType.U4)] out uint puCouplingType,
            [MarshalAs(UnmanagedType.U4)] out uint puFilterEnabled,
            [MarshalAs(UnmanagedType.U4)] out uint puInvertSignal,
            [MarshalAs(UnmanagedType.U4)] out uint puColor,
            [MarshalAs(UnmanagedType.U8)] out ulong puHwScale,
            [MarshalAs(UnmanagedType.U8)] out ulong puScopeFilter,
            [MarshalAs(UnmanagedType.U4)] out uint penumAcquireMode,
            [MarshalAs(UnmanagedType.U4)] out uint puProbeRequired,
            [MarshalAs(UnmanagedType.U4)] out uint puVoltageType,
            [MarshalAs(UnmanagedType.R4)] out float dDisplayOffset,
            [MarshalAs(UnmanagedType.Bool)] out bool bIsChannelSharedBySigGen);

        /// <summary>
        /// This method gets the user comment of a playback session.
        /// </summary>
        [DllImport("MeasurementLib.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMPlaybackController_GetUserComment([In][MarshalAs(UnmanagedType.U4)] uint uSessionId, [MarshalAs(UnmanagedType.BStr)] out string comment);

        /// <summary>
        /// This method creates a playback session for a file.
        /// </summary>
        [DllImport("MeasurementLib.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMPlaybackController_CreatePlaybackSession(string wszFilePath, [MarshalAs(UnmanagedType.FunctionPtr)] CreatePlaybackSessionCallback callback);

        /// <summary>
        /// This method closes a playback session.
        /// </summary>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMPlaybackController_ClosePlaybackSession(uint uSessionId, [MarshalAs(UnmanagedType.FunctionPtr)] ClosePlaybackSessionCallback cb);

        /// <summary>
        /// This method closes a temporary playback session.
        /// </summary>
        [DllImport("MeasurementLib.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMPlaybackController_CloseTempPBSession(uint uSessionId, [MarshalAs(UnmanagedType.FunctionPtr)] CloseTempPlaybackSessionDelegate cb, string wszFilePath);

        /// <summary>
        /// This method gets the information of a session.
        /// </summary>
        [DllImport("MeasurementLib.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_GetSessionInfo(
            [In][MarshalAs(UnmanagedType.U4)] uint uSessionId,
            [MarshalAs(UnmanagedType.U4)] out uint puResponseStatus,
            [MarshalAs(UnmanagedType.BStr)] out string sAbsoluteFilePath,
            [MarshalAs(UnmanagedType.U4)] out uint puFileContentType,
            [MarshalAs(UnmanagedType.U8)] out ulong puDataBlockCount,
            [MarshalAs(UnmanagedType.U8)] out ulong puPreActivationDataBlockCount,
            [MarshalAs(UnmanagedType.U8)] out ulong puFirstTimestampMicroseconds,
            [MarshalAs(UnmanagedType.U8)] out ulong puLastTimestampMicroseconds,
            [MarshalAs(UnmanagedType.U8)] out ulong puPreactivationLastBlockTimeStampMicroseconds,
            [MarshalAs(UnmanagedType.U8)] out ulong puFirstRecordSeqNo,
            [MarshalAs(UnmanagedType.U8)] out ulong puLastRecordSeqNo,
            [MarshalAs(UnmanagedType.U4)] out uint recordOwner,
            [MarshalAs(UnmanagedType.U4)] out uint recordType,
            [MarshalAs(UnmanagedType.R8)] out double recordStart,
            [MarshalAs(UnmanagedType.R8)] out double recordLength,
            [MarshalAs(UnmanagedType.U4)] out uint precision,
            [MarshalAs(UnmanagedType.Bool)] out bool bIsTempSession,
            [MarshalAs(UnmanagedType.U4)] out uint uTriggerPosition,
            [MarshalAs(UnmanagedType.Bool)] out bool bIsPreactivationParamsValid,
            [MarshalAs(UnmanagedType.U8)] out ulong samplePeriodPicoseconds);

        /// <summary>
        /// This method saves the recorded data.
        /// </summary>
        [DllImport("MeasurementLib.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_RecordSave(
            [In][MarshalAs(UnmanagedType.BStr)] string sFilePath,
            [In][MarshalAs(UnmanagedType.BStr)] string sVIN,
            [In][MarshalAs(UnmanagedType.BStr)] string sVehicleModel,
            [In][MarshalAs(UnmanagedType.BStr)] string sUserComment,
            uint uRequestID,
            IntPtr pCallBack);

        /// <summary>
        /// This method cancels recording.
        /// </summary>
        [DllImport("MeasurementLib.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_RecordCancel(uint functionType);

        /// <summary>
        /// This method gets the extended channel configuration of a playback session.
        /// </summary>
        [DllImport("MeasurementLib.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMPlaybackController_GetExtendedChannelConfiguration(
            [In][MarshalAs(UnmanagedType.U4)] uint uSessionId,
            [MarshalAs(UnmanagedType.U4)] out uint puChannelEnabled,
            [MarshalAs(UnmanagedType.U4)] out uint uChannelAId,
            [MarshalAs(UnmanagedType.U4)] out uint uChannelAType,
            [MarshalAs(UnmanagedType.U4)] out uint uChannelBId,
            [MarshalAs(UnmanagedType.U4)] out uint uChannelBType,
            [MarshalAs(UnmanagedType.U4)] out uint ecombinationtype,
            [MarshalAs(UnmanagedType.U4)] out uint uColor,
            [MarshalAs(UnmanagedType.R4)] out float fDisplayOffset);

        /// <summary>
        /// This method gets the DLC channel configuration of a playback session.
        /// </summary>
        [DllImport("MeasurementLib.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMPlaybackController_GetDLCChannelConfiguration(
            [In][MarshalAs(UnmanagedType.U4)] uint uSessionId,
            [MarshalAs(UnmanagedType.U4)] out uint puChannelEnabled,
            [MarshalAs(UnmanagedType.U4)] out uint uDlcChannelMuxType,
            [MarshalAs(UnmanagedType.U4)] out uint uPinA,
            [MarshalAs(UnmanagedType.U4)] out uint uPinB,
            [MarshalAs(UnmanagedType.U4)] out uint uChannelOwner,
            [MarshalAs(UnmanagedType.U4)] out uint uMeasurementType,
            [MarshalAs(UnmanagedType.U8)] out ulong uValuePerDivision,
            [MarshalAs(UnmanagedType.I8)] out long lValueRangeMinimum,
            [MarshalAs(UnmanagedType.I8)] out long lValueRangeMaximum,
            [MarshalAs(UnmanagedType.U8)] out ulong uHwScaleVolt,
            [MarshalAs(UnmanagedType.U4)] out uint uInvertSignal,
            [MarshalAs(UnmanagedType.U4)] out uint enumAcquireMode,
            [MarshalAs(UnmanagedType.R4)] out float fDisplayOffset);

        /// <summary>
        /// This method gets the trigger configuration of a playback session.
        /// </summary>
        [DllImport("MeasurementLib.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMPlaybackController_GetTriggerConfiguration(
            [In][MarshalAs(UnmanagedType.U4)] uint uSessionId,
            [MarshalAs(UnmanagedType.U4)] out uint uPrimaryTriggerType,
            [MarshalAs(UnmanagedType.U4)] out uint uSecondaryTriggerType,
            [MarshalAs(UnmanagedType.U4)] out uint uTriggerMode,
            [MarshalAs(UnmanagedType.U4)] out uint uChannelType,
            [MarshalAs(UnmanagedType.U4)] out uint uChannelNumber,
            [MarshalAs(UnmanagedType.I4)] out int triggerLevel,
            [MarshalAs(UnmanagedType.I8)] out long uV_thrs,
            [MarshalAs(UnmanagedType.U8)] out ulong nT_thrs,
            [MarshalAs(UnmanagedType.I8)] out long uV_min_thrs,
            [MarshalAs(UnmanagedType.I8)] out long uV_max_thrs,
            [MarshalAs(UnmanagedType.U4)] out uint variation,
            [MarshalAs(UnmanagedType.U8)] out ulong nT_holdoff_primary,
            [MarshalAs(UnmanagedType.U8)] out ulong nT_holdoff_secondary,
            [MarshalAs(UnmanagedType.U8)] out ulong nT_post_primary,
            [MarshalAs(UnmanagedType.U8)] out ulong nT_post_secondary,
            [MarshalAs(UnmanagedType.U8)] out ulong nT_auto_initial,
            [MarshalAs(UnmanagedType.U8)] out ulong nT_auto_repeat,
            [MarshalAs(UnmanagedType.R4)] out float dXAxisPreTriggerInPercentage,
            [MarshalAs(UnmanagedType.R8)] out double dThresholdLevelInPercentage,
            [MarshalAs(UnmanagedType.R8)] out double duV_min_thrsInPercentage,
            [MarshalAs(UnmanagedType.R8)] out double duV_max_thrsInPercentage);

        /// <summary>
        /// This method gets the scope configuration of a playback session.
        /// </summary>
        [DllImport("MeasurementLib.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMPlaybackController_Scope_GetConfiguration(
            [In][MarshalAs(UnmanagedType.U4)] uint uSessionId,
            [MarshalAs(UnmanagedType.U4)] out uint puAcquisitionMode,
            [MarshalAs(UnmanagedType.U4)] out uint puDomainMode,
            [MarshalAs(UnmanagedType.U4)] out uint puDataReductionForDataAcquistion,
            [MarshalAs(UnmanagedType.U4)] out uint puDataReducationForDataDisplay,
            [MarshalAs(UnmanagedType.U8)] out ulong puUserNanosecondsPerDivision,
            [MarshalAs(UnmanagedType.U4)] out uint puDivisionsPerFrame,
            [MarshalAs(UnmanagedType.U4)] out uint puSamplesPerFrame,
            [MarshalAs(UnmanagedType.U4)] out uint puAnglePerFrame,
            [MarshalAs(UnmanagedType.U4)] out uint puTriggerPeriodicity);

        /// <summary>
        /// This method installs the call-back method for data block loaded event.
        /// </summary>
        [DllImport("MeasurementLib.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMPlaybackController_InstallDataBlockLoadedCallback([In][MarshalAs(UnmanagedType.U4)] uint uSessionId, IntPtr pCallBack);

        /// <summary>
        /// This method installs the call-back method for timeline data loaded event.
        /// </summary>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMPlaybackController_InstallDataLoadedForTimelineCallback(uint sessionId, [MarshalAs(UnmanagedType.FunctionPtr)] TimelineDataLoadedCallback callback);

        /// <summary>
        /// This method installs the call-back method for block id data update event.
        /// </summary>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMPlaybackController_InstallDataUpdateForBlockIdCallback(uint sessionId, [MarshalAs(UnmanagedType.FunctionPtr)] BlockIdDataEventCallback callback);

        /// <summary>
        /// This method installs the call-back method for time range data loaded event.
        /// </summary>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMPlaybackController_InstallDataForTimeRangeLoadedCallback(uint sessionId, [MarshalAs(UnmanagedType.FunctionPtr)] TimeRangeDataLoadedCallback callback);

        /// <summary>
        /// This method positions the playback session to a block id.
        /// </summary>
        [DllImport("MeasurementLib.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMPlaybackController_PositionToBlockId(
            [In][MarshalAs(UnmanagedType.U4)] uint uPlaybackSessionId,
            [In][MarshalAs(UnmanagedType.U8)] ulong uBalancedBlockId,
            [In][MarshalAs(UnmanagedType.U4)] uint bClearChache);

        /// <summary>
        /// This method gets the values of all channels.
        /// </summary>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMPlaybackController_GetAllChannelValues(
            uint sessionId,
            ref ulong timeStamp,
            ref uint sampleCount,
            ref uint requestedDataType,
            ref uint lastResponseFlag,
            [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_R4)] out float[] channel0Values,
            [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_R4)] out float[] channel1Values,
            [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_R4)] out float[] channel2Values,
            [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_R4)] out float[] channel3Values,
            [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_R4)] out float[] extChannelValues,
            [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_R4)] out float[] dlcChannelValues,
            [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_UI4)] out uint[] outOfRangeValues);

        /// <summary>
        /// This method gets the values of the standard channels.
        /// </summary>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMPlaybackController_GetStandardChannelValues(
            uint sessionId,
            ref ulong timeStamp,
            ref uint sampleCount,
            ref uint requestedDataType,
            ref uint lastResponseFlag,
            [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_R4)] out float[] channel0Values,
            [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_R4)] out float[] channel1Values,
            [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_R4)] out float[] channel2Values,
            [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_R4)] out float[] channel3Values);

        /// <summary>
        /// Get the playback Data Block By Id.
        /// </summary>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMPlaybackController_GetDataBlockById(
            uint uChbitmask,
            uint uSessionId,
            ulong uBlockId,
            [MarshalAs(UnmanagedType.U8)] out ulong puTimestampMicroseconds,
            [In][MarshalAs(UnmanagedType.U4)] uint uDesiredSampleCount,
            [In][MarshalAs(UnmanagedType.U4)] uint uZoomStartIndex,
            [In][MarshalAs(UnmanagedType.U4)] uint uZoomEndIndex,
            [MarshalAs(UnmanagedType.U4)] out uint puStatus,
            [MarshalAs(UnmanagedType.U8)] out ulong puTriggerPosition,
            [MarshalAs(UnmanagedType.U4)] out uint puTriggerType,
            [MarshalAs(UnmanagedType.U4)] out uint puTriggerSource,
            [MarshalAs(UnmanagedType.R4)] out float pfTriggerLevel,
            ref uint uSampleCountPerChannel,
            ref uint uFrameSampleCountPerChannel,
            ref ulong ulActualSamplePeriodNs,
            [MarshalAs(UnmanagedType.U4)] out uint puChannelCount,
            ref uint channel0Word,
            [MarshalAs(UnmanagedType.U4)] out uint puChannel0Mode,
            [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_R4)] out float[] ppfChannel0Values,
            ref uint channel0MeasurementType,
            ref float channel0MeterValue,
            ref float channel0MinValue,
            ref float channel0MaxValue,
            ref float channel0RmsValue,
            ref float channel0AverageValue,
            ref float channel0FrequencyHz,
            ref float channel0PeriodNs,
            ref float channel0nTWidth,
            ref float channel0DutyCycle,
            ref ushort channel0Eoor,
            ref uint channel1Word,
            [MarshalAs(UnmanagedType.U4)] out uint puChannel1Mode,
            [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_R4)] out float[] ppfChannel1Values,
            ref uint channel1MeasurementType,
            ref float channel1MeterValue,
            ref float channel1MinValue,
            ref float channel1MaxValue,
            ref float channel1RmsValue,
            ref float channel1AverageValue,
            ref float channel1FrequencyHz,
            ref float channel1PeriodNs,
            ref float channel1nTWidth,
            ref float channel1DutyCycle,
            ref ushort channel1Eoor,
            ref uint channel2Word,
            [MarshalAs(UnmanagedType.U4)] out uint puChannel2Mode,
            [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_R4)] out float[] ppfChannel2Values,
            ref uint channel2MeasurementType,
            ref float channel2MeterValue,
            ref float channel2MinValue,
            ref float channel2MaxValue,
            ref float channel2RmsValue,
            ref float channel2AverageValue,
            ref float channel2FrequencyHz,
            ref float channel2PeriodNs,
            ref float channel2nTWidth,
            ref float channel2DutyCycle,
            ref ushort channel2Eoor,
            ref uint channel3Word,
            [MarshalAs(UnmanagedType.U4)] out uint puChannel3Mode,
            [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_R4)] out float[] ppfChannel3Values,
            ref uint channel3MeasurementType,
            ref float channel3MeterValue,
            ref float channel3MinValue,
            ref float channel3MaxValue,
            ref float channel3RmsValue,
            ref float channel3AverageValue,
            ref float channel3FrequencyHz,
            ref float channel3PeriodNs,
            ref float channel3nTWidth,
            ref float channel3DutyCycle,
            ref ushort channel3Eoor,
            [MarshalAs(UnmanagedType.U4)] out uint puExtendedChannel,
            [MarshalAs(UnmanagedType.U4)] out uint uExtendedChannelMode,
            [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_R4)] out float[] ppfExtChannelValues,
            [MarshalAs(UnmanagedType.U4)] out uint puDlcChannelWord,
            [MarshalAs(UnmanagedType.U4)] out uint uDlcChannelMode,
            [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_R4)] out float[] ppfDlcChannelValues,
            [MarshalAs(UnmanagedType.U4)] out uint puNumSerialParameters,
            [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_UI4)] out uint[] ppuSerialParameterIds,
            [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_R8)] out double[] ppdSerialParameterValues);

        /// <summary>
        /// This method loads a data block of a playback session.
        /// </summary>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMPlaybackController_LoadDataBlockByBlockId(uint uSessionId, ulong uTimeStampInMiroseconds);

        /// <summary>
        /// This method loads the data for a block range.
        /// </summary>
        [DllImport("MeasurementLib.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMPlaybackController_LoadDataForBlockRange(uint sessionId, ulong firstBlockId, ulong lastBlockId, uint desiredSampleCount, uint requestedDataType);

        /// <summary>
        /// This method loads the data for a time range.
        /// </summary>
        [DllImport("MeasurementLib.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMPlaybackController_LoadDataForTimeRange(uint sessionId, ulong startTimestamp, ulong endTimestamp, uint sampleCount, uint requestedDataType);

        /// <summary>
        /// This method loads the data of a playback session.
        /// </summary>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMPlaybackController_LoadData(uint sessionId, uint sampleCount);

        /// <summary>
        /// This method gets the meter min/max range of all standard channels.
        /// </summary>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMPlaybackController_GetMeterMinMaxRange(
            uint uSessionId,
            ref float ch0MinValue,
            ref float ch0MaxValue,
            ref float ch1MinValue,
            ref float ch1MaxValue,
            ref float ch2MinValue,
            ref float ch2MaxValue,
            ref float ch3MinValue,
            ref float ch3MaxValue);

        /// <summary>
        /// This method sets the invert option of a playback channel.
        /// </summary>
        [DllImport("MeasurementLib.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMPlaybackController_SetPBInvertOption([In][MarshalAs(UnmanagedType.U4)] uint uSessionId, [In][MarshalAs(UnmanagedType.U4)] uint uChannelIndex, uint bInvertSignal);

        /// <summary>
        /// This method gets the meter channel values of a playback session.
        /// </summary>
        [DllImport("MeasurementLib.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMPlaybackController_GetMeterChannelValues(
            uint sessionId,
            uint channelBitmask,
            ref uint status,
            ref ulong timestampMicroseconds,
            ref uint channel0Word,
            ref float channel0Value,
            ref float channel0RmsValue,
            ref float channel0FrequencyHz,
            ref float channel0PeriodNs,
            ref float channel0nTWidth,
            ref float channel0DutyCycle,
            ref float channel0Min,
            ref float channel0Max,
            ref float channel0Average,
            ref ushort chanel0DataValid,
            ref uint channel1Word,
            ref float channel1Value,
            ref float channel1RmsValue,
            ref float channel1FrequencyHz,
            ref float channel1PeriodNs,
            ref float channel1nTWidth,
            ref float channel1DutyCycle,
            ref float channel1Min,
            ref float channel1Max,
            ref float channel1Average,
            ref ushort channel1DataValid,
            ref uint channel2Word,
            ref float channel2Value,
            ref float channel2RmsValue,
            ref float channel2FrequencyHz,
            ref float channel2PeriodNs,
            ref float channel2nTWidth,
            ref float channel2DutyCycle,
            ref float channel2Min,
            ref float channel2Max,
            ref float channel2Average,
            ref ushort channel2DataValid,
            ref uint channel3Word,
            ref float channel3Value,
            ref float channel3RmsValue,
            ref float channel3FrequencyHz,
            ref float channel3PeriodNs,
            ref float channel3nTWidth,
            ref float channel3DutyCycle,
            ref float channel3Min,
            ref float channel3Max,
            ref float channel3Average,
            ref ushort channel3DataValid);

        /// <summary>
        /// This method sets the extended channel configuration of a playback session.
        /// </summary>
        [DllImport("MeasurementLib.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMPlaybackController_SetExtendedChannelConfiguration(
            [In][MarshalAs(UnmanagedType.U4)] uint uSessionId,
            [In][MarshalAs(UnmanagedType.U4)] uint uChannelAId,
            [In][MarshalAs(UnmanagedType.U4)] uint uChannelAType,
            [In][MarshalAs(UnmanagedType.U4)] uint uChannelBId,
            [In][MarshalAs(UnmanagedType.U4)] uint uChannelBType,
            [In][MarshalAs(UnmanagedType.U4)] uint ecombinationtype,
            [In][MarshalAs(UnmanagedType.U4)] uint uColor,
            [In][MarshalAs(UnmanagedType.R4)] float fDisplayOffset);

        /// <summary>
        /// This method checks whether a file is already open in a playback session.
        /// </summary>
        [DllImport("MeasurementLib.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        internal static extern bool VMMPlaybackController_IsFileAlreadyOpen(string wszFilePath, out bool isOpen);

        #endregion Playback Session

        #region External Configuration
        /// <summary>
        /// This method gets the configuration file path.
        /// </summary>
        /// <param name="fullPath">Out parameter - Full path of the configuration file</param>
        [DllImport("MeasurementLib.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_ExternalConfiguration_GetConfigurationFilePath([MarshalAs(UnmanagedType.BStr)] out string fullPath);

        /// <summary>
        /// This method gets the configuration file list.
        /// </summary>
        /// <param name="filePaths">Out parameter - The list of configuration file paths</param>
        /// <param name="fileDescriptions">Out parameter - Array of descriptions of the configuration files</param>
        [DllImport("MeasurementLib.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_ExternalConfiguration_GetConfigurationFilesList(
             [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] out string[] filePaths,
            [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] out string[] fileDescriptions);

        /// <summary>
        /// This method gets the waveform file list.
        /// </summary>
        /// <param name="filePaths">Out parameter The list of configuration file paths</param>
        /// <param name="fileDescriptions">Out parameter - Array of descriptions of the configuration files</param>
        [DllImport("MeasurementLib.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_ExternalConfiguration_GetWaveformLibraryFilesList(
            [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] out string[] filePaths,
            [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] out string[] fileDescriptions);

        /// <summary>
        /// This method exits the predefined configuration.
        /// </summary>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_ExternalConfiguration_ExitPredefinedConfiguration();

        /// <summary>
        /// This method gets the integration points.
        /// </summary>
        /// <param name="integrationPointIds">Out parameter - Array of intergration point ids</param>
        /// <param name="integrationTemplateIds">Out parameter - Array of integration template ids</param>
        /// <param name="integrationPointURLs">Out parameter - Array of integration points URLs</param>
        [DllImport("MeasurementLib.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_ExternalConfiguration_GetIntegrationPoints(
            [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] out string[] integrationPointIds,
            [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] out string[] integrationTemplateIds,
            [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] out string[] integrationPointURLs);

        /// <summary>
        /// This method gets the last use language
        /// </summary>
        /// <param name="languageId">Out parameter - The last used language</param>
        [DllImport("MeasurementLib.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_ExternalConfiguration_GetLastUsedLanguage([MarshalAs(UnmanagedType.BStr)] out string languageId);

        /// <summary>
        /// This method gets the predefined prompt mode.
        /// </summary>
        /// <param name="mode">Out parameter - prompt mode</param>
        [DllImport("MeasurementLib.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_ExternalConfiguration_GetPredefinedPromptMode(out uint mode);

        /// <summary>
        /// This method return the MD units of measurement set in the module.
        /// </summary>
        /// <param name="ParameterType">Out parameter - Array of measurement type (Linear Filter,… etc)</param>
        /// <param name="units">Out parameter - Array of units (millimeter, inches)</param>
        [DllImport("MeasurementLib.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_GetPreferredUnitsOfMeasure(
            [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_UI4)] out uint[] ParameterType,
             [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_UI4)] out uint[] units);

        /// <summary>
        /// This method sets the MD units of measurement.
        /// </summary>
        /// <param name="ParameterType">Array of measurement type (Linear Filter,… etc)</param>
        /// <param name="units">Array of units (millimeter, inches)</param>
        [DllImport("MeasurementLib.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_SetPreferredUnitsOfMeasure(uint[] ParameterType, uint[] units);

        /// <summary>
        /// This method gets the default units of measurement.
        /// </summary>
        /// <param name="ParameterType">Out parameter - Array of measurement type (Linear Filter,… etc)</param>
        /// <param name="units">Out parameter - Array of units (millimeter, inches)</param>
        [DllImport("MeasurementLib.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_GetDefaultsUnitsOfMeasure(
            [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_UI4)] out uint[] ParameterType,
             [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_UI4)] out uint[] units);

        /// <summary>
        /// This method installs the call-back method for external config event
        /// </summary>
        /// <param name="pCallBack">Call-Back Method</param>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_ExternalConfiguration_InstallEventCallback(IntPtr pCallBack);

        #endregion External Configuration

        #region Signal Generator
        /// <summary>
        /// Install call-back method for signal generator event.
        /// </summary>
        /// <param name="pCallBack">Call-Back Method</param>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_SigGen_InstallEventCallback(IntPtr pCallBack);

        #endregion Signal Generator

        #region VMM_Controller
        /// <summary>
        ///The method gets the active analog channel flags.
        /// </summary>
        /// <param name="uFlags">Out parameter - Containing channel flag</param>
        [DllImport("MeasurementLib.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_GetActiveChannelFlags([MarshalAs(UnmanagedType.U4)] out uint uFlags);

        /// <summary>
        /// This method gets the current configuration mode.
        /// </summary>
        /// <param name="puConfigmode">The current configuration mode</param>
        [DllImport("MeasurementLib.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_GetCurrentConfigurationMode([MarshalAs(UnmanagedType.U4)] out uint puConfigmode);

        /// <summary>
        /// This method sets the user configured language.
        /// </summary>
        /// <param name="languageId">The user configured Language</param>
        [DllImport("MeasurementLib.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_SetConfiguredLanguage([In][MarshalAs(UnmanagedType.BStr)] string languageId);

        /// <summary>
        /// This method gets the current configured language.
        /// </summary>
        /// <param name="languageId">The current configured Language</param>
        [DllImport("MeasurementLib.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_GetConfiguredLanguage([MarshalAs(UnmanagedType.BStr)] out string languageId);

        /// <summary>
        /// This method gets the encyclopedia help location
        /// </summary>
        /// <param name="location">Reference to the string where the location should be saved</param>
        [DllImport("MeasurementLib.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_GetEncyclopediaHelpLocation([MarshalAs(UnmanagedType.BStr)] out string location);

        /// <summary>
        /// This method checks whether module and library versions are compatible
        /// </summary>
        /// <param name="compatible">Compatibility flag</param>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_CheckApplicationVersionCompatibility(out uint compatible);

        /// <summary>
        /// Checks if user layer is configured to use library APIs
        /// </summary>
        /// <returns>
        /// 1 if library has been properly configured with user inputs
        /// 0 if cannot find library or cannot load library
        /// </returns>
        [DllImport("MeasurementLib.dll")]
        internal static extern int VMMController_UILayerConfigured();

        /// <summary>
        /// This method initialize the driveshaft balance pane.
        /// </summary>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_NVH_DSB_Initialize();

        /// <summary>
        /// This method is used to get the current test description.
        /// </summary>
        /// <param name="sFilePath">File path of the test</param>
        /// <param name="testDescription">The description of the test</param>
        [DllImport("MeasurementLib.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_ExternalConfiguration_GetTestDescription(
            [In][MarshalAs(UnmanagedType.BStr)] string sFilePath,
            [MarshalAs(UnmanagedType.BStr)] out string testDescription);
        #endregion VMM_Controler

        #region Signal Generator
        /// <summary>
        /// This method is used to get signal generator configuration.
        /// </summary>
        /// <param name="nIsOutputOn">Is signal generator currently active</param>
        /// <param name="voltageVolts">Voltage</param>
        /// <param name="frequencyHz">Frequency</param>
        /// <param name="offsetVolts">Offset</param>
        /// <param name="dutyCyclePercent">Duty cycle percent</param>
        /// <param name="waveformMode">Get waveform mode type</param>
        /// <param name="uWaveformPointsSafeArray">Get waveform points</param>
        /// <param name="measuredOutputChannelNumber">Measured output channel number</param>
        /// <param name="programmedOutputChannelNumber">Programmed output channel number</param>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_SigGen_GetConfiguration(
            [MarshalAs(UnmanagedType.Bool)] out bool nIsOutputOn,
            out float voltageVolts,
            out float frequencyHz,
            out float offsetVolts,
            out float dutyCyclePercent,
            out uint waveformMode,
            [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_UI4)] out uint[] uWaveformPointsSafeArray,
            out uint measuredOutputChannelNumber,
            out uint programmedOutputChannelNumber);

        /// <summary>
        /// This method is used to set signal generator configuration.
        /// </summary>
        /// <param name="fVoltage">Voltage</param>
        /// <param name="fFrequency">Frequency</param>
        /// <param name="fOffset">Offset</param>
        /// <param name="fDutyCycle">Duty cycle</param>
        /// <param name="uWaveformType">Waveform Type</param>
        /// <param name="uOutputChannelIndex">Output channel</param>
        /// <param name="uloopbackChnlIndex">Loopback Channel</param>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_SigGen_SetConfiguration(float fVoltage, float fFrequency, float fOffset, float fDutyCycle, uint uWaveformType, uint uOutputChannelIndex, uint uloopbackChnlIndex);

        /// <summary>
        /// This method is to start signal generator output.
        /// </summary>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_SigGen_StartOutput();

        /// <summary>
        /// This method is used to stop signal generator output.
        /// </summary>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_SigGen_StopOutput();
        #endregion Signal Generator
        #region NVH_VA_APIs

        /// <summary>
        /// This method gets the vibration analyzer configurations.
        /// </summary>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_NVH_VA_GetConfiguration(uint sessionId, out float frequencyBandHz, out float vibrationScaleGPerDivision, out uint threshold, out uint ordercut);

        /// <summary>
        /// This method sets the vibration analyzer configurations.
        /// </summary>
        /// <param name="frequencyBandHz">Frequency Band Hz.Need to pass one of the Hz values i. e, 35, 75, 150 or 350 </param>
        /// <param name="vibrationScaleGPerDivision">Scale g/div.Need to pass correct g/div values.</param>
        /// <param name="threshold">Amplitude(%)</param>
        /// <param name="ordercut">Freq cut off Max.(Hz)</param>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_NVH_VA_SetConfiguration(float frequencyBandHz, float vibrationScaleGPerDivision, uint threshold, uint ordercut);

        #endregion NVH_VA_APIs

        #region DriveShaft APIs

        /// <summary>
        /// This method gets the driveshaft balance configurations.
        /// </summary>
        /// <param name="uTestProcedure">Out paramter: Test procedure used to retrieve the information about driveshaft</param>
        /// <param name="uDriveshaftLocation">Out paramter : Driveshaft Location</param>
        /// <param name="uDriveshaftPiece">Out paramter : Specific Driveshaft piece</param>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_NVH_DSB_GetConfiguration([MarshalAs(UnmanagedType.U4)] out uint uTestProcedure, [MarshalAs(UnmanagedType.U4)] out uint uDriveshaftLocation, [MarshalAs(UnmanagedType.U4)] out uint uDriveshaftPiece);

        /// <summary>
        /// This method sets the driveshaft balance configurations.
        /// </summary>
        /// <param name="uTestProcedure">Test procedure used to retrieve the information about driveshaft</param>
        /// <param name="uDriveshaftLocation">Driveshaft Location</param>
        /// <param name="uDriveshaftPiece">Specific Driveshaft piece</param>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_NVH_DSB_SetConfiguration([In][MarshalAs(UnmanagedType.U4)] uint uTestProcedure, [In][MarshalAs(UnmanagedType.U4)] uint uDriveshaftLocation, [In][MarshalAs(UnmanagedType.U4)] uint uDriveshaftPiece);

        #endregion DriveShaft APIs
        #region ToolsConfigPaneAPIs

        /// <summary>
        /// This method gets the tools configuration pane configurations.
        /// </summary>
        /// <param name="uDefaultTool">Id of default tool to show when vdt starts</param>
        /// <param name="bShowConfigurationPane">Whether to show configuration pane or not</param>
        /// <param name="bShowScope">Whether to show scope tool or not</param>
        /// <param name="bShowMeter">Whether to show meter tool or not</param>
        /// <param name="bShowSigGen">Whether to show signal generator tool or not</param>
        /// <param name="bShowVibrationAnalyzer">Whether to show vibration analyzer tool or not</param>
        /// <param name="bShowDriveshaftBalance">Whether to show Driveshaft-Balance tool or not</param>
        /// <param name="bShowBatteryHealth">Whether to show Battery-Health tool or not</param>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_ExternalConfiguration_GetToolsConfiguration(
            [MarshalAs(UnmanagedType.U4)] out uint uDefaultTool,
            [MarshalAs(UnmanagedType.U4)] out uint bShowConfigurationPane,
            [MarshalAs(UnmanagedType.U4)] out uint bShowScope,
            [MarshalAs(UnmanagedType.U4)] out uint bShowMeter,
            [MarshalAs(UnmanagedType.U4)] out uint bShowSigGen,
            [MarshalAs(UnmanagedType.U4)] out uint bShowVibrationAnalyzer,
            [MarshalAs(UnmanagedType.U4)] out uint bShowDriveshaftBalance,
            [MarshalAs(UnmanagedType.U4)] out uint bShowBatteryHealth);

        /// <summary>
        /// This method sets the tools configuration pane configurations.
        /// </summary>
        /// <param name="uDefaultTool"> Id of default tool to show when vdt starts</param>
        /// <param name="bShowConfigurationPane">Whether to show configuration pane or not</param>
        /// <param name="bShowScope">Whether to show scope tool or not</param>
        /// <param name="bShowMeter">Whether to show meter tool or not</param>
        /// <param name="bShowSigGen">Whether to show signal generator tool or not</param>
        /// <param name="bShowVibrationAnalyzer">Whether to show vibration analyzer tool or not</param>
        /// <param name="bShowDriveshaftBalance">Whether to show Driveshaft-Balance tool or not</param>
        /// <param name="bShowBatteryHealth">Whether to show Battery-Health tool or not</param>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_ExternalConfiguration_SetToolsConfiguration(
            [In][MarshalAs(UnmanagedType.U4)] uint uDefaultTool,
            [In][MarshalAs(UnmanagedType.U4)] uint bShowConfigurationPane,
            [In][MarshalAs(UnmanagedType.U4)] uint bShowScope,
            [In][MarshalAs(UnmanagedType.U4)] uint bShowMeter,
            [In][MarshalAs(UnmanagedType.U4)] uint bShowSigGen,
            [In][MarshalAs(UnmanagedType.U4)] uint bShowVibrationAnalyzer,
            [In][MarshalAs(UnmanagedType.U4)] uint bShowDriveshaftBalance,
            [In][MarshalAs(UnmanagedType.U4)] uint bShowBatteryHealth);

        #endregion ToolsConfigPaneAPIs
        #region LinePlotModule

        /// <summary>
        /// This method is used to get the line plot configuration.
        /// </summary>
        /// <param name="gridLinesEnabled">Out Parameter: Gridline can be set to visible or not visible</param>
        /// <param name="channelLineThickness">Out Parameter: Channel line thickness parameters of the channel.</param>
        /// <param name="gridLineThickness">Out Parameter: GridLine thickness parameters of the screen.</param>
        /// <param name="plotBackgroundColor">Out Parameter: Line plot background color.</param>
        /// <param name="gridLineColor">Out Parameter: Gridline color.</param>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_ExternalConfiguration_GetLinePlotConfiguration(
         [MarshalAs(UnmanagedType.U4)] out uint gridLinesEnabled,
         [MarshalAs(UnmanagedType.U4)] out uint channelLineThickness,
         [MarshalAs(UnmanagedType.U4)] out uint gridLineThickness,
         [MarshalAs(UnmanagedType.I4)] out uint plotBackgroundColor,
         [MarshalAs(UnmanagedType.I4)] out uint gridLineColor
          );
        /// <summary>
        /// This method is used to set the line plot configuration.
        /// </summary>
        /// <param name="gridLineEnabled">Gridline can be set to visible or not visible</param>
        /// <param name="channelLineThickness">Channel line thickness parameters of the channel.</param>
        /// <param name="gridLineThickness">GridLine thickness parameters of the screen.</param>
        ///  <param name="plotBackgroundColor">Line plot background color.</param>
        /// <param name="gridLineColor">Gridline color.</param>
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_ExternalConfiguration_SetLinePlotConfiguration(
            [In][MarshalAs(UnmanagedType.U4)] uint gridLineEnabled,
            [In][MarshalAs(UnmanagedType.U4)] uint channelLineThickness,
            [In][MarshalAs(UnmanagedType.U4)] uint gridLineThickness,
            [In][MarshalAs(UnmanagedType.I4)] uint plotBackgroundColor,
            [In][MarshalAs(UnmanagedType.I4)] uint gridLineColor);
        #endregion

        //GetSerialNumber
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern uint ConnectionManager_GetSerialNumber();

        //GetConnectedInterface
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern uint ConnectionManager_GetConnectedInterface();

        //IsConnected
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern bool ConnectionManager_IsConnected();

        //IsPowerStateOk
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern bool ConnectionManager_IsPowerStateOk();

        //IsTemperatureStateOk
        [DllImport("MeasurementLib.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern bool ConnectionManager_IsTemperatureStateOk();

        //GetProductVersion
        [DllImport("MeasurementLib.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_GetProductVersion([MarshalAs(UnmanagedType.BStr)] out string sValue);

        //GetPlatformVersion
        [DllImport("MeasurementLib.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_GetPlatformVersion([MarshalAs(UnmanagedType.BStr)] out string sValue);

        //StopActiveTool
        [DllImport("MeasurementLib.dll")]
        internal static extern int VMMController_StopActiveTool();

        //MMAPIVersion
        [DllImport("MeasurementLib.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void VMMController_GetMMAPIVersions([MarshalAs(UnmanagedType.BStr)]out string sPCVersion, [MarshalAs(UnmanagedType.BStr)]out string sVCMMVersion);

        #endregion External APIs
    }
}
