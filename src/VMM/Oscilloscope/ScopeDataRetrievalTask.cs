/*
 * Runs a background loop that, on each GetFrames signal, asks the native controller which
 * acquisition blocks it holds, picks which of them to fetch, and turns each fetched block into
 * lists of LiveScopeData published through static delegates. DoTaskWork picks blocks between the
 * last one retrieved and the newest one, applying secondary-trigger, roll-mode and 33 ms throttle
 * rules. RetrieveBlockData fetches one block and publishes its waveforms with meter values, then
 * an optional zoomed re-read of the same block, then an engine speed reading. uLastBlockRetrieved,
 * advanced only after a successful fetch, links the two methods across passes. Terminate wakes the
 * loop through the shared AutoResetEvent, and the loop sets IsTerminated when it sees the request.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Windows;
using UILayer.Enums;
using UILayer.Models.Common;
using UILayer.VMM.Common;
using UILayer.VMM.OBDII;
using UILayer.VMM.SerialData;
using UILayer.ViewModels.Common;
using static UILayer.Classes.AppCore;

namespace UILayer.VMM.Oscilloscope
{
    /// <summary>
    /// This class implements a dedicated thread for retrieving data from
    /// the scope buffers and sending the data to all subscribers via events.
    /// </summary>
    public class ScopeDataRetrievalTask
    {
        /// <summary>
        /// Set only by the background loop when it sees the termination flag, so a caller can poll
        /// it after Terminate to learn that the loop has stopped or is stopping.
        /// </summary>
        public bool IsTerminated
        {
            get { return _IsTerminated; }
            private set
            {
                if (_IsTerminated != value)
                {
                    _IsTerminated = value;
                }
            }
        }

        #region Constructors

        /// <summary>
        /// The event and stopwatch are created before Task.Run because DoTaskWork starts the
        /// stopwatch and waits on the event straight away. The serial data manager is captured once
        /// here and checked for every fetched block.
        /// </summary>
        public ScopeDataRetrievalTask()
        {
            m_newDataEvent = new System.Threading.AutoResetEvent(false);
            serialDataManager = SerialDataManager.Instance;
            m_throttleStopwatch = new Stopwatch();

            // Start Task in background
            Task.Run(() => DoTaskWork());
        }

        #endregion Constructors

        #region Private

        /// <summary>
        /// Codes other than 1 to 4, including 0, give NONE, the same result as code 2.
        /// </summary>
        private TriggerSourceType ConvertTriggerSource(uint uTriggerSource)
        {
            switch (uTriggerSource)
            {
                case 1:
                    return TriggerSourceType.AUTO;
                case 2:
                    return TriggerSourceType.NONE;
                case 3:
                    return TriggerSourceType.MANUAL;
                case 4:
                    return TriggerSourceType.NORMAL;
                default:
                    return TriggerSourceType.NONE;
            }
        }

        #endregion Private

        #region Public

        /// <summary>
        /// Method for retrieving latest frames from scope buffers
        /// </summary>
        public void GetFrames()
        {
            //Give green light to task to retrieve data
            m_newDataEvent.Set();
        }

        /// <summary>
        /// Method used for terminating thread
        /// </summary>
        public void Terminate()
        {
            // The flag is set before the event so the woken loop sees it in its check right after
            // the wait. If the loop is in the middle of a batch, it stops after the current block
            // and sets IsTerminated.
            m_bTerminate = true;
            //Set ready to terminate if idle (left in unsignalled state)
            m_newDataEvent.Set();
        }

        #endregion Public

        #region Private Static Methods

        /// <summary>
        /// The stopwatch runs for the life of the task and measures the time since the last
        /// throttled non-roll fetch. bFirstPassAfterGo lets the first such fetch after start, and
        /// the first one after a secondary-trigger block is taken, skip the 33 ms wait.
        /// </summary>
        private void DoTaskWork()
        {
            m_throttleStopwatch.Start();
            bool bFirstPassAfterGo = true;
            while (true)
            {
                //Check if task was requested to exit
                if (m_bTerminate)
                {
                    IsTerminated = true;
                    return;
                }
                //Wait for request to retrieve data
                m_newDataEvent.WaitOne();
                //Check if task was requested to exit,
                if (m_bTerminate)
                {
                    IsTerminated = true;

                    return;
                }
                ulong uLastAvailableBlock = 0;
                uint uNumAvailableBlocks = 0;
                // Reports the newest block ID and how many blocks are currently held. A count of
                // zero ends the pass with nothing fetched.
                NativeMethods.VMMController_GetAvailableBlockInfo(out uLastAvailableBlock, out uNumAvailableBlocks);
                if (uNumAvailableBlocks > 0)
                {
                    // Keeps the first-ID subtraction below from wrapping below zero. When the
                    // newest ID is smaller than the count, the pass fetches nothing.
                    if (uLastAvailableBlock >= uNumAvailableBlocks)
                    {
                        // The oldest block still held. Example: newest 100 with 10 held gives 100
                        // + 1 - 10 = 91.
                        ulong uFirstBlockId = uLastAvailableBlock + 1 - uNumAvailableBlocks;

                        ulong uCurrentBlock;
                        if (uLastAvailableBlock >= uLastBlockRetrieved)
                        {
                            //Just Publish the new blocks that have been created sice last time
                            uCurrentBlock = uLastBlockRetrieved + 1;
                            // The resume point is never allowed to fall before the oldest held
                            // block. Example: with newest 100 and 10 held, a last retrieved block
                            // of 95 resumes at 96, but a last retrieved block of 50 gives 51,
                            // which is raised to 91.
                            if (uCurrentBlock < uFirstBlockId)
                            {
                                uCurrentBlock = uFirstBlockId;
                            }
                        }
                        else
                        {
                            //Reset the situation since it seems we have restarted acquisition
                            //And start from the current one
                            uLastBlockRetrieved = 0;
                            // A newest ID below the last retrieved one is treated as restarted
                            // numbering, so only the newest block is fetched. The resume point
                            // starts again from that block once it is retrieved.
                            uCurrentBlock = uLastAvailableBlock;
                        }
                        //Get the current Mode
                        ScopeModes scopeMode;
                        // Read once per pass and used for every block in the batch. A missing
                        // property counts as None, which gets the throttled non-roll handling.
                        object scopeModeProperty = System.Windows.Application.Current.Properties["CurrentScopeMode"];

                        if (scopeModeProperty == null)
                            scopeMode = ScopeModes.None;
                        else scopeMode = (ScopeModes)scopeModeProperty;

                        // In roll mode every block from the start point up to the newest one is
                        // fetched in order, with no throttle. The other branches below skip blocks
                        // by advancing the counter.
                        while (uCurrentBlock <= uLastAvailableBlock)
                        {
                            // While a secondary trigger is active, every block is skipped except
                            // the one whose ID equals SecondaryTriggerBlockID, and that one only
                            // until it has been taken once. After that, every block is skipped
                            // until the trigger is cleared.
                            if (VMMController.Instance.Is_SecondaryTriggerActivated)
                            {
                                if (VMMController.Instance.Is_SecondaryBlockFetched)
                                {
                                    uCurrentBlock++;
                                    continue;
                                }
                                else
                                {
                                    if (uCurrentBlock == VMMController.Instance.SecondaryTriggerBlockID)
                                    {
                                        // Marked as fetched before retrieval, so this block is
                                        // taken only once even if its native read reports a
                                        // failure. The first-pass flag is re-armed so the next
                                        // throttled frame is shown without waiting.
                                        VMMController.Instance.Is_SecondaryBlockFetched = true;
                                        bFirstPassAfterGo = true;
                                    }
                                    else
                                    {
                                        uCurrentBlock++;
                                        continue;
                                    }
                                }
                            }
                            else if (scopeMode != ScopeModes.RollMode)
                            {
                                // Outside roll mode only the newest block of the batch can be
                                // shown; older ones are stepped over.
                                if (uCurrentBlock < uLastAvailableBlock)
                                {
                                    uCurrentBlock++;
                                    continue;
                                }
                                // A frame is skipped if fewer than 33 ms have passed since the
                                // last shown one, unless it is the first after start or after a
                                // secondary block. Skipping moves the counter past the newest ID,
                                // so the batch ends with nothing fetched.
                                if (bFirstPassAfterGo)
                                    bFirstPassAfterGo = false;
                                else
                                {
                                    if (m_throttleStopwatch.ElapsedMilliseconds < 33) // Limit it to 33ms, i.e. about 30 updates/sec
                                    {
                                        uCurrentBlock++;
                                        continue;
                                    }
                                }
                                // Restarted only when a frame is actually fetched, so the 33 ms
                                // window always counts from the last fetch.
                                m_throttleStopwatch.Restart();
                            }
                            // Reached for each block in roll mode, for the single newest block
                            // otherwise, and for the secondary trigger block. Success moves
                            // uLastBlockRetrieved forward.
                            RetrieveBlockData(uCurrentBlock);
                            //Break here so last block display only once, but first block not checked again
                            if (uCurrentBlock == uLastAvailableBlock)
                                break;
                            //Allow to omit here last block if the new block is already available
                            if (m_bTerminate)
                            {
                                // Stopping here leaves the rest of the batch unfetched. The next
                                // outer iteration sees the flag and returns.
                                IsTerminated = true;
                                break;
                            }
                            //else - go on with next block
                            uCurrentBlock++;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Method used for data aquisition from set buffers
        /// </summary>
        /// <param name="uBlockId"></param>
        public void RetrieveBlockData(ulong uBlockId)
        {
            // Passed unchanged to both native reads in this method.
            uint uOptions = 0; //Option bits - currently not implemented

            uint uFullChannelMask;
            ScopeModes scopeMode;
            // Falls back to None when there is no current Application, and also when the property
            // is missing.
            if (Application.Current == null)
                scopeMode = ScopeModes.None;
            else
            {
                object scopeModeProperty = Application.Current.Properties["CurrentScopeMode"];

                if (scopeModeProperty == null)
                    scopeMode = ScopeModes.None;
                else scopeMode = (ScopeModes)scopeModeProperty;
            }

            // Always store the complete frame, store even data in the zoom region
            uFullChannelMask = 0;

            // The channel mask comes from the channel manager for whichever tool is active. With
            // neither tool active it stays zero, apart from the serial bit added below.
            if (StateManager.CurrentlyActiveTool == ToolType.eOSCILLOSCOPE)
            {
                uFullChannelMask = ChannelManager.IChannelmanagerInstance.GetEnabledChannelsBitMask(ChannelOwner.SCOPE);
            }
            if (StateManager.CurrentlyActiveTool == ToolType.eSIGNAL_GENERATOR)
            {
                uFullChannelMask = ChannelManager.IChannelmanagerInstance.GetEnabledChannelsBitMask(ChannelOwner.SIGGEN);
            }
            if (serialDataManager.IsSerialDataConnected)
            {
                // Bit 27 is set on top of the tool's channels whenever serial data is connected.
                uFullChannelMask |= 0x08000000u;
            }
            ulong uTimeReference = 0;
            // The main read asks for the full frame, indices 0 to FrameModeSampleCount - 1.
            // uStartIndex and uEndIndex are reused and overwritten for the zoom read.
            uint uNumSamples = App.Instance.FrameModeSampleCount;
            uint uStartIndex = 0;
            uint uEndIndex = uNumSamples - 1;
            ulong uMicrosecTimestamp = 0;
            uint ss, num_ch, uTriggerSource, sample_ix_max;
            uint uFSmp = 0;
            ulong us = 0;

            float freqMax;

            // props of channel 0
            float ch0_offset = 0.0f;
            float ch0_min = 0.0f, ch0_max = 0.0f, ch0_rms = 0.0f;
            float ch0_avg = 0.0f, ch0_freq = 0.0f;
            float ch0_aux1 = 0.0f, ch0_aux2 = 0.0f, ch0_aux3 = 0.0f;
            uint ch0_status = 0;
            ushort ch0_datastate = 0;

            // props of channel 1
            float ch1_offset = 0.0f;
            float ch1_min = 0.0f, ch1_max = 0.0f, ch1_rms = 0.0f;
            float ch1_avg = 0.0f, ch1_freq = 0.0f;
            float ch1_aux1 = 0.0f, ch1_aux2 = 0.0f, ch1_aux3 = 0.0f;
            uint ch1_status = 0;
            ushort ch1_datastate = 0;

            // props of channel 2
            float ch2_offset = 0.0f;
            float ch2_min = 0.0f, ch2_max = 0.0f, ch2_rms = 0.0f;
            float ch2_avg = 0.0f, ch2_freq = 0.0f;
            float ch2_aux1 = 0.0f, ch2_aux2 = 0.0f, ch2_aux3 = 0.0f;
            uint ch2_status = 0;
            ushort ch2_datastate = 0;

            // props of channel 3
            float ch3_offset = 0.0f;
            float ch3_min = 0.0f, ch3_max = 0.0f, ch3_rms = 0.0f;
            float ch3_avg = 0.0f, ch3_freq = 0.0f;
            float ch3_aux1 = 0.0f, ch3_aux2 = 0.0f, ch3_aux3 = 0.0f;
            ushort ch3_datastate = 0;
            uint ch3_status = 0;

            // One call returns the status, timestamp, trigger source, per-channel waveforms with
            // meter values, barometric and anemometer series, and engine signals. A null waveform
            // array means that channel is absent from the block. A nonzero status ss means nothing
            // from this block is published, and the resume point does not move.
            NativeMethods.VMMController_GetDataBlockById
                (uFullChannelMask, uOptions,
                uBlockId, uNumSamples,
                uStartIndex, uEndIndex, out ss,
                out uMicrosecTimestamp, out num_ch, out uTriggerSource,
                out freqMax, ref uTimeReference, ref uFSmp, ref us, out sample_ix_max, ref ch0_status,

                out float[] channel0_fpGraphData, ref ch0_offset, ref ch0_min, ref ch0_max,
                ref ch0_rms, ref ch0_avg, ref ch0_freq, ref ch0_aux1, ref ch0_aux2, ref ch0_aux3, ref ch0_datastate, ref ch1_status,
                out float[] channel1_fpGraphData, ref ch1_offset, ref ch1_min, ref ch1_max,
                ref ch1_rms, ref ch1_avg, ref ch1_freq, ref ch1_aux1, ref ch1_aux2, ref ch1_aux3, ref ch1_datastate, ref ch2_status,
                out float[] channel2_fpGraphData, ref ch2_offset, ref ch2_min, ref ch2_max,
                ref ch2_rms, ref ch2_avg, ref ch2_freq, ref ch2_aux1, ref ch2_aux2, ref ch2_aux3, ref ch2_datastate, ref ch3_status,
                out float[] channel3_fpGraphData, ref ch3_offset, ref ch3_min, ref ch3_max,
                ref ch3_rms, ref ch3_avg, ref ch3_freq, ref ch3_aux1, ref ch3_aux2, ref ch3_aux3, ref ch3_datastate,
                out uint uBarometricValidity, out float[] pBarometricData, out uint uAnemometerValidity, out float[] pAnemometerData,
                out uint uEngineDataAvailable, out uint[] pSignalIds, out double[] pSignalValues);

            //Send Live data based on the modes
            List<LiveScopeData> lstScreenData = new List<LiveScopeData>();

            // All four holders are created first so that meter items can be attached before it is
            // decided which channels join the list. Holders for channels with no waveform are
            // dropped.
            LiveScopeData stChannel0Data = new LiveScopeData();
            LiveScopeData stChannel1Data = new LiveScopeData();
            LiveScopeData stChannel2Data = new LiveScopeData();
            LiveScopeData stChannel3Data = new LiveScopeData();

            // For Chanel Meter 
            if (ss == 0)
            {
                // A meter reading is attached only to a channel that returned waveform data and
                // whose data state is not invalid. The same null test decides below whether the channel
                // is published at all.
                if (channel0_fpGraphData != null && (MeterDataState)ch0_datastate != MeterDataState.eINVALID_DATA)
                    stChannel0Data.MeterChannelDataItem = new MeterChannelItem { ChannelId = 0, MeterDataState = (MeterDataState)ch0_datastate, Value = ch0_offset, RmsValue = ch0_rms, MinValue = ch0_min, MaxValue = ch0_max, AvgValue = ch0_avg, Frequency = ch0_freq };

                if (channel1_fpGraphData != null && (MeterDataState)ch1_datastate != MeterDataState.eINVALID_DATA)
                    stChannel1Data.MeterChannelDataItem = new MeterChannelItem { ChannelId = 1, MeterDataState = (MeterDataState)ch1_datastate, Value = ch1_offset, RmsValue = ch1_rms, MinValue = ch1_min, MaxValue = ch1_max, AvgValue = ch1_avg, Frequency = ch1_freq };

                if (channel2_fpGraphData != null && (MeterDataState)ch2_datastate != MeterDataState.eINVALID_DATA)
                    stChannel2Data.MeterChannelDataItem = new MeterChannelItem { ChannelId = 2, MeterDataState = (MeterDataState)ch2_datastate, Value = ch2_offset, RmsValue = ch2_rms, MinValue = ch2_min, MaxValue = ch2_max, AvgValue = ch2_avg, Frequency = ch2_freq };

                if (channel3_fpGraphData != null && (MeterDataState)ch3_datastate != MeterDataState.eINVALID_DATA)
                    stChannel3Data.MeterChannelDataItem = new MeterChannelItem { ChannelId = 3, MeterDataState = (MeterDataState)ch3_datastate, Value = ch3_offset, RmsValue = ch3_rms, MinValue = ch3_min, MaxValue = ch3_max, AvgValue = ch3_avg, Frequency = ch3_freq };
            }
            if (ss == 0)
            {
                // Recorded only on success, so DoTaskWork's next pass resumes after this block. A
                // failed read leaves the resume point where it was.
                uLastBlockRetrieved = uBlockId;

                // Divides us by one million; for example, 20 gives 0.00002.
                float fSamplePeriod = (float)(us / 1e6);

                // One zero-filled X array of length uFSmp is shared by every series in this block.
                // Any change to it through one LiveScopeData is seen by all the others.
                float[] pXGraphData = new float[uFSmp];
                if (channel0_fpGraphData != null)
                {
                    stChannel0Data.ChannelID = 0;
                    stChannel0Data.fXValues = pXGraphData;
                    stChannel0Data.fYValues = channel0_fpGraphData;
                    stChannel0Data.uSampleCountPerChannel = uFSmp;
                    stChannel0Data.SamplingPeriod = fSamplePeriod;
                    // Only the low two status bits become the out-of-range flags; the other bits
                    // are dropped.
                    stChannel0Data.uOutOfRangeFlags = (byte)(ch0_status & 3);

                    lstScreenData.Add(stChannel0Data);
                }
                if (channel1_fpGraphData != null)
                {
                    stChannel1Data.ChannelID = 1;
                    stChannel1Data.fXValues = pXGraphData;
                    stChannel1Data.fYValues = channel1_fpGraphData;
                    stChannel1Data.uSampleCountPerChannel = uFSmp;
                    stChannel1Data.SamplingPeriod = fSamplePeriod;
                    stChannel1Data.uOutOfRangeFlags = (byte)(ch1_status & 3);

                    lstScreenData.Add(stChannel1Data);
                }

                if (channel2_fpGraphData != null)
                {
                    stChannel2Data.ChannelID = 2;
                    stChannel2Data.fXValues = pXGraphData;
                    stChannel2Data.fYValues = channel2_fpGraphData;
                    stChannel2Data.uSampleCountPerChannel = uFSmp;
                    stChannel2Data.SamplingPeriod = fSamplePeriod;
                    stChannel2Data.uOutOfRangeFlags = (byte)(ch2_status & 3);

                    lstScreenData.Add(stChannel2Data);
                }

                if (channel3_fpGraphData != null)
                {
                    stChannel3Data.ChannelID = 3;
                    stChannel3Data.fXValues = pXGraphData;
                    stChannel3Data.fYValues = channel3_fpGraphData;
                    stChannel3Data.uSampleCountPerChannel = uFSmp;
                    stChannel3Data.SamplingPeriod = fSamplePeriod;
                    stChannel3Data.uOutOfRangeFlags = (byte)(ch3_status & 3);

                    lstScreenData.Add(stChannel3Data);
                }

                //Check for anemometer data
                if (pAnemometerData != null)
                {
                    // The channel ID is the base-2 logarithm of that constant, cast to int, which
                    // drops any fractional part of the floating-point result.
                    LiveScopeData stAnemometerData = new LiveScopeData
                    {
                        ChannelID = (int)Math.Log(16777216d, 2),
                        fXValues = pXGraphData,
                        fYValues = pAnemometerData,
                        uSampleCountPerChannel = uFSmp,
                        SamplingPeriod = fSamplePeriod,
                        uOutOfRangeFlags = (byte)(uAnemometerValidity & 3),
                    };
                    lstScreenData.Add(stAnemometerData);
                }

                //Check for barometric data
                if (pBarometricData != null)
                {
                    // Built the same way as the anemometer ID, from the base-2 logarithm of a
                    // different constant.
                    LiveScopeData stBarometricData = new LiveScopeData
                    {
                        ChannelID = (int)Math.Log(256d, 2),
                        fXValues = pXGraphData,
                        fYValues = pBarometricData,
                        uSampleCountPerChannel = uFSmp,
                        SamplingPeriod = fSamplePeriod,
                        uOutOfRangeFlags = (byte)(uBarometricValidity & 3),
                    };
                    lstScreenData.Add(stBarometricData);
                }

                // The main list goes out before the zoom read and the engine reading. It can be
                // empty when no series returned data. The delegate is static, so it is shared by
                // all instances.
                if (SendLiveData != null)
                {
                    SendLiveData(lstScreenData, ConvertTriggerSource(uTriggerSource), uMicrosecTimestamp, freqMax);
                }

                // The zoom read fetches the same block again with the same channel mask, but over
                // a different sample range. Its meter and status values are not used.
                if (IsZoomApplied)
                {
                    ulong zoom_uTimeReference = 0;
                    ulong zoom_uMicrosecTimestamp;
                    uint zoom_pStatus, zoom_pNumChannels, zoom_pTriggerSource, zoom_num_samples_or_bursts;
                    float zoom_freq_max;
                    uint zoom_pFSmp = 0;
                    ulong zoom_us = 0;

                    float zoom_ch0_offset = 0.0f;
                    float zoom_ch0_min = 0.0f, zoom_ch0_max = 0.0f, zoom_ch0_rms = 0.0f;
                    float zoom_ch0_avg = 0.0f, zoom_ch0_freq = 0.0f;
                    float zoom_ch0_aux1 = 0.0f, zoom_ch0_aux2 = 0.0f, zoom_ch0_aux3 = 0.0f;
                    uint zoom_ch0_status = 0;
                    ushort zoom_ch0_datastate = 0;

                    float zoom_ch1_offset = 0.0f;
                    float zoom_ch1_min = 0.0f, zoom_ch1_max = 0.0f, zoom_ch1_rms = 0.0f;
                    float zoom_ch1_avg = 0.0f, zoom_ch1_freq = 0.0f;
                    float zoom_ch1_aux1 = 0.0f, zoom_ch1_aux2 = 0.0f, zoom_ch1_aux3 = 0.0f;
                    uint zoom_ch1_status = 0;
                    ushort zoom_ch1_datastate = 0;

                    float zoom_ch2_offset = 0.0f;
                    float zoom_ch2_min = 0.0f, zoom_ch2_max = 0.0f, zoom_ch2_rms = 0.0f;
                    float zoom_ch2_avg = 0.0f, zoom_ch2_freq = 0.0f;
                    float zoom_ch2_aux1 = 0.0f, zoom_ch2_aux2 = 0.0f, zoom_ch2_aux3 = 0.0f;
                    uint zoom_ch2_status = 0;
                    ushort zoom_ch2_datastate = 0;

                    float zoom_ch3_offset = 0.0f;
                    float zoom_ch3_min = 0.0f, zoom_ch3_max = 0.0f, zoom_ch3_rms = 0.0f;
                    float zoom_ch3_avg = 0.0f, zoom_ch3_freq = 0.0f;
                    float zoom_ch3_aux1 = 0.0f, zoom_ch3_aux2 = 0.0f, zoom_ch3_aux3 = 0.0f;
                    ushort zoom_ch3_datastate = 0;
                    uint zoom_ch3_status = 0;

                    uint uNumSamplesToRetrieve = 0;
                    // In roll mode the zoom reads from index 0, with the sample count scaled by
                    // the frame length over the zoom width. Example: 1000 frame samples and a zoom
                    // from 200 to 400 give 1000 * 1000 / 200 = 5000 samples, indices 0 to 4999. In
                    // other modes it reads the normal sample count over just the zoom indices.
                    if (scopeMode == ScopeModes.RollMode)
                    {
                        uNumSamplesToRetrieve = App.Instance.FrameModeSampleCount * App.Instance.FrameModeSampleCount / (ZoomEndIndex - ZoomStartIndex);
                        uStartIndex = 0;
                        uEndIndex = uNumSamplesToRetrieve - 1;
                    }
                    else
                    {
                        uNumSamplesToRetrieve = App.Instance.FrameModeSampleCount;
                        uStartIndex = ZoomStartIndex;
                        uEndIndex = ZoomEndIndex;
                    }

                    // This second call overwrites uEngineDataAvailable, pSignalIds and
                    // pSignalValues, so when zoom is applied the engine speed sent below comes
                    // from the zoom read.
                    NativeMethods.VMMController_GetDataBlockById
                                (uFullChannelMask, uOptions, uBlockId, uNumSamplesToRetrieve, uStartIndex, uEndIndex, out zoom_pStatus,
                                out zoom_uMicrosecTimestamp, out zoom_pNumChannels, out zoom_pTriggerSource,
                                out zoom_freq_max, ref zoom_uTimeReference, ref zoom_pFSmp, ref zoom_us, out zoom_num_samples_or_bursts, ref zoom_ch0_status,
                                out float[] zoom_pGraphData1, ref zoom_ch0_offset, ref zoom_ch0_min, ref zoom_ch0_max,
                                ref zoom_ch0_rms, ref zoom_ch0_avg, ref zoom_ch0_freq, ref zoom_ch0_aux1, ref zoom_ch0_aux2, ref zoom_ch0_aux3, ref zoom_ch0_datastate, ref zoom_ch1_status,
                                out float[] zoom_pGraphData2, ref zoom_ch1_offset, ref zoom_ch1_min, ref zoom_ch1_max,
                                ref zoom_ch1_rms, ref zoom_ch1_avg, ref zoom_ch1_freq, ref zoom_ch1_aux1, ref zoom_ch1_aux2, ref zoom_ch1_aux3, ref zoom_ch1_datastate, ref zoom_ch2_status,
                                out float[] zoom_pGraphData3, ref zoom_ch2_offset, ref zoom_ch2_min, ref zoom_ch2_max,
                                ref zoom_ch2_rms, ref zoom_ch2_avg, ref zoom_ch2_freq, ref zoom_ch2_aux1, ref zoom_ch2_aux2, ref zoom_ch2_aux3, ref zoom_ch2_datastate, ref zoom_ch3_status,
                                out float[] zoom_pGraphData4, ref zoom_ch3_offset, ref zoom_ch3_min, ref zoom_ch3_max,
                                ref zoom_ch3_rms, ref zoom_ch3_avg, ref zoom_ch3_freq, ref zoom_ch3_aux1, ref zoom_ch3_aux2, ref zoom_ch3_aux3, ref zoom_ch3_datastate,
                                out uint zoom_pBarometricValidity, out float[] zoom_pGraphData5, out uint zoom_pAnemometerValidity, out float[] zoom_pGraphData6,
                                out uEngineDataAvailable, out pSignalIds, out pSignalValues);

                    List<LiveScopeData> lstZoomData = new List<LiveScopeData>();
                    // Zoom series carry no meter items and always report zero out-of-range flags.
                    // A failed zoom read publishes nothing and does not affect the main data
                    // already sent.
                    if (zoom_pStatus == 0)
                    {
                        float fZoomSamplePeriod = (float)(zoom_us / 1e6);

                        // Shared by every zoom series of this block, as in the main read.
                        float[] pZoomXGraphData = new float[zoom_pFSmp];
                        if (zoom_pGraphData1 != null)
                        {
                            LiveScopeData stChannel0Zoomdata = new LiveScopeData
                            {
                                ChannelID = 0,
                                fXValues = pZoomXGraphData,
                                fYValues = zoom_pGraphData1,
                                uSampleCountPerChannel = zoom_pFSmp,
                                SamplingPeriod = fZoomSamplePeriod,
                                uOutOfRangeFlags = 0,
                            };
                            lstZoomData.Add(stChannel0Zoomdata);
                        }
                        if (zoom_pGraphData2 != null)
                        {
                            LiveScopeData stChannel1Zoomdata = new LiveScopeData
                            {
                                ChannelID = 1,
                                fXValues = pZoomXGraphData,
                                fYValues = zoom_pGraphData2,
                                uSampleCountPerChannel = zoom_pFSmp,
                                SamplingPeriod = fZoomSamplePeriod,
                                uOutOfRangeFlags = 0,
                            };
                            lstZoomData.Add(stChannel1Zoomdata);
                        }

                        if (zoom_pGraphData3 != null)
                        {
                            LiveScopeData stChannel2Zoomdata = new LiveScopeData
                            {
                                ChannelID = 2,
                                fXValues = pZoomXGraphData,
                                fYValues = zoom_pGraphData3,
                                uSampleCountPerChannel = zoom_pFSmp,
                                SamplingPeriod = fZoomSamplePeriod,
                                uOutOfRangeFlags = 0,
                            };
                            lstZoomData.Add(stChannel2Zoomdata);
                        }

                        if (zoom_pGraphData4 != null)
                        {
                            LiveScopeData stChannel3Zoomdata = new LiveScopeData
                            {
                                ChannelID = 3,
                                fXValues = pZoomXGraphData,
                                fYValues = zoom_pGraphData4,
                                uSampleCountPerChannel = zoom_pFSmp,
                                SamplingPeriod = fZoomSamplePeriod,
                                uOutOfRangeFlags = 0,
                            };
                            lstZoomData.Add(stChannel3Zoomdata);
                        }

                        if (zoom_pGraphData6 != null)
                        {
                            LiveScopeData stAnemoData = new LiveScopeData
                            {
                                ChannelID = (int)Math.Log(16777216d, 2),
                                fXValues = pZoomXGraphData,
                                fYValues = zoom_pGraphData6,
                                uSampleCountPerChannel = zoom_pFSmp,
                                SamplingPeriod = fZoomSamplePeriod,
                                uOutOfRangeFlags = 0,
                            };
                            lstZoomData.Add(stAnemoData);
                        }

                        //Check for barometric data
                        if (zoom_pGraphData5 != null)
                        {
                            LiveScopeData stBarometricData = new LiveScopeData
                            {
                                ChannelID = (int)Math.Log(256d, 2),
                                fXValues = pZoomXGraphData,
                                fYValues = zoom_pGraphData5,
                                uSampleCountPerChannel = zoom_pFSmp,
                                SamplingPeriod = fZoomSamplePeriod,
                                uOutOfRangeFlags = 0,
                            };
                            lstZoomData.Add(stBarometricData);
                        }

                        // Sent only when the zoom read succeeded, and the list may still be empty.
                        if (SendZoomData != null)
                        {
                            SendZoomData(lstZoomData);
                        }
                    }
                }

                // Send engine speed signal
                uint uSignalId = 0;
                // Only the first signal ID and the first value are used. A null or empty array
                // leaves ID 0 and value 0.
                if (pSignalIds != null && pSignalIds.Length != 0)
                {
                    uSignalId = pSignalIds[0];
                }
                double dSignalValue = 0;
                if (pSignalValues != null && pSignalValues.Length != 0)
                {
                    dSignalValue = pSignalValues[0];
                }
                // Marked available only when the engine flag is nonzero and the first signal ID
                // equals engineSpeedIndicator. An EngineSpeed is still sent for every successful
                // block, with whatever value was read.
                EngineSpeed engSpeed = new EngineSpeed
                {
                    IsEngineSpeedDataAvailable = uEngineDataAvailable != 0 && uSignalId == engineSpeedIndicator,
                    Value = dSignalValue,
                };

                if (SendEngineData != null)
                {
                    SendEngineData(engSpeed);
                }

                // Update performance indicator
                PerformanceDisplayViewModel.Instance.NumberOfUpdates += 1;
            }
        }

        #endregion Private Static Methods

        #region Private Fields

        volatile bool m_bTerminate;
        System.Threading.AutoResetEvent m_newDataEvent;
        /// <summary>
        /// Started once by DoTaskWork and restarted at each throttled fetch.
        /// </summary>
        Stopwatch m_throttleStopwatch;
        bool _IsTerminated;

        #endregion Private Fields

        #region Internal Delegate and Events

        /// <summary>
        /// Static, so one subscriber serves every instance. It is invoked on the background thread
        /// with the series list, the converted trigger source, the block timestamp and freqMax.
        /// </summary>
        public static Action<List<LiveScopeData>, TriggerSourceType, ulong, float> SendLiveData;

        /// <summary>
        /// Static, and invoked once per successful block, after the main and zoom data.
        /// </summary>
        public static Action<EngineSpeed> SendEngineData;

        /// <summary>
        /// Static, and invoked only when zoom is applied and the zoom read succeeds.
        /// </summary>
        public static Action<List<LiveScopeData>> SendZoomData;

        #endregion Internal Delegate and Events

        #region Constants
        /// <summary>
        /// Compared with the first signal ID returned by the native read.
        /// </summary>
        public const uint engineSpeedIndicator = 0x0000000C; // 12 decimal
        #endregion

        #region Internal Fields
        /// <summary>
        /// The resume point between passes. It starts at 0, so the first pass begins at block 1 or
        /// at the oldest held block, whichever is later.
        /// </summary>
        private ulong uLastBlockRetrieved = 0;
        private ISerialDataManager serialDataManager;
        #endregion

        #region Zoom Fields

        /// <summary>
        /// Static zoom settings, read for every fetched block. In roll mode ZoomEndIndex minus
        /// ZoomStartIndex is the divisor for the sample count, so End must be greater than Start.
        /// </summary>
        public static bool IsZoomApplied;

        public static uint ZoomStartIndex;

        public static uint ZoomEndIndex;

        #endregion
    }
}
