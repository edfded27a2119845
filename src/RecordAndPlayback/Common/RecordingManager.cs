using System;
using System.Runtime.InteropServices;
using UILayer.Enums;
using UILayer.Event_Args;
using UILayer.Interfaces;
using UILayer.ModalDialogs;
using UILayer.Models.Common;
using UILayer.Utilities;
using UILayer.VMM.Common;
using UILayer.VMM.VehicleData;

namespace UILayer.RecordAndPlayback.Common
{
    /// <summary>
    /// Records what a tool measures through the measurement library's recording entry points,
    /// keeps each tool's record settings there, and announces the start, stop and progress of
    /// each recording.
    /// </summary>
    public class RecordingManager : IRecordingManager
    {
        private static readonly RecordingManager _instance = new RecordingManager();

        /// <summary>
        /// The token recording messages are sent and registered with.
        /// </summary>
        private static readonly object RecordingToken = new object();

        // Handed to the library, so it stays referenced for the life of the program.
        private readonly RecordStatusEventCallback _recordStatusEventCallback;

        private RecordingState _recordingState = RecordingState.Idle;

        private RecordingManager()
        {
            _recordStatusEventCallback = OnRecordStatusEvent;
            NativeMethods.VMMController_InstallRecordStatusEventCallback(Marshal.GetFunctionPointerForDelegate(_recordStatusEventCallback));
        }

        public static RecordingManager Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// Raised with the owner when its recording starts.
        /// </summary>
        public event Action<uint> RecordingStarted;

        /// <summary>
        /// Raised with the owner when its recording stops or completes.
        /// </summary>
        public event Action<uint> RecordingStopped;

        /// <summary>
        /// Raised with the owner when its recording restarts.
        /// </summary>
        public event Action<uint> OnRecordingRestarted;

        /// <summary>
        /// Raised for each record status event: owner, RecordStatus, frame count or timestamp,
        /// file path.
        /// </summary>
        public event Action<uint, uint, ulong, string> RecordingUpdate;

        /// <summary>
        /// Raised when a tool's record settings are set: owner, record type, start, length,
        /// precision.
        /// </summary>
        public event Action<uint, uint, double, double, uint> RecordSettingsChanged;

        public void SetRecordSettings(uint ownerId, uint recordType, double recordStart, double recordLength, uint precision, bool autoSave, bool beepNotification)
        {
            NativeMethods.VMMController_SetRecordSettings(ownerId, recordType, recordStart, recordLength, precision, autoSave, beepNotification);

            Action<uint, uint, double, double, uint> handler = RecordSettingsChanged;
            if (handler != null)
                handler(ownerId, recordType, recordStart, recordLength, precision);
        }

        /// <summary>
        /// Sets the record settings and keeps the owner's stored auto-save and beep settings.
        /// </summary>
        public void SetRecordSettings(uint ownerId, uint recordType, double recordStart, double recordLength, uint precision)
        {
            RecordSetting stored = GetRecordSettings(ownerId);
            SetRecordSettings(ownerId, recordType, recordStart, recordLength, precision, stored.AutoSave, stored.BeepNotification);
        }

        public RecordSetting GetRecordSettings(uint ownerId)
        {
            uint recordType = 0, precision = 0;
            double recordStart = 0, recordLength = 0;
            bool autoSave = false, beepNotification = false;
            NativeMethods.VMMController_GetRecordSettings(ownerId, ref recordType, ref recordStart, ref recordLength, ref precision, ref autoSave, ref beepNotification);

            return new RecordSetting
            {
                RecordingType = (RecordingType)recordType,
                RecordingFrom = (long)recordStart,
                RecordingLength = (ulong)recordLength,
                PrecisionType = precision,
                AutoSave = autoSave,
                BeepNotification = beepNotification
            };
        }

        /// <summary>
        /// Keeps the record settings set so far in the configuration the library stores.
        /// </summary>
        public void CommitDisablingChange()
        {
            NativeMethods.VMMController_Vehicle_SaveState();
        }

