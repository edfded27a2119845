/*
 * Turns requests to open recordings into playback sessions of the measurement library, and passes
 * reads and callback installs for a session straight to its native entry points.
 * CreatePlaybackSession queues the path before calling the library; the created callback dequeues
 * it, records the session's path on success and opens a playback tab through the UI dispatcher.
 * Each callback installed for a session is held in that session's list until the closed callback
 * drops the list and the path. The queue and the path map share one lock, the callback lists
 * another.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using UILayer.Enums;
using UILayer.Models.Common;
using UILayer.Utilities;
using UILayer.ViewModels.Common;
using UILayer.VMM.Common;

namespace UILayer.RecordAndPlayback.Common
{
    /// <summary>
    /// Opens recordings as playback sessions and reads them through the measurement library's
    /// playback entry points. A session that opens gets a playback tab in the main window.
    /// </summary>
    public class PlaybackController : IPlaybackController
    {
        /// <summary>
        /// The only instance: the constructor is private, so all callers share the pending queue,
        /// path map and callback lists.
        /// </summary>
        private static readonly PlaybackController _instance = new PlaybackController();

        // Every delegate handed to the library stays referenced here until its session closes.
        private readonly CreatePlaybackSessionCallback _createPlaybackSessionCallback;
        /// <summary>
        /// The close callback, like the create one, is a single delegate object reused for every
        /// session.
        /// </summary>
        private readonly ClosePlaybackSessionCallback _closePlaybackSessionCallback;
        /// <summary>
        /// Keyed by session id; a native function pointer does not keep its delegate alive, so
        /// without these lists the garbage collector could collect a callback the library still
        /// calls.
        /// </summary>
        private readonly Dictionary<uint, List<Delegate>> _sessionCallbacks = new Dictionary<uint, List<Delegate>>();
        // The recordings asked for, in order, each with whether it is saved; and the open sessions' recordings.
        private readonly Queue<Tuple<string, bool>> _pendingSessions = new Queue<Tuple<string, bool>>();
        /// <summary>
        /// Guarded by the _pendingSessions lock, like the queue, so the duplicate check sees both
        /// together.
        /// </summary>
        private readonly Dictionary<uint, string> _sessionFilePaths = new Dictionary<uint, string>();

        /// <summary>
        /// Binding the method groups to fields here keeps one delegate object per callback for the
        /// instance's lifetime.
        /// </summary>
        private PlaybackController()
        {
            _createPlaybackSessionCallback = OnPlaybackSessionCreated;
            _closePlaybackSessionCallback = OnPlaybackSessionClosed;
        }

        public static PlaybackController Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// Has the library open the recording at filePath as a playback session, unless it is
        /// open or being opened already. A recording not saved yet opens as a temporary session,
        /// which File > Save can keep.
        /// </summary>
        public void CreatePlaybackSession(string filePath, bool isSavedRecording)
        {
            lock (_pendingSessions)
            {
                // Paths compare ignoring case, so C:\Rec\A.rec and c:\rec\a.rec count as the same
                // recording; a duplicate returns without calling the library.
                if (_pendingSessions.Any(x => string.Equals(x.Item1, filePath, StringComparison.OrdinalIgnoreCase))
                    || _sessionFilePaths.Values.Any(x => string.Equals(x, filePath, StringComparison.OrdinalIgnoreCase)))
                    return;
                // Queued before the library call, so the created callback finds the request;
                // requests are matched to callbacks in the order they were queued.
                _pendingSessions.Enqueue(Tuple.Create(filePath, isSavedRecording));
            }
            NativeMethods.VMMPlaybackController_CreatePlaybackSession(filePath, _createPlaybackSessionCallback);
        }

        public void ClosePlaybackSession(uint sessionId)
        {
            // The closed callback drops the session's callbacks and path; nothing here changes
            // them.
            NativeMethods.VMMPlaybackController_ClosePlaybackSession(sessionId, _closePlaybackSessionCallback);
        }

        /// <summary>
        /// The session's recording, or null when the library does not know the session.
        /// </summary>
        public RecordingInfo GetSessionRecordingInfo(uint uSessionId)
        {
            uint responseStatus, fileContentType, recordOwner, recordType, precision, triggerPosition;
            string absoluteFilePath;
            ulong dataBlockCount, preActivationDataBlockCount, firstTimestamp, lastTimestamp, preactivationLastBlockTimestamp, firstRecordSeqNo, lastRecordSeqNo, samplePeriodPicoseconds;
            double recordStart, recordLength;
            bool isTempSession, isPreactivationParamsValid;
            // Only the path, first block, block count, owner and record settings are kept from the
            // many values the library returns.
            NativeMethods.VMMController_GetSessionInfo(uSessionId, out responseStatus, out absoluteFilePath, out fileContentType, out dataBlockCount,
                out preActivationDataBlockCount, out firstTimestamp, out lastTimestamp, out preactivationLastBlockTimestamp, out firstRecordSeqNo,
                out lastRecordSeqNo, out recordOwner, out recordType, out recordStart, out recordLength, out precision, out isTempSession,
                out triggerPosition, out isPreactivationParamsValid, out samplePeriodPicoseconds);

            // Any status other than success yields null, whatever the out values hold.
            if (responseStatus != (uint)ResponseCodes.RESPONSE_SUCCESS)
                return null;

            // recordStart and recordLength are doubles cast to integers below, dropping the
            // fraction: 12.9 becomes 12.
            return new RecordingInfo
            {
                AbsoluteFilePath = absoluteFilePath,
                FirstBlockId = firstRecordSeqNo,
                BlockCount = dataBlockCount,
                OwnerId = recordOwner,
                Settings = new RecordSetting
                {
                    RecordingType = (RecordingType)recordType,
                    RecordingFrom = (long)recordStart,
                    RecordingLength = (ulong)recordLength,
                    PrecisionType = precision,
                    IsPreactivationParamsValid = isPreactivationParamsValid
                }
            };
        }

        public string GetSessionUserComment(uint uSessionId)
        {
            string comment;
            NativeMethods.VMMPlaybackController_GetUserComment(uSessionId, out comment);
            // A null comment from the library becomes an empty string, so callers need not check
            // for null.
            return comment ?? string.Empty;
        }

        /// <summary>
        /// Installs the callback told of each block of the session that the library loads.
        /// </summary>
        public void InstallDataBlockLoadedCallback(uint sessionId, DataBlockLoadedCallback callback)
        {
            // Referenced first, because the library is handed only a raw function pointer, which
            // does not keep the delegate alive.
            KeepReferenced(sessionId, callback);
            NativeMethods.VMMPlaybackController_InstallDataBlockLoadedCallback(sessionId, Marshal.GetFunctionPointerForDelegate(callback));
        }

        public void InstallDataLoadedForTimelineCallback(uint sessionId, TimelineDataLoadedCallback callback)
        {
            KeepReferenced(sessionId, callback);
            // The delegate itself is marshalled here; it is still kept referenced, since the
            // library calls it after this method returns.
            NativeMethods.VMMPlaybackController_InstallDataLoadedForTimelineCallback(sessionId, callback);
        }

        public void InstallDataLoadedCallback(uint sessionId, TimeRangeDataLoadedCallback callback)
        {
            KeepReferenced(sessionId, callback);
            NativeMethods.VMMPlaybackController_InstallDataForTimeRangeLoadedCallback(sessionId, callback);
        }

        public void InstallDataUpdateCallbackForBlockId(uint sessionId, BlockIdDataEventCallback callback)
        {
            KeepReferenced(sessionId, callback);
            NativeMethods.VMMPlaybackController_InstallDataUpdateForBlockIdCallback(sessionId, callback);
        }

        /// <summary>
        /// Has the library load the session's blocks from blockId on; the block-loaded callback
        /// tells of each one.
        /// </summary>
        public void PositionToBlockId(uint sessionId, ulong blockId)
        {
            NativeMethods.VMMPlaybackController_PositionToBlockId(sessionId, blockId, 0);
        }

        public void LoadDataBlockByBlockId(uint sessionId, ulong blockId)
        {
            NativeMethods.VMMPlaybackController_LoadDataBlockByBlockId(sessionId, blockId);
        }

        public void LoadDataForBlockRange(uint sessionId, ulong firstBlockId, ulong lastBlockId, uint sampleCount, uint requestedDataType)
        {
            NativeMethods.VMMPlaybackController_LoadDataForBlockRange(sessionId, firstBlockId, lastBlockId, sampleCount, requestedDataType);
        }

        public void LoadScopeDataForTimeRange(uint sessionId, ulong startTimestampMicroseconds, ulong endTimestampMicroseconds, uint sampleCount, uint requestedDataType)
        {
            NativeMethods.VMMPlaybackController_LoadDataForTimeRange(sessionId, startTimestampMicroseconds, endTimestampMicroseconds, sampleCount, requestedDataType);
        }

        public void LoadData(uint sessionId, uint sampleCount)
        {
            NativeMethods.VMMPlaybackController_LoadData(sessionId, sampleCount);
        }

        /// <summary>
        /// The meter readings of the channels in channelBitmask at the session's current
        /// position; a channel whose data is invalid is left out.
        /// </summary>
        public IList<MeterChannelItem> GetMeterChannelValues(uint sessionId, uint channelBitmask)
        {
            uint status = 0;
            ulong timestamp = 0;
            // Four slots, one per channel; the native call takes each channel's eleven values by
            // reference, element 0 of every array for channel 0 and so on.
            uint[] words = new uint[4];
            float[] values = new float[4], rms = new float[4], frequency = new float[4], period = new float[4], width = new float[4], dutyCycle = new float[4];
            float[] min = new float[4], max = new float[4], average = new float[4];
            ushort[] dataState = new ushort[4];
            NativeMethods.VMMPlaybackController_GetMeterChannelValues(sessionId, channelBitmask, ref status, ref timestamp,
                ref words[0], ref values[0], ref rms[0], ref frequency[0], ref period[0], ref width[0], ref dutyCycle[0], ref min[0], ref max[0], ref average[0], ref dataState[0],
                ref words[1], ref values[1], ref rms[1], ref frequency[1], ref period[1], ref width[1], ref dutyCycle[1], ref min[1], ref max[1], ref average[1], ref dataState[1],
                ref words[2], ref values[2], ref rms[2], ref frequency[2], ref period[2], ref width[2], ref dutyCycle[2], ref min[2], ref max[2], ref average[2], ref dataState[2],
                ref words[3], ref values[3], ref rms[3], ref frequency[3], ref period[3], ref width[3], ref dutyCycle[3], ref min[3], ref max[3], ref average[3], ref dataState[3]);

            List<MeterChannelItem> items = new List<MeterChannelItem>();
            // A nonzero status gives an empty list rather than null.
            if (status != 0)
                return items;

            for (uint channel = 0; channel < 4; channel++)
            {
                // Bit n of the mask selects channel n: mask 5 (binary 0101) gives channels 0 and
                // 2, and either is skipped if its state is invalid.
                if ((channelBitmask & (1u << (int)channel)) == 0 || (MeterDataState)dataState[channel] == MeterDataState.eINVALID_DATA)
                    continue;

                items.Add(new MeterChannelItem
                {
                    ChannelId = channel,
                    MeterDataState = (MeterDataState)dataState[channel],
                    Value = values[channel],
                    RmsValue = rms[channel],
                    MinValue = min[channel],
                    MaxValue = max[channel],
                    AvgValue = average[channel],
                    Frequency = frequency[channel],
                    Period = period[channel],
                    DutyCycle = dutyCycle[channel]
                });
            }
            return items;
        }

        /// <summary>
        /// Creates the session's list on first use; the same delegate added twice is stored twice.
        /// </summary>
        private void KeepReferenced(uint sessionId, Delegate callback)
        {
            lock (_sessionCallbacks)
            {
                List<Delegate> callbacks;
                if (!_sessionCallbacks.TryGetValue(sessionId, out callbacks))
                    _sessionCallbacks[sessionId] = callbacks = new List<Delegate>();
                callbacks.Add(callback);
            }
        }

        /// <summary>
        /// A session the library opened gets its playback tab, on the UI thread.
        /// </summary>
        private void OnPlaybackSessionCreated(uint resultCode, uint sessionId, uint channelOwner)
        {
            bool isSavedRecording;
            lock (_pendingSessions)
            {
                // Takes the oldest request, so this relies on the library answering create
                // requests in the order they were made; the request leaves the queue on failure
                // too.
                Tuple<string, bool> request = _pendingSessions.Dequeue();
                isSavedRecording = request.Item2;
                // Only a successful open records the path, so a recording that failed to open can
                // be asked for again.
                if (resultCode == (uint)ResponseCodes.RESPONSE_SUCCESS)
                    _sessionFilePaths[sessionId] = request.Item1;
            }

            if (resultCode != (uint)ResponseCodes.RESPONSE_SUCCESS)
            {
                App.Instance.VmmController.LogError("PlaybackController::OnPlaybackSessionCreated : session not created", (int)resultCode);
                return;
            }

            // Application.Current is null when no WPF application exists, and then no tab opens.
            if (Application.Current != null)
            {
                // Marshalled to the dispatcher's thread because the tab and view models are UI
                // objects; the last argument is true for a recording not yet saved.
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    ((MainWindowViewModel)Tools.GetMainWindow().DataContext).OpenPlaybackTab(sessionId, channelOwner, !isSavedRecording)));
            }
        }

        private void OnPlaybackSessionClosed(uint resultCode, uint sessionId, uint channelOwner)
        {
            lock (_sessionCallbacks)
            {
                // Releases the session's delegates for collection once the session is closed.
                _sessionCallbacks.Remove(sessionId);
            }
            lock (_pendingSessions)
            {
                // Under the queue's lock, since the duplicate check in CreatePlaybackSession reads
                // this map; removing the path lets the recording be opened again.
                _sessionFilePaths.Remove(sessionId);
            }
        }
    }
}
