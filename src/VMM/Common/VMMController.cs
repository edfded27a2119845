/*
 * Links the program to the measurement library: Start launches the library, installs the
 * status-event callback and creates the scope task before installing the scope data callback that
 * wakes it. OnStatusEvent routes each status event by id to the connection manager, channel
 * manager, serial data manager, live vehicle data, scope mode or NVH session handling, and then
 * publishes every event, routed or not, through VMMStatusEvent and VMMStatusEventMessage. An NVH
 * start event creates a task and a data callback keyed by the session id; a stop event ends that
 * task. Terminate ends all tasks before shutting the library down, and the log methods pass the
 * caller's file and line to the library's log.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows;
using UILayer.Enums;
using UILayer.Models.Common;
using UILayer.ViewModels.Common;
using UILayer.VMM.NVH;
using UILayer.VMM.Oscilloscope;
using UILayer.VMM.SerialData;
using UILayer.VMM.VehicleData;

namespace UILayer.VMM.Common
{
    /// <summary>
    /// The program's link to the measurement library: starts and stops it, writes to its log,
    /// hands its status events on and runs the live data tasks its data-update callbacks wake.
    /// </summary>
    public class VMMController : IVmmController
    {
        /// <summary>
        /// Log levels of VMMController_Log.
        /// </summary>
        private enum LogLevel : uint
        {
            /// <summary>
            /// The numeric levels 0 to 3 handed to VMMController_Log.
            /// </summary>
            Debug = 0,
            Info,
            Warning,
            Error
        }

        private static readonly VMMController _instance = new VMMController();

        // The delegates handed to the library stay referenced here for as long as it may call them.
        private readonly StatusEventCallback _statusEventCallback;
        private readonly DataUpdateCallback _scopeDataUpdateCallback;
        /// <summary>
        /// Keeps each NVH session's callback delegate referenced while the library may call it; a
        /// session id that starts again gets its entry replaced.
        /// </summary>
        private readonly Dictionary<uint, DataUpdateCallback> _nvhDataUpdateCallbacks = new Dictionary<uint, DataUpdateCallback>();

        /// <summary>
        /// Live NVH tasks by session id; this dictionary is also the lock that guards both
        /// dictionaries.
        /// </summary>
        private readonly Dictionary<uint, LiveNVHDataRetrievalTask> _nvhTasks = new Dictionary<uint, LiveNVHDataRetrievalTask>();
        /// <summary>
        /// Null until Start runs.
        /// </summary>
        private ScopeDataRetrievalTask _scopeDataRetrievalTask;

        private VMMController()
        {
            _statusEventCallback = OnStatusEvent;
            _scopeDataUpdateCallback = OnScopeDataUpdate;
        }

        public static VMMController Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// While true, the scope task reads only the block SecondaryTriggerBlockID, once.
        /// </summary>
        public bool Is_SecondaryTriggerActivated { get; set; }

        public bool Is_SecondaryBlockFetched { get; set; }

        public ulong SecondaryTriggerBlockID { get; set; }

        /// <summary>
        /// Starts the measurement library, installs the status-event callback and starts the
        /// scope data task with the callback that wakes it.
        /// </summary>
        public void Start()
        {
            // The library is started before any callback is installed into it.
            NativeMethods.VMMController_Start();
            NativeMethods.VMMController_InstallStatusEventCallback(Marshal.GetFunctionPointerForDelegate(_statusEventCallback));

            // The task exists before the scope callback is installed, because OnScopeDataUpdate
            // uses it without a null check.
            _scopeDataRetrievalTask = new ScopeDataRetrievalTask();
            NativeMethods.VMMController_Scope_InstallDataUpdateCallback(Marshal.GetFunctionPointerForDelegate(_scopeDataUpdateCallback));
        }

        /// <summary>
        /// Ends the live data tasks and shuts the measurement library down.
        /// </summary>
        public void Terminate()
        {
            // Guards the case where Start was never called.
            if (_scopeDataRetrievalTask != null)
                _scopeDataRetrievalTask.Terminate();

            // Held so an NVH start or stop event cannot change the dictionary while it is being
            // walked.
            lock (_nvhTasks)
            {
                foreach (LiveNVHDataRetrievalTask task in _nvhTasks.Values)
                    task.Terminate();
                _nvhTasks.Clear();
            }

            // The library is shut down only after every data task has been ended.
            NativeMethods.VMMController_Terminate();
        }

        private void OnScopeDataUpdate()
        {
            // Wakes the scope task to fetch the new frames.
            _scopeDataRetrievalTask.GetFrames();
        }

        /// <summary>
        /// Hands a status event to the manager it concerns, then publishes it as the shared
        /// VMMStatusEvent and as a VMMStatusEventMessage for those waiting on it. NVH events carry
        /// the session id as their result code.
        /// </summary>
        private void OnStatusEvent(uint uEventId, uint uEventValue, uint uResultCode, uint uChannelId, uint uProbeId, ulong uBlockId)
        {
            StatusEventType eventId = (StatusEventType)uEventId;
            StatusEventValueType eventValue = (StatusEventValueType)uEventValue;
            // The cast to the concrete class reaches the internal event handlers, and holds
            // because the instance is the ChannelManager singleton.
            ChannelManager channelManager = (ChannelManager)ChannelManager.IChannelmanagerInstance;

            switch (eventId)
            {
                case StatusEventType.STATUS_EVENT_VMM_CONNECTED:
                case StatusEventType.STATUS_EVENT_VMM_DISCONNECTED:
                case StatusEventType.STATUS_EVENT_VMM_CONNECTION_LOST:
                case StatusEventType.STATUS_EVENT_VMM_CONNECTION_FAILED:
                case StatusEventType.STATUS_EVENT_VMM_POWER_MGT:
                case StatusEventType.STATUS_EVENT_VMM_TEMPERATURE_MGT:
                    VMMConnectionManager.ConnectionManager.Instance.OnStatusEvent(eventId, eventValue);
                    break;
                case StatusEventType.STATUS_EVENT_VMM_PROBE_CONNECTED:
                    channelManager.OnProbeConnectionChanged((int)uChannelId, (ProbeColorCode)uProbeId, true);
                    break;
                case StatusEventType.STATUS_EVENT_VMM_PROBE_DISCONNECTED:
                    channelManager.OnProbeConnectionChanged((int)uChannelId, (ProbeColorCode)uProbeId, false);
                    break;
                case StatusEventType.STATUS_EVENT_VMM_CHANNEL_CONFIG:
                    channelManager.OnChannelConfigured((int)uChannelId);
                    break;
                case StatusEventType.STATUS_EVENT_OBDII_ASYNC_EVENT:
                case StatusEventType.STATUS_EVENT_OBDII_VEHICLE_CONNECT:
                case StatusEventType.STATUS_EVENT_OBDII_VEHICLE_DISCONNECT:
                case StatusEventType.STATUS_EVENT_OBDII_ACQUIRE_DATA:
                    // The serial data manager takes the result code before the event value.
                    SerialDataManager.Instance.HandleSerialDataEvent(uEventId, uResultCode, uEventValue, uChannelId);
                    break;
                case StatusEventType.STATUS_EVENT_VEHICLE_PROPERTY_CHANGED:
                    VehicleDataManager.LiveVehicleDataManager.VehiclePropertyChangedInBL();
                    break;
                case StatusEventType.STATUS_EVENT_VMM_SCOPE_MODE:
                    SetScopeMode(eventValue);
                    break;
                case StatusEventType.STATUS_EVENT_NVH_STARTED:
                    // For NVH events the result code is the session id.
                    StartNvhSession(uResultCode);
                    break;
                case StatusEventType.STATUS_EVENT_NVH_STOPPED:
                    StopNvhSession(uResultCode);
                    break;
            }

            // One shared instance is overwritten for each event, so its fields always hold the
            // latest event's values.
            VMMStatusEvent status = VMMStatusEvent.Instance;
            status.EventId = eventId;
            status.SubEvent = eventValue;
            status.ResultCode = uResultCode;
            status.ChannelId = uChannelId;
            status.ProbeId = (ProbeColorCode)uProbeId;
            status.BlockID = uBlockId;
            status.Send();

            // The message's ResultCode takes the event value, not uResultCode, and it carries no
            // block id.
            VMMStatusEventMessage message = new VMMStatusEventMessage
            {
                EventId = eventId,
                ResultCode = eventValue,
                ChannelId = uChannelId,
                ProbeId = (ProbeColorCode)uProbeId
            };
            message.Log();
            message.Send();
        }

        /// <summary>
        /// Keeps the acquisition mode the scope-mode event reports where the scope task reads it.
        /// </summary>
        private static void SetScopeMode(StatusEventValueType eventValue)
        {
            // Any value that is not one of the four modes is stored as ScopeModes.None.
            ScopeModes scopeMode;
            switch (eventValue)
            {
                case StatusEventValueType.STATUS_VAL_VMM_FRAME_MODE:
                    scopeMode = ScopeModes.FrameMode;
                    break;
                case StatusEventValueType.STATUS_VAL_VMM_ROLL_MODE:
                    scopeMode = ScopeModes.RollMode;
                    break;
                case StatusEventValueType.STATUS_VAL_VMM_STREAM_MODE:
                    scopeMode = ScopeModes.StreamMode;
                    break;
                case StatusEventValueType.STATUS_VAL_VMM_TIMING_MODE:
                    scopeMode = ScopeModes.TimingMode;
                    break;
                default:
                    scopeMode = ScopeModes.None;
                    break;
            }

            // With no running application the mode is not stored at all.
            if (Application.Current != null)
                Application.Current.Properties["CurrentScopeMode"] = scopeMode;
        }

        private void StartNvhSession(uint sessionId)
        {
            LiveNVHDataRetrievalTask task;
            DataUpdateCallback callback;
            lock (_nvhTasks)
            {
                // A second start event for a session that already runs is ignored, so no second
                // task or callback is made.
                if (_nvhTasks.ContainsKey(sessionId))
                    return;

                task = new LiveNVHDataRetrievalTask(sessionId);
                // The delegate is stored in the dictionary before the library gets its pointer, so
                // it stays referenced while installed.
                callback = task.GetResults;
                _nvhTasks[sessionId] = task;
                _nvhDataUpdateCallbacks[sessionId] = callback;
            }
            // The callback is installed after the lock is released.
            NativeMethods.VMMController_NVH_VA_InstallDataUpdateCallback(sessionId, Marshal.GetFunctionPointerForDelegate(callback));
        }

        private void StopNvhSession(uint sessionId)
        {
            lock (_nvhTasks)
            {
                LiveNVHDataRetrievalTask task;
                // A stop event for an unknown session changes nothing.
                if (_nvhTasks.TryGetValue(sessionId, out task))
                {
                    task.Terminate();
                    _nvhTasks.Remove(sessionId);
                }
            }
        }

        #region Logger methods

        /// <summary>
        /// The caller's file path and line number are filled in automatically unless the caller
        /// passes them.
        /// </summary>
        public void LogDebug(string sMessage, int nErrorNo = 0, [System.Runtime.CompilerServices.CallerFilePath] string sFilePath = "", [System.Runtime.CompilerServices.CallerLineNumber] int nLineNo = 0)
        {
            Log(LogLevel.Debug, sMessage, nErrorNo, sFilePath, nLineNo);
        }

        public void LogInfo(string sMessage, int nErrorNo = 0, [System.Runtime.CompilerServices.CallerFilePath] string sFilePath = "", [System.Runtime.CompilerServices.CallerLineNumber] int nLineNo = 0)
        {
            Log(LogLevel.Info, sMessage, nErrorNo, sFilePath, nLineNo);
        }

        public void LogWarning(string sMessage, int nErrorNo = 0, [System.Runtime.CompilerServices.CallerFilePath] string sFilePath = "", [System.Runtime.CompilerServices.CallerLineNumber] int nLineNo = 0)
        {
            Log(LogLevel.Warning, sMessage, nErrorNo, sFilePath, nLineNo);
        }

        public void LogError(string sMessage, int nErrorNo = 0, [System.Runtime.CompilerServices.CallerFilePath] string sFilePath = "", [System.Runtime.CompilerServices.CallerLineNumber] int nLineNo = 0)
        {
            Log(LogLevel.Error, sMessage, nErrorNo, sFilePath, nLineNo);
        }

        private static void Log(LogLevel level, string sMessage, int nErrorNo, string sFilePath, int nLineNo)
        {
            NativeMethods.VMMController_Log((uint)level, nErrorNo, sFilePath, nLineNo, 0, sMessage);
        }

        #endregion Logger methods
    }
}
