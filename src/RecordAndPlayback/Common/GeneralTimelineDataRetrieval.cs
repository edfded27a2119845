/*
 * Fetches recorded data blocks for one playback session through a native library and turns each
 * block into a list of per-channel traces handed to UI callbacks. LoadMiniImagesForindex runs on a
 * background task. For each block in its range it repositions the playback controller when needed,
 * polls the loaded-block list that DataLoadedCallBack fills, and then fetches the block and passes
 * it to SendMiniImageData. The public firstMiniImageDataBlockSeqNo must equal the first sequence
 * number of a load before the load starts, and changing it later stops that load.
 * GetDataBlockForPlaybackView runs on the caller's thread and makes a second request for a sample
 * range when zoom has been switched on through SetZoomOnOff or SetZoomIndices.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using UILayer.Enums;
using UILayer.Models.Common;

namespace UILayer.RecordAndPlayback.Common
{
   /// <summary>
   /// Each instance serves one session: the id given to the constructor filters incoming callbacks
   /// and goes with every controller and native request.
   /// </summary>
   public class GeneralTimelineDataRetrieval
    {

       /// <summary>
       /// Acts as the stop signal for mini-image loading: the worker compares it with its own first
       /// sequence number before each block and on every poll, and returns as soon as they differ.
       /// The default of zero means a load starting at block 0 runs without it being set.
       /// </summary>
       public ulong firstMiniImageDataBlockSeqNo;
       /// <summary>
       /// Set once in the constructor and never changed, so every request and callback check uses
       /// the same session.
       /// </summary>
       private uint sessionId;
       /// <summary>
       /// Holds the block ids the callback reports as loaded for this session. It is cleared before
       /// each reposition, so it only describes the latest positioning. The callback adds to it and
       /// the worker task reads it, each under a lock on the list.
       /// </summary>
       private List<ulong> ListofLoadedBlocks;
        /// <summary>
        /// Receives one block's traces, that block's id and the first sequence number of the range
        /// it belongs to. It is invoked on the background task's thread, once per block.
        /// </summary>
        public Action<List<LiveScopeData>, ulong,ulong> SendMiniImageData;
        /// <summary>
        /// Arguments are the block id, the mapped trigger mode, the trigger sample offset, the
        /// sampling period, the sampling frequency and the traces, in that order. It is invoked on
        /// whichever thread called GetDataBlockForPlaybackView.
        /// </summary>
        public Action<ulong, TriggerModes, ulong, float, uint, List<LiveScopeData>> SendDataToPlaybackView;
        /// <summary>
        /// Invoked on the background thread only after a mini-image range has been walked to its
        /// end without being stopped.
        /// </summary>
        public Action SetSelectedItem;
        /// <summary>
        /// Receives only the traces of the zoomed sample range. It is called after
        /// SendDataToPlaybackView and only while zoom is applied.
        /// </summary>
        public Action<List<LiveScopeData>> SendZoomData;

        /// <summary>
        /// Sent as the requested start sample index of the zoomed request, with no check against
        /// the end index or the block length.
        /// </summary>
        private uint _zoomStartIndex;
        /// <summary>
        /// Sent as the requested end sample index of the zoomed request.
        /// </summary>
        private uint _zoomEndIndex;
        /// <summary>
        /// Decides whether GetDataBlockForPlaybackView makes its second, zoomed request.
        /// SetZoomIndices sets it to true, and SetZoomOnOff can clear it while keeping the stored
        /// indices.
        /// </summary>
        private bool _isZoomApplied;

       public GeneralTimelineDataRetrieval(uint sessionId)
        {
            this.sessionId = sessionId;
            // Created once and never replaced, because both the callback and the worker lock on
            // this same object.
            ListofLoadedBlocks = new List<ulong>();
            firstMiniImageDataBlockSeqNo = 0;
        }
       /// <summary>
       /// Install Data Block Loaded Callback
       /// </summary>
       internal void InstallDataBlockLoadedCallback()
        {
            // DataLoadedCallBack is passed only here, and it is the only code that adds to the
            // loaded-block list. Without this registration the wait loop in LoadMiniImagesForindex
            // can end only by being stopped.
            PlaybackController.Instance.InstallDataBlockLoadedCallback(sessionId, DataLoadedCallBack);
        }
        /// <summary>
        /// DataLoaded Call Back
        /// </summary>
        /// <param name="uResultCode"></param>
        /// <param name="uRequestedBlockId"></param>
        /// <param name="uResponseBlockId"></param>
        /// <param name="uResponseTimestampMicroseconds"></param>
        /// <param name="uSessionId"></param>
        private void DataLoadedCallBack(uint uResultCode, ulong uRequestedBlockId, ulong uResponseBlockId, ulong uResponseTimestampMicroseconds, uint uSessionId)
        {
            // Reports for other sessions and unsuccessful results are dropped, so a block that
            // fails to load never counts as loaded, and a wait on it lasts until the load is
            // stopped. The response block id is recorded, not the requested one.
            if (uSessionId == sessionId && uResultCode == (uint)ResponseCodes.RESPONSE_SUCCESS)
            {
                // Takes the same lock as IsBlockLoaded and the Clear in the worker, so adding
                // never overlaps a scan or a reset of the list.
                lock (ListofLoadedBlocks)
                {
                    // Duplicates are allowed, because readers only ask whether an id is present.
                    ListofLoadedBlocks.Add(uResponseBlockId);
                }
            }
        }
        /// <summary>
        /// Loading MiniImages MiniImageCount From ByFrame Or ByTime First Image SequenceNumber
        /// </summary>
        internal void LoadMiniImagesForindex(ulong firstImageSequenceNo, uint miniImagesCount, uint channelBitMask)
        {
            // The task is started and not returned, so callers cannot await it. Completion is
            // signalled only by SetSelectedItem, and stopping is done by changing
            // firstMiniImageDataBlockSeqNo.
            Task.Factory.StartNew(() =>
            {

                // Example: first 10 with count 5 gives 10..14 inclusive. With count 0, no block
                // is fetched, but SetSelectedItem still runs.
                ulong lastImageSequenceNo = firstImageSequenceNo + miniImagesCount - 1;
                // The loop visits exactly miniImagesCount blocks. For example, first 10 and count
                // 3 visit 10, 11 and 12.
                for (ulong i = firstImageSequenceNo; i < firstImageSequenceNo + miniImagesCount; i++)
                {
                    // When a newer load has been started with a different first number, this task
                    // stops before fetching another block and does not call SetSelectedItem.
                    if (firstMiniImageDataBlockSeqNo != firstImageSequenceNo)
                        return;


                    // A block already reported since the last reposition is fetched directly.
                    // After one wait has finished, the list holds at least the last block of the
                    // range, so later blocks reposition again only if the callback did not report
                    // them.
                    if (!IsBlockLoaded(i))
                    {
                        lock (ListofLoadedBlocks)
                        {
                            // Clearing comes before the reposition so that ids from an earlier
                            // positioning cannot satisfy the wait below. It also drops reports for
                            // any other blocks.
                            ListofLoadedBlocks.Clear();
                        }
                        // Starts loading at the current block. The reports arrive later through
                        // DataLoadedCallBack.
                        PlaybackController.Instance.PositionToBlockId(sessionId, i);
                        // Waits for the last block of the range, not block i. With first 10 and
                        // count 5, positioning to 10 waits until block 14 is reported. There is no
                        // timeout.
                        while (!IsBlockLoaded(lastImageSequenceNo))
                        {
                            // Lets a newer load stop this one while it is still waiting, so an
                            // abandoned wait does not go on polling.
                            if (firstMiniImageDataBlockSeqNo != firstImageSequenceNo)
                                return;

                            // Blocks this worker thread for about 100 ms between checks of the
                            // list.
                            Task.Delay(100).Wait();
                        }
                    }
                    // Every mini image requests the sample count set in
                    // App.Instance.FrameBasedMiniImageSampleCount, and the range's first number is
                    // passed along so that receivers can match the data to its load.
                    GetDataBlockForMiniImages(channelBitMask, i, firstImageSequenceNo, App.Instance.FrameBasedMiniImageSampleCount);
                }

                // Reached only when every block was visited. It runs even when the count is zero
                // and nothing was fetched.
                if (SetSelectedItem != null)
                {
                    SetSelectedItem();
                }
            });

        }

        /// <summary>
        /// Whether the callback has reported the block as loaded since the last reposition.
        /// </summary>
        private bool IsBlockLoaded(ulong blockId)
        {
            // Locks the same list the callback adds to. Contains is a linear scan, which is cheap
            // for one range of ids.
            lock (ListofLoadedBlocks)
            {
                return ListofLoadedBlocks.Contains(blockId);
            }
        }

        /// <summary>
        /// Get Data Block For Mini Images
        /// </summary>
        /// <param name="channelBitMask"></param>
        /// <param name="blockId"></param>
        /// <param name="firstimageIndex"></param>
        /// <param name="desiredSamples"></param>
        private void GetDataBlockForMiniImages(uint channelBitMask, ulong blockId, ulong firstimageIndex, uint desiredSamples)
        {
            // Requests samples from index 0 up to desiredSamples, so the mini image covers the
            // start of the block.
            uint uRequestedStartSampleIndex = 0;
            uint uRequestedEndSampleIndex = desiredSamples;
            ulong uResponseBlockId, uResponseTriggerSampleOffset;
            uint uResponseStartSampleOffset, ResponsePreTriggerSampleOffset, ResponseTriggerType;
            float fResponseSamplingPeriod;
            // Parameters passed by ref must be definitely assigned before the call, which is why
            // these start at zero while the out parameters do not.
            uint uResponseSampleCount = 0;
            uint uSamplingFrequency = 0;
            ulong uResponseTimestampMicroseconds = 0;
            uint uResponsePreSamplesAdded;
            uint uResponseSampleCountPerChannel;
            uint uResponseOptionalBitMask = 0;
            uint uOutOfRangeFlagsCH1;
            float[] pfResponseSamplesCH1 = null;
            uint responseSamplesCH1Length = 0;
            float ResponseValueCH1 = 0.0F, AADMinValueCH1 = 0.0F, AADMaxValueCH1 = 0.0F, AADRMSValueCH1 = 0.0F,
                AADAverageCH1 = 0.0F, AADFrequencyCH1 = 0.0F, AADMedianCH1 = 0.0F, AADStDeviationCH1 = 0.0F,
                AADSampleRateCH1 = 0.0F;
            ushort ResponseDataStateCH1 = 0;
            uint ResponseOptionalBitmaskCH2 = 0;
            uint uOutOfRangeFlagsCH2;
            float[] pfResponseSamplesCH2 = null;
            uint responseSamplesCH2Length = 0;
            float ResponseValueCH2 = 0.0F, AADMinValueCH2 = 0.0F, AADMaxValueCH2 = 0.0F, AADRMSValueCH2 = 0.0F,
               AADAverageCH2 = 0.0F, AADFrequencyCH2 = 0.0F, AADMedianCH2 = 0.0F, AADStDeviationCH2 = 0.0F,
               AADSampleRateCH2 = 0.0F;
            ushort ResponseDataStateCH2 = 0;
            uint ResponseOptionalBitmaskCH3 = 0;
            uint uOutOfRangeFlagsCH3;
            float[] pfResponseSamplesCH3 = null;
            uint responseSamplesCH3Length = 0;
            float ResponseValueCH3 = 0.0F, AADMinValueCH3 = 0.0F, AADMaxValueCH3 = 0.0F, AADRMSValueCH3 = 0.0F,
               AADAverageCH3 = 0.0F, AADFrequencyCH3 = 0.0F, AADMedianCH3 = 0.0F, AADStDeviationCH3 = 0.0F,
               AADSampleRateCH3 = 0.0F;
            ushort ResponseDataStateCH3 = 0;
            uint ResponseOptionalBitmaskCH4 = 0;
            uint uOutOfRangeFlagsCH4;
            float[] pfResponseSamplesCH4 = null;
            uint responseSamplesCH4Length = 0;
            float ResponseValueCH4 = 0.0F, AADMinValueCH4 = 0.0F, AADMaxValueCH4 = 0.0F, AADRMSValueCH4 = 0.0F,
               AADAverageCH4 = 0.0F, AADFrequencyCH4 = 0.0F, AADMedianCH4 = 0.0F, AADStDeviationCH4 = 0.0F,
               AADSampleRateCH4 = 0.0F;
            ushort ResponseDataStateCH4 = 0;
            uint responseChannelCh9, uOutOfRangeFlagsCh9;
            float[] pfResponseSamplesCh9 = null;
            uint responseChannelCh25, uOutOfRangeFlagsCh25;
            float[] pfResponseSamplesCh25 = null;

            uint[] pDemodChFilteredOutBitmask = null;
            double[] pResponseSamplesEF = null;
            // Fills all out and ref arguments in a single call. This path uses only the sampling
            // period, the sample count, and the sample arrays and out-of-range flags of channels 1
            // to 4 and Ch25. The meter values and Ch9 are ignored.
            VMM.Common.NativeMethods.VMMPlaybackController_GetDataBlockById(channelBitMask, sessionId, blockId,
                out uResponseBlockId, desiredSamples, uRequestedStartSampleIndex, uRequestedEndSampleIndex,
                out uResponseStartSampleOffset, out uResponseTriggerSampleOffset, out ResponsePreTriggerSampleOffset,
                out ResponseTriggerType, out fResponseSamplingPeriod, ref uResponseSampleCount, ref uSamplingFrequency,
                ref uResponseTimestampMicroseconds, out uResponsePreSamplesAdded,
                ref uResponseOptionalBitMask, out uOutOfRangeFlagsCH1, out pfResponseSamplesCH1, ref responseSamplesCH1Length,
                ref ResponseValueCH1, ref AADMinValueCH1, ref AADMaxValueCH1, ref AADRMSValueCH1, ref AADAverageCH1,
                ref AADFrequencyCH1, ref AADMedianCH1, ref AADStDeviationCH1, ref AADSampleRateCH1, ref ResponseDataStateCH1,
                ref ResponseOptionalBitmaskCH2, out uOutOfRangeFlagsCH2, out pfResponseSamplesCH2, ref responseSamplesCH2Length,
                ref ResponseValueCH2, ref AADMinValueCH2, ref AADMaxValueCH2, ref AADRMSValueCH2, ref AADAverageCH2,
                ref AADFrequencyCH2, ref AADMedianCH2, ref AADStDeviationCH2, ref AADSampleRateCH2, ref ResponseDataStateCH2,
                ref ResponseOptionalBitmaskCH3, out uOutOfRangeFlagsCH3, out pfResponseSamplesCH3, ref responseSamplesCH3Length,
                ref ResponseValueCH3, ref AADMinValueCH3, ref AADMaxValueCH3, ref AADRMSValueCH3, ref AADAverageCH3,
                ref AADFrequencyCH3, ref AADMedianCH3, ref AADStDeviationCH3, ref AADSampleRateCH3, ref ResponseDataStateCH3,
                ref ResponseOptionalBitmaskCH4, out uOutOfRangeFlagsCH4, out pfResponseSamplesCH4, ref responseSamplesCH4Length,
                ref ResponseValueCH4, ref AADMinValueCH4, ref AADMaxValueCH4, ref AADRMSValueCH4, ref AADAverageCH4,
                ref AADFrequencyCH4, ref AADMedianCH4, ref AADStDeviationCH4, ref AADSampleRateCH4, ref ResponseDataStateCH4,
                out responseChannelCh9, out uOutOfRangeFlagsCh9, out pfResponseSamplesCh9,
                out responseChannelCh25, out uOutOfRangeFlagsCh25, out pfResponseSamplesCh25,
                out uResponseSampleCountPerChannel, out pDemodChFilteredOutBitmask, out pResponseSamplesEF);

            // Channels are added in the order 1, 2, 3, 4, then Ch25, and only for those returned
            // with data.
            List<LiveScopeData> miniImages = new List<LiveScopeData>();
            // Every trace of the block takes the sampling period that the library returns for it.
            float uSamplingPeriod = fResponseSamplingPeriod;
            // A zero-filled array of the returned sample count. This single array instance is
            // shared as the X values of every trace in the block.
            float[] dataSequence = new float[uResponseSampleCount];
            // A channel gets a trace only when the library returned a non-null sample array for
            // it, so the channel bit mask and the library's reply decide what appears.
            if (pfResponseSamplesCH1 != null)
            {
                // Only the low two bits of the channel's out-of-range flags are kept and stored as
                // a byte.
                miniImages.Add(new LiveScopeData()
                {
                    ChannelID = 1,
                    fXValues = dataSequence,
                    fYValues = pfResponseSamplesCH1,
                    uSampleCountPerChannel = uResponseSampleCount,
                    SamplingPeriod = uSamplingPeriod,
                    uOutOfRangeFlags = (byte)(uOutOfRangeFlagsCH1 & 0x03),
                });
            }

            if (pfResponseSamplesCH2 != null)
            {
                miniImages.Add(new LiveScopeData()
                {
                    ChannelID = 2,
                    fXValues = dataSequence,
                    fYValues = pfResponseSamplesCH2,
                    uSampleCountPerChannel = uResponseSampleCount,
                    SamplingPeriod = uSamplingPeriod,
                    uOutOfRangeFlags = (byte)(uOutOfRangeFlagsCH2 & 0x03),
                });
            }

            if (pfResponseSamplesCH3 != null)
            {
                miniImages.Add(new LiveScopeData()
                {
                    ChannelID = 3,
                    fXValues = dataSequence,
                    fYValues = pfResponseSamplesCH3,
                    uSampleCountPerChannel = uResponseSampleCount,
                    SamplingPeriod = uSamplingPeriod,
                    uOutOfRangeFlags = (byte)(uOutOfRangeFlagsCH3 & 0x03),
                });
            }
            if (pfResponseSamplesCH4 != null)
            {
                miniImages.Add(new LiveScopeData()
                {
                    ChannelID = 4,
                    fXValues = dataSequence,
                    fYValues = pfResponseSamplesCH4,
                    uSampleCountPerChannel = uResponseSampleCount,
                    SamplingPeriod = uSamplingPeriod,
                    uOutOfRangeFlags = (byte)(uOutOfRangeFlagsCH4 & 0x03),
                });
            }

            // Ch25 is added whenever its array is non-null, in the same way as channels 1 to 4.
            if (pfResponseSamplesCh25 != null)
            {
                // The id is log base 2 of 16777216 (2 to the 24th), plus one, truncated to int by
                // the cast. When the log is exact this gives 24 + 1 = 25.
                miniImages.Add(new LiveScopeData()
                {
                    ChannelID = (int)(Math.Log(16777216, 2) + 1),
                    fXValues = dataSequence,
                    fYValues = pfResponseSamplesCh25,
                    uSampleCountPerChannel = uResponseSampleCount,
                    SamplingPeriod = uSamplingPeriod,
                    uOutOfRangeFlags = (byte)(uOutOfRangeFlagsCh25 & 0x03),
                });
            }
            // The list is sent even when no channel returned data, so receivers must accept an
            // empty list.
            if (SendMiniImageData != null)
            {
                SendMiniImageData(miniImages, blockId,firstimageIndex);
            }
        }
        /// <summary>
        /// Get Data Block For Playback View
        /// </summary>
        /// <param name="channelBitMask"></param>
        /// <param name="blockId"></param>
        public void GetDataBlockForPlaybackView(uint channelBitMask, ulong blockId)
        {
            // The playback view always asks for FrameModeSampleCount samples, starting at index 0
            // and ending at that same count.
            uint desiredSampleCount = App.Instance.FrameModeSampleCount;
            uint uRequestedStartSampleIndex = 0;
            uint uRequestedEndSampleIndex = App.Instance.FrameModeSampleCount;
            ulong uResponseBlockId, uResponseTriggerSampleOffset;
            uint uResponseStartSampleOffset, ResponsePreTriggerSampleOffset, ResponseTriggerType;
            float fResponseSamplingPeriod;
            uint uResponseSampleCount = 0;
            uint uSamplingFrequency = 0;
            ulong uResponseTimestampMicroseconds = 0;
            uint uResponsePreSamplesAdded;
            uint uResponseSampleCountPerChannel;
            uint uResponseOptionalBitMask = 0;
            uint uOutOfRangeFlagsCH1;
            float[] pfResponseSamplesCH1 = null;
            uint responseSamplesCH1Length = 0;
            float ResponseValueCH1 = 0.0F, AADMinValueCH1 = 0.0F, AADMaxValueCH1 = 0.0F, AADRMSValueCH1 = 0.0F,
                AADAverageCH1 = 0.0F, AADFrequencyCH1 = 0.0F, AADMedianCH1 = 0.0F, AADStDeviationCH1 = 0.0F,
                AADSampleRateCH1 = 0.0F;
            ushort ResponseDataStateCH1 = 0;
            uint ResponseOptionalBitmaskCH2 = 0;
            uint uOutOfRangeFlagsCH2;
            float[] pfResponseSamplesCH2 = null;
            uint responseSamplesCH2Length = 0;
            float ResponseValueCH2 = 0.0F, AADMinValueCH2 = 0.0F, AADMaxValueCH2 = 0.0F, AADRMSValueCH2 = 0.0F,
               AADAverageCH2 = 0.0F, AADFrequencyCH2 = 0.0F, AADMedianCH2 = 0.0F, AADStDeviationCH2 = 0.0F,
               AADSampleRateCH2 = 0.0F;
            ushort ResponseDataStateCH2 = 0;
            uint ResponseOptionalBitmaskCH3 = 0;
            uint uOutOfRangeFlagsCH3;
            float[] pfResponseSamplesCH3 = null;
            uint responseSamplesCH3Length = 0;
            float ResponseValueCH3 = 0.0F, AADMinValueCH3 = 0.0F, AADMaxValueCH3 = 0.0F, AADRMSValueCH3 = 0.0F,
               AADAverageCH3 = 0.0F, AADFrequencyCH3 = 0.0F, AADMedianCH3 = 0.0F, AADStDeviationCH3 = 0.0F,
               AADSampleRateCH3 = 0.0F;
            ushort ResponseDataStateCH3 = 0;
            uint ResponseOptionalBitmaskCH4 = 0;
            uint uOutOfRangeFlagsCH4;
            float[] pfResponseSamplesCH4 = null;
            uint responseSamplesCH4Length = 0;
            float ResponseValueCH4 = 0.0F, AADMinValueCH4 = 0.0F, AADMaxValueCH4 = 0.0F, AADRMSValueCH4 = 0.0F,
               AADAverageCH4 = 0.0F, AADFrequencyCH4 = 0.0F, AADMedianCH4 = 0.0F, AADStDeviationCH4 = 0.0F,
               AADSampleRateCH4 = 0.0F;
            ushort ResponseDataStateCH4 = 0;
            uint responseChannelCh9, uOutOfRangeFlagsCh9;
            float[] pfResponseSamplesCh9 = null;
            uint responseChannelCh25, uOutOfRangeFlagsCh25;
            float[] pfResponseSamplesCh25 = null;

            uint[] pDemodChFilteredOutBitmask = null;
            double[] pResponseSamplesEF = null;
            // The call runs on the caller's thread and does not wait for a reposition, so the
            // block must already be available to the controller.
            VMM.Common.NativeMethods.VMMPlaybackController_GetDataBlockById(channelBitMask, sessionId, blockId,
                out uResponseBlockId, desiredSampleCount, uRequestedStartSampleIndex, uRequestedEndSampleIndex,
                out uResponseStartSampleOffset, out uResponseTriggerSampleOffset, out ResponsePreTriggerSampleOffset,
                out ResponseTriggerType, out fResponseSamplingPeriod, ref uResponseSampleCount, ref uSamplingFrequency,
                ref uResponseTimestampMicroseconds, out uResponsePreSamplesAdded,
                ref uResponseOptionalBitMask, out uOutOfRangeFlagsCH1, out pfResponseSamplesCH1, ref responseSamplesCH1Length,
                ref ResponseValueCH1, ref AADMinValueCH1, ref AADMaxValueCH1, ref AADRMSValueCH1, ref AADAverageCH1,
                ref AADFrequencyCH1, ref AADMedianCH1, ref AADStDeviationCH1, ref AADSampleRateCH1, ref ResponseDataStateCH1,
                ref ResponseOptionalBitmaskCH2, out uOutOfRangeFlagsCH2, out pfResponseSamplesCH2, ref responseSamplesCH2Length,
                ref ResponseValueCH2, ref AADMinValueCH2, ref AADMaxValueCH2, ref AADRMSValueCH2, ref AADAverageCH2,
                ref AADFrequencyCH2, ref AADMedianCH2, ref AADStDeviationCH2, ref AADSampleRateCH2, ref ResponseDataStateCH2,
                ref ResponseOptionalBitmaskCH3, out uOutOfRangeFlagsCH3, out pfResponseSamplesCH3, ref responseSamplesCH3Length,
                ref ResponseValueCH3, ref AADMinValueCH3, ref AADMaxValueCH3, ref AADRMSValueCH3, ref AADAverageCH3,
                ref AADFrequencyCH3, ref AADMedianCH3, ref AADStDeviationCH3, ref AADSampleRateCH3, ref ResponseDataStateCH3,
                ref ResponseOptionalBitmaskCH4, out uOutOfRangeFlagsCH4, out pfResponseSamplesCH4, ref responseSamplesCH4Length,
                ref ResponseValueCH4, ref AADMinValueCH4, ref AADMaxValueCH4, ref AADRMSValueCH4, ref AADAverageCH4,
                ref AADFrequencyCH4, ref AADMedianCH4, ref AADStDeviationCH4, ref AADSampleRateCH4, ref ResponseDataStateCH4,
                out responseChannelCh9, out uOutOfRangeFlagsCh9, out pfResponseSamplesCh9,
                out responseChannelCh25, out uOutOfRangeFlagsCh25, out pfResponseSamplesCh25,
                out uResponseSampleCountPerChannel, out pDemodChFilteredOutBitmask, out pResponseSamplesEF);

            // Codes 1 to 4 map to the trigger modes below. Any other value, including 0, leaves
            // the mode Undefined.
            TriggerModes triggerType = TriggerModes.Undefined;
            switch (ResponseTriggerType)
            {
                case 1:
                    triggerType = TriggerModes.Auto;
                    break;
                case 2:
                    triggerType = TriggerModes.None;
                    break;
                case 3:
                    triggerType = TriggerModes.Manual;
                    break;
                case 4:
                    triggerType = TriggerModes.Normal;
                    break;
            }

            List<LiveScopeData> liveScopeDataObj = new List<LiveScopeData>();
            float uSamplingPeriod = fResponseSamplingPeriod;
            // As in the mini-image path, one zero-filled array serves as the X values of every
            // trace in this block.
            float[] dataSequence = new float[uResponseSampleCount];
            if (pfResponseSamplesCH1 != null)
            {
                LiveScopeData liveScopeData = new LiveScopeData()
                {
                    ChannelID = 1,
                    fXValues = dataSequence,
                    fYValues = pfResponseSamplesCH1,
                    uSampleCountPerChannel = uResponseSampleCount,
                    SamplingPeriod = uSamplingPeriod,
                    uOutOfRangeFlags = (byte)(uOutOfRangeFlagsCH1 & 0x03),
                };

                // Channel 1 gets meter readings when the block-level optional bitmask is nonzero.
                // Channels 2 to 4 each test their own per-channel bitmask instead.
                if (uResponseOptionalBitMask != 0)
                {
                    // The data state is cast straight from the library's ushort. The median,
                    // standard deviation and sample rate returned for the channel are not copied.
                    liveScopeData.MeterChannelDataItem = new MeterChannelItem()
                    {
                        ChannelId = 1,
                        MeterDataState = (MeterDataState)ResponseDataStateCH1,
                        Value = ResponseValueCH1,
                        RmsValue = AADRMSValueCH1,
                        MinValue = AADMinValueCH1,
                        MaxValue = AADMaxValueCH1,
                        AvgValue = AADAverageCH1,
                        Frequency = AADFrequencyCH1
                    };
                }
                liveScopeDataObj.Add(liveScopeData);
            }

            if (pfResponseSamplesCH2 != null)
            {
                LiveScopeData liveScopeData = new LiveScopeData()
                {
                    ChannelID = 2,
                    fXValues = dataSequence,
                    fYValues = pfResponseSamplesCH2,
                    uSampleCountPerChannel = uResponseSampleCount,
                    SamplingPeriod = uSamplingPeriod,
                    uOutOfRangeFlags = (byte)(uOutOfRangeFlagsCH2 & 0x03),
                };

                // Channel 2 gets meter readings only when its own optional bitmask is nonzero.
                if (ResponseOptionalBitmaskCH2 != 0)
                {
                    liveScopeData.MeterChannelDataItem = new MeterChannelItem()
                    {
                        ChannelId = 2,
                        MeterDataState = (MeterDataState)ResponseDataStateCH2,
                        Value = ResponseValueCH2,
                        RmsValue = AADRMSValueCH2,
                        MinValue = AADMinValueCH2,
                        MaxValue = AADMaxValueCH2,
                        AvgValue = AADAverageCH2,
                        Frequency = AADFrequencyCH2
                    };
                }
                liveScopeDataObj.Add(liveScopeData);
            }

            if (pfResponseSamplesCH3 != null)
            {
                LiveScopeData liveScopeData = new LiveScopeData()
                {
                    ChannelID = 3,
                    fXValues = dataSequence,
                    fYValues = pfResponseSamplesCH3,
                    uSampleCountPerChannel = uResponseSampleCount,
                    SamplingPeriod = uSamplingPeriod,
                    uOutOfRangeFlags = (byte)(uOutOfRangeFlagsCH3 & 0x03),
                };

                // Channel 3 gets meter readings only when its own optional bitmask is nonzero.
                if (ResponseOptionalBitmaskCH3 != 0)
                {
                    liveScopeData.MeterChannelDataItem = new MeterChannelItem()
                    {
                        ChannelId = 3,
                        MeterDataState = (MeterDataState)ResponseDataStateCH3,
                        Value = ResponseValueCH3,
                        RmsValue = AADRMSValueCH3,
                        MinValue = AADMinValueCH3,
                        MaxValue = AADMaxValueCH3,
                        AvgValue = AADAverageCH3,
                        Frequency = AADFrequencyCH3
                    };
                }
                liveScopeDataObj.Add(liveScopeData);
            }
            if (pfResponseSamplesCH4 != null)
            {
                LiveScopeData liveScopeData = new LiveScopeData()
                {
                    ChannelID = 4,
                    fXValues = dataSequence,
                    fYValues = pfResponseSamplesCH4,
                    uSampleCountPerChannel = uResponseSampleCount,
                    SamplingPeriod = uSamplingPeriod,
                    uOutOfRangeFlags = (byte)(uOutOfRangeFlagsCH4 & 0x03),
                };

                // Channel 4 gets meter readings only when its own optional bitmask is nonzero.
                if (ResponseOptionalBitmaskCH4 != 0)
                {
                    liveScopeData.MeterChannelDataItem = new MeterChannelItem()
                    {
                        ChannelId = 4,
                        MeterDataState = (MeterDataState)ResponseDataStateCH4,
                        Value = ResponseValueCH4,
                        RmsValue = AADRMSValueCH4,
                        MinValue = AADMinValueCH4,
                        MaxValue = AADMaxValueCH4,
                        AvgValue = AADAverageCH4,
                        Frequency = AADFrequencyCH4
                    };
                }
                liveScopeDataObj.Add(liveScopeData);
            }

            // This path also includes the Ch9 trace, which the mini images leave out. Neither Ch9
            // nor Ch25 gets a meter item.
            if (pfResponseSamplesCh9 != null)
            {

                LiveScopeData liveScopeData = new LiveScopeData()
                {
                    ChannelID = (int)(Math.Log(256, 2) + 1),
                    fXValues = dataSequence,
                    fYValues = pfResponseSamplesCh9,
                    uSampleCountPerChannel = uResponseSampleCount,
                    SamplingPeriod = uSamplingPeriod,
                    uOutOfRangeFlags = (byte)(uOutOfRangeFlagsCh9 & 0x03),
                };
                liveScopeDataObj.Add(liveScopeData);
            }

            if (pfResponseSamplesCh25 != null)
            {

                LiveScopeData liveScopeData = new LiveScopeData()
                {
                    ChannelID = (int)(Math.Log(16777216, 2) + 1),
                    fXValues = dataSequence,
                    fYValues = pfResponseSamplesCh25,
                    uSampleCountPerChannel = uResponseSampleCount,
                    SamplingPeriod = uSamplingPeriod,
                    uOutOfRangeFlags = (byte)(uOutOfRangeFlagsCh25 & 0x03),
                };
                liveScopeDataObj.Add(liveScopeData);
            }

            // The full-block data is sent before any zoomed request, so the view receives it even
            // when zoom is applied.
            if (SendDataToPlaybackView != null)
            {
                SendDataToPlaybackView(blockId, triggerType, uResponseTriggerSampleOffset, fResponseSamplingPeriod, uSamplingFrequency, liveScopeDataObj);
            }

            // When zoom is on, the same block is requested a second time, limited to the stored
            // sample indices.
            if (_isZoomApplied)
            {
                ulong uResponseBlockIdZoomed, uResponseTriggerSampleOffsetZoomed;
                uint uResponseStartSampleOffsetZoomed, ResponsePreTriggerSampleOffsetZoomed, ResponseTriggerTypeZoomed;
                float fResponseSamplingPeriodZoomed;
                uint uResponseSampleCountZoomed = 0;
                uint uSamplingFrequencyZoomed = 0;
                ulong uResponseTimestampMicrosecondsZoomed = 0;
                uint uResponsePreSamplesAddedZoomed;
                uint uResponseSampleCountPerChannelZoomed;
                uint uResponseOptionalBitMaskZoomed = 0;
                float[] pfResponseSamplesCH1Zoomed = null;
                uint responseSamplesCH1LengthZoomed = 0;
                float ResponseValueCH1Zoomed = 0.0F, AADMinValueCH1Zoomed = 0.0F, AADMaxValueCH1Zoomed = 0.0F, AADRMSValueCH1Zoomed = 0.0F,
                    AADAverageCH1Zoomed = 0.0F, AADFrequencyCH1Zoomed = 0.0F, AADMedianCH1Zoomed = 0.0F, AADStDeviationCH1Zoomed = 0.0F,
                    AADSampleRateCH1Zoomed = 0.0F;
                ushort ResponseDataStateCH1Zoomed = 0;
                uint ResponseOptionalBitmaskCH2Zoomed = 0;
                float[] pfResponseSamplesCH2Zoomed = null;
                uint responseSamplesCH2LengthZoomed = 0;
                float ResponseValueCH2Zoomed = 0.0F, AADMinValueCH2Zoomed = 0.0F, AADMaxValueCH2Zoomed = 0.0F, AADRMSValueCH2Zoomed = 0.0F,
                   AADAverageCH2Zoomed = 0.0F, AADFrequencyCH2Zoomed = 0.0F, AADMedianCH2Zoomed = 0.0F, AADStDeviationCH2Zoomed = 0.0F,
                   AADSampleRateCH2Zoomed = 0.0F;
                ushort ResponseDataStateCH2Zoomed = 0;
                uint ResponseOptionalBitmaskCH3Zoomed = 0;
                float[] pfResponseSamplesCH3Zoomed = null;
                uint responseSamplesCH3LengthZoomed = 0;
                float ResponseValueCH3Zoomed = 0.0F, AADMinValueCH3Zoomed = 0.0F, AADMaxValueCH3Zoomed = 0.0F, AADRMSValueCH3Zoomed = 0.0F,
                   AADAverageCH3Zoomed = 0.0F, AADFrequencyCH3Zoomed = 0.0F, AADMedianCH3Zoomed = 0.0F, AADStDeviationCH3Zoomed = 0.0F,
                   AADSampleRateCH3Zoomed = 0.0F;
                ushort ResponseDataStateCH3Zoomed = 0;
                uint ResponseOptionalBitmaskCH4Zoomed = 0;
                float[] pfResponseSamplesCH4Zoomed = null;
                uint responseSamplesCH4LengthZoomed = 0;
                float ResponseValueCH4Zoomed = 0.0F, AADMinValueCH4Zoomed = 0.0F, AADMaxValueCH4Zoomed = 0.0F, AADRMSValueCH4Zoomed = 0.0F,
                   AADAverageCH4Zoomed = 0.0F, AADFrequencyCH4Zoomed = 0.0F, AADMedianCH4Zoomed = 0.0F, AADStDeviationCH4Zoomed = 0.0F,
                   AADSampleRateCH4Zoomed = 0.0F;
                ushort ResponseDataStateCH4Zoomed = 0;
                uint responseChannelCh9Zoomed;
                float[] pfResponseSamplesCh9Zoomed = null;
                uint responseChannelCh25Zoomed;
                float[] pfResponseSamplesCh25Zoomed = null;
                uint[] pDemodChFilteredOutBitmaskZoomed = null;
                double[] pResponseSamplesEFZoomed = null;
                // The desired count stays FrameModeSampleCount, and only the start and end indices
                // change for the zoomed request.
                desiredSampleCount = App.Instance.FrameModeSampleCount;
                uRequestedStartSampleIndex = _zoomStartIndex;
                uRequestedEndSampleIndex = _zoomEndIndex;

                // The out-of-range flag variables from the first request are reused here and
                // overwritten. Zoomed traces set their flags to 0 anyway, so those values are not
                // used.
                VMM.Common.NativeMethods.VMMPlaybackController_GetDataBlockById(channelBitMask, sessionId, blockId,
                    out uResponseBlockIdZoomed, desiredSampleCount, uRequestedStartSampleIndex, uRequestedEndSampleIndex,
                    out uResponseStartSampleOffsetZoomed, out uResponseTriggerSampleOffsetZoomed, out ResponsePreTriggerSampleOffsetZoomed,
                    out ResponseTriggerTypeZoomed, out fResponseSamplingPeriodZoomed, ref uResponseSampleCountZoomed, ref uSamplingFrequencyZoomed,
                    ref uResponseTimestampMicrosecondsZoomed, out uResponsePreSamplesAddedZoomed,

                    ref uResponseOptionalBitMaskZoomed, out uOutOfRangeFlagsCH1, out pfResponseSamplesCH1Zoomed, ref responseSamplesCH1LengthZoomed,
                    ref ResponseValueCH1Zoomed, ref AADMinValueCH1Zoomed, ref AADMaxValueCH1Zoomed, ref AADRMSValueCH1Zoomed, ref AADAverageCH1Zoomed,
                    ref AADFrequencyCH1Zoomed, ref AADMedianCH1Zoomed, ref AADStDeviationCH1Zoomed, ref AADSampleRateCH1Zoomed, ref ResponseDataStateCH1Zoomed,

                    ref ResponseOptionalBitmaskCH2Zoomed, out uOutOfRangeFlagsCH2, out pfResponseSamplesCH2Zoomed, ref responseSamplesCH2LengthZoomed,
                    ref ResponseValueCH2Zoomed, ref AADMinValueCH2Zoomed, ref AADMaxValueCH2Zoomed, ref AADRMSValueCH2Zoomed, ref AADAverageCH2Zoomed,
                    ref AADFrequencyCH2Zoomed, ref AADMedianCH2Zoomed, ref AADStDeviationCH2Zoomed, ref AADSampleRateCH2Zoomed, ref ResponseDataStateCH2Zoomed,

                    ref ResponseOptionalBitmaskCH3Zoomed, out uOutOfRangeFlagsCH3, out pfResponseSamplesCH3Zoomed, ref responseSamplesCH3LengthZoomed,
                    ref ResponseValueCH3Zoomed, ref AADMinValueCH3Zoomed, ref AADMaxValueCH3Zoomed, ref AADRMSValueCH3Zoomed, ref AADAverageCH3Zoomed,
                    ref AADFrequencyCH3Zoomed, ref AADMedianCH3Zoomed, ref AADStDeviationCH3Zoomed, ref AADSampleRateCH3Zoomed, ref ResponseDataStateCH3Zoomed,

                    ref ResponseOptionalBitmaskCH4Zoomed, out uOutOfRangeFlagsCH4, out pfResponseSamplesCH4Zoomed, ref responseSamplesCH4LengthZoomed,
                    ref ResponseValueCH4Zoomed, ref AADMinValueCH4Zoomed, ref AADMaxValueCH4Zoomed, ref AADRMSValueCH4Zoomed, ref AADAverageCH4Zoomed,
                    ref AADFrequencyCH4Zoomed, ref AADMedianCH4Zoomed, ref AADStDeviationCH4Zoomed, ref AADSampleRateCH4Zoomed, ref ResponseDataStateCH4Zoomed,
                    out responseChannelCh9Zoomed, out uOutOfRangeFlagsCh9, out pfResponseSamplesCh9Zoomed,
                    out responseChannelCh25Zoomed, out uOutOfRangeFlagsCh25, out pfResponseSamplesCh25Zoomed,
                    out uResponseSampleCountPerChannelZoomed, out pDemodChFilteredOutBitmaskZoomed, out pResponseSamplesEFZoomed);

                // Zoomed traces are added in the order 1 to 4, then Ch25, then Ch9. This differs
                // from the full-block order, where Ch9 comes before Ch25.
                List<LiveScopeData> zoomedTraces = new List<LiveScopeData>();
                float uSamplingPeriodZoomed = fResponseSamplingPeriodZoomed;
                // A separate zero-filled array sized by the zoomed sample count, shared by all
                // zoomed traces.
                float[] dataSequenceZoomed = new float[uResponseSampleCountZoomed];
                if (pfResponseSamplesCH1Zoomed != null)
                {
                    zoomedTraces.Add(new LiveScopeData()
                    {
                        ChannelID = 1,
                        fXValues = dataSequenceZoomed,
                        fYValues = pfResponseSamplesCH1Zoomed,
                        uSampleCountPerChannel = uResponseSampleCountZoomed,
                        SamplingPeriod = uSamplingPeriodZoomed,
                        uOutOfRangeFlags = 0,
                    });
                }

                if (pfResponseSamplesCH2Zoomed != null)
                {
                    zoomedTraces.Add(new LiveScopeData()
                    {
                        ChannelID = 2,
                        fXValues = dataSequenceZoomed,
                        fYValues = pfResponseSamplesCH2Zoomed,
                        uSampleCountPerChannel = uResponseSampleCountZoomed,
                        SamplingPeriod = uSamplingPeriodZoomed,
                        uOutOfRangeFlags = 0,
                    });
                }

                if (pfResponseSamplesCH3Zoomed != null)
                {
                    zoomedTraces.Add(new LiveScopeData()
                    {
                        ChannelID = 3,
                        fXValues = dataSequenceZoomed,
                        fYValues = pfResponseSamplesCH3Zoomed,
                        uSampleCountPerChannel = uResponseSampleCountZoomed,
                        SamplingPeriod = uSamplingPeriodZoomed,
                        uOutOfRangeFlags = 0,
                    });
                }
                if (pfResponseSamplesCH4Zoomed != null)
                {
                    zoomedTraces.Add(new LiveScopeData()
                    {
                        ChannelID = 4,
                        fXValues = dataSequenceZoomed,
                        fYValues = pfResponseSamplesCH4Zoomed,
                        uSampleCountPerChannel = uResponseSampleCountZoomed,
                        SamplingPeriod = uSamplingPeriodZoomed,
                        uOutOfRangeFlags = 0,
                    });
                }
                if (pfResponseSamplesCh25Zoomed != null)
                {
                    zoomedTraces.Add(new LiveScopeData()
                    {
                        ChannelID = (int)(Math.Log(16777216, 2) + 1),
                        fXValues = dataSequenceZoomed,
                        fYValues = pfResponseSamplesCh25Zoomed,
                        uSampleCountPerChannel = uResponseSampleCountZoomed,
                        SamplingPeriod = uSamplingPeriodZoomed,
                        uOutOfRangeFlags = 0,
                    });
                }
                if (pfResponseSamplesCh9Zoomed != null)
                {
                    zoomedTraces.Add(new LiveScopeData()
                    {
                        ChannelID = (int)(Math.Log(256, 2) + 1),
                        fXValues = dataSequenceZoomed,
                        fYValues = pfResponseSamplesCh9Zoomed,
                        uSampleCountPerChannel = uResponseSampleCountZoomed,
                        SamplingPeriod = uSamplingPeriodZoomed,
                        uOutOfRangeFlags = 0,
                    });
                }
                // Sent even when the zoomed list is empty.
                if (SendZoomData != null)
                {
                    SendZoomData(zoomedTraces);
                }

            }
        

        }
        /// <summary>
        /// Gets the result string.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns></returns>
        private string GetResourceString(string key)
        {
            Object resourceValue = null;
            // Without a running WPF application there is nothing to search, so the value stays
            // null and an empty string is returned.
            if (System.Windows.Application.Current != null)
            {
                // FindResource searches the application's resources and throws when the key is not
                // found. A missing key therefore raises an exception rather than returning an
                // empty string.
                resourceValue = System.Windows.Application.Current.FindResource(key);
            }

            if (resourceValue == null)
            {
                // A resource whose value is null also yields an empty string.
                return string.Empty;
            }

            // Non-string resources are returned as their ToString text.
            return resourceValue.ToString();
        }

        internal void SetZoomOnOff(bool isZoomOn)
        {
            // Switching zoom off keeps the stored indices. Switching it on again reuses them, or 0
            // to 0 if SetZoomIndices was never called.
            _isZoomApplied = isZoomOn;
        }

        internal void SetZoomIndices(uint startIndex, uint endIndex)
        {
            // Storing new indices also switches zoom on, so the next GetDataBlockForPlaybackView
            // makes the zoomed request.
            _zoomStartIndex=startIndex;
            _zoomEndIndex=endIndex;
            _isZoomApplied=true;
        }
    }
}
