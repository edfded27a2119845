using System;
using System.Runtime.InteropServices;
using UILayer.Enums;
using UILayer.Models.Common;
using UILayer.VMM.Common;
using UILayer.VMM.VehicleData;

namespace UILayer.RecordAndPlayback.Common
{
    /// <summary>
    /// Records what a tool measures through the measurement library's recording entry points,
    /// and announces the start, stop and progress of each recording.
    /// </summary>
    public class RecordingManager
    {
        private static readonly RecordingManager _instance = new RecordingManager();

        // Handed to the library, so it stays referenced for the life of the program.
        private readonly RecordStatusEventCallback _recordStatusEventCallback;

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
        /// Starts recording for the owner, if the library says a recording can start.
        /// </summary>
        public void StartRecording(uint ownerID)
        {
            bool canRecordingStart;
            NativeMethods.VMMController_CanRecordingStart(ownerID, out canRecordingStart);
            if (!canRecordingStart)
                return;

            NativeMethods.VMMController_RecordOn((int)ownerID);
            Raise(RecordingStarted, ownerID);
        }

        public void StopRecording(uint ownerID)
        {
            NativeMethods.VMMController_RecordOff((int)ownerID);
            Raise(RecordingStopped, ownerID);
        }

        /// <summary>
        /// The recording reached its length and the library stopped it: the owner is no longer
        /// recording.
        /// </summary>
        public void RecordDurationCompleted(uint ownerID)
        {
            Raise(RecordingStopped, ownerID);
        }

        /// <summary>
        /// Saves the finished recording to filePath. An automatic save stores the live vehicle's
        /// VIN and description with it.
        /// </summary>
        public void SaveRecording(string filePath, bool bAuto)
        {
            IVehicleDataManager vehicle = VehicleDataManager.LiveVehicleDataManager;
            NativeMethods.VMMController_RecordSave(filePath, vehicle.VIN, vehicle.VehicleDescription, string.Empty, 0, IntPtr.Zero);
        }

        private void OnRecordStatusEvent(uint ownerId, uint recordStatus, ulong frameCountOrTimestamp, string filePath)
        {
            Action<uint, uint, ulong, string> handler = RecordingUpdate;
            if (handler != null)
                handler(ownerId, recordStatus, frameCountOrTimestamp, filePath);
        }

        private static void Raise(Action<uint> handler, uint ownerId)
        {
            if (handler != null)
                handler(ownerId);
        }
    }
}