        /// <summary>
        /// True when the record settings may change, which they may not while a recording runs.
        /// With showMessage the user is told why a change is refused.
        /// </summary>
        public bool ValidateRecordingStatus(bool showMessage)
        {
            if (_recordingState != RecordingState.Recording)
                return true;

            if (showMessage)
            {
                MessageDialog.Instance.Show(ResourceHelper.GetValueOrDefault<string>("RecordSetting.RecordingInProgress.Error"),
                    MessageDialogButton.Ok, MessageDialogType.Warning);
            }
            return false;
        }

        /// <summary>
        /// Starts recording for the owner, if the library says a recording can start.
        /// </summary>
        public void StartRecording(uint ownerID)
        {
            bool canRecordingStart;
            NativeMethods.VMMController_CanRecordingStart(ownerID, out canRecordingStart);
            if (!canRecordingStart)
                return;

            NativeMethods.VMMController_RecordOn((int)ownerID);
            ChangeState(RecordingState.Recording, ownerID);
            Raise(RecordingStarted, ownerID);
        }

        public void StopRecording(uint ownerID)
        {
            NativeMethods.VMMController_RecordOff((int)ownerID);
            ChangeState(RecordingState.Idle, ownerID);
            Raise(RecordingStopped, ownerID);
        }

        public void RestartRecording(uint ownerID)
        {
            NativeMethods.VMMController_RestartRecording((int)ownerID);
            ChangeState(RecordingState.Recording, ownerID);
            Raise(OnRecordingRestarted, ownerID);
        }

        /// <summary>
        /// The recording reached its length and the library stopped it: the owner is no longer
        /// recording.
        /// </summary>
        public void RecordDurationCompleted(uint ownerID)
        {
            ChangeState(RecordingState.Idle, ownerID);
            Raise(RecordingStopped, ownerID);
        }

        /// <summary>
        /// Saves the finished recording to filePath with the live vehicle's VIN and description.
        /// </summary>
        public void SaveRecording(string filePath, bool bAuto)
        {
            IVehicleDataManager vehicle = VehicleDataManager.LiveVehicleDataManager;
            SaveRecording(filePath, vehicle.VIN, vehicle.VehicleDescription, string.Empty);
        }

        /// <summary>
        /// Saves the finished recording to filePath with the vehicle and comment the user gave.
        /// </summary>
        public void SaveRecording(string filePath, string vin, string vehicleModel, string userComment)
        {
            NativeMethods.VMMController_RecordSave(filePath, vin, vehicleModel, userComment, 0, IntPtr.Zero);
        }

        /// <summary>
        /// Discards the owner's finished recording.
        /// </summary>
        public void CancelRecording(uint ownerID)
        {
            NativeMethods.VMMController_RecordCancel(ownerID);
        }

        public void RegisterRecordingChange<TMessage>(object recipient, Action<TMessage> action)
        {
            App.Instance.MessengerInstance.Register(recipient, RecordingToken, action);
        }

        public void UnregisterRecordingChange(object recipient)
        {
            App.Instance.MessengerInstance.Unregister<RecordingStateChangeEventArgs>(recipient, RecordingToken);
            App.Instance.MessengerInstance.Unregister<RecordingStatusUpdateEventArgs>(recipient, RecordingToken);
        }

        private void ChangeState(RecordingState state, uint ownerId)
        {
            _recordingState = state;

            App.Instance.MessengerInstance.Send(new RecordingStateChangeEventArgs { RecordingState = state, ToolType = (ToolType)ownerId }, RecordingToken);
        }

        private void OnRecordStatusEvent(uint ownerId, uint recordStatus, ulong frameCountOrTimestamp, string filePath)
        {
            Action<uint, uint, ulong, string> handler = RecordingUpdate;
            if (handler != null)
                handler(ownerId, recordStatus, frameCountOrTimestamp, filePath);

            App.Instance.MessengerInstance.Send(new RecordingStatusUpdateEventArgs
            {
                ToolType = (ToolType)ownerId,
                RecordStatus = (RecordStatus)recordStatus,
                FrameCountOrTimestamp = frameCountOrTimestamp,
                FilePath = filePath
            }, RecordingToken);
        }

        private static void Raise(Action<uint> handler, uint ownerId)
        {
            if (handler != null)
                handler(ownerId);
        }
    }
}
