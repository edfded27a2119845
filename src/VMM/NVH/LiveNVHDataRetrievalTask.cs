/*
 * Runs a background loop that, each time it is signalled, pulls NVH analysis results for one
 * session from the native controller and republishes each one as an NVHResult through the
 * SendLiveData delegate. The constructor starts the loop at once, GetResults wakes it and
 * Terminate stops it; the two sides share an AutoResetEvent and a volatile flag. After each
 * wake-up the loop keeps calling the native getter and publishing until that call returns a
 * negative code, then goes back to waiting. Each result is copied into managed objects, with the
 * per-source component values unpacked from flat native arrays using a fixed stride of
 * uMaxComponents.
 */
using System;
using System.Threading.Tasks;
using UILayer.VMM.Common;

namespace UILayer.VMM.NVH
{
    /// <summary>
    /// This class implements a dedicated thread for retrieving data from
    /// the NVH buffers and sending the data to all subscribers via events.
    /// </summary>
    public class LiveNVHDataRetrievalTask
    {
        #region Constructors

        /// <summary>
        /// The event is created before Task.Run because DoTaskWork waits on it on its first pass,
        /// and SessionID is set first so the task reads the requested session. The loop waits for
        /// the event before its first native call, so nothing is fetched or published until
        /// GetResults is called.
        /// </summary>
        public LiveNVHDataRetrievalTask(uint sessionID)
        {
            m_newDataEvent = new System.Threading.AutoResetEvent(false);

            // Initialize Session ID
            SessionID = sessionID;

            // Start Task in background
            Task.Run(() => DoTaskWork());
        }

        #endregion Constructors

        #region Public

        /// <summary>
        /// Method for retrieving latest results from NVH buffers
        /// </summary>
        public void GetResults()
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
            // the wait. If the loop is busy draining results instead, it stops after the native
            // call in progress returns. Because the event resets itself, several GetResults calls
            // made while the loop is busy count as one wake-up.
            m_bTerminate = true;
            //Set ready to terminate if idle (left in unsignalled state)
            m_newDataEvent.Set();
        }

        #endregion Public

        #region Private Static Methods

        /// <summary>
        /// Each wake-up starts a draining pass. The inner loop calls the native getter repeatedly
        /// and publishes every non-negative result, leaving only when the getter returns a negative
        /// code or termination is requested. The outer loop then checks the flag and waits again.
        /// Publishing happens on this background task's thread, so subscribers run there and not on
        /// the caller's thread.
        /// </summary>
        private void DoTaskWork()
        {
            while (true)
            {
                //Check if task was requested to exit
                if (m_bTerminate)
                {
                    return;
                }

                //Wait for request to retrieve data
                m_newDataEvent.WaitOne();

                //Check if task was requested to exit,
                if (m_bTerminate)
                {
                    return;
                }
                // Continue while waiting for available NVH results
                while (true)
                {
                    // Do getting results work
                    // Passed as 0 on every call; no frame number from an earlier result is carried
                    // over.
                    uint uPrevFrameNo = 0; //0, if no frame pending
                    int iNVHResult;

                    uint uMaxVibrationSources, uMaxComponents, uProbeType, uSpectraSize;
                    double[] pSpectrumFrequencies = null;
                    double[] pSpectrumAmplitudes = null;
                    uint uFrameNo;
                    double dFreqMax;
                    uint pRPM, pVSS;
                    double dAmplThres, dFreqOrdermax;
                    double dTotalBar1RMS, dTotalBar2RMS, dTotalBar3RMS, dTotalBar4RMS, dTotalBar5RMS;
                    ulong nMicroSec;
                    uint[] pVibrationSources = null;
                    uint[] pVibrationEnable = null;
                    uint[] pNumComponents = null;
                    double[] pPCDbar1RMS = null;
                    double[] pPCDbar2RMS = null;
                    double[] pPCDbar3RMS = null;
                    double[] pPCDbar4RMS = null;
                    double[] pPCDbar5RMS = null;
                    double[] pPCDfirstOrderFreq = null;
                    float[] pfPCDOrderValues = null;
                    double[] pPCDFreq = null;
                    double[] pPCDAmplDBG = null;
                    float fStrobeFrequencyHz, fEngineHz, fWheelFrontHz, fWheelRearHz;



                    // Every out value comes from this one call. The code below reads the returned
                    // arrays by index, so their lengths must match what the call reports:
                    // uSpectraSize entries for the spectrum arrays, one entry per source ID for
                    // the per-source arrays, and uMaxComponents slots per source for the component
                    // arrays.
                    NativeMethods.VMMController_NVH_VA_GetResult(SessionID, uPrevFrameNo, out iNVHResult, out uProbeType, out uMaxVibrationSources, out uMaxComponents, out uSpectraSize,
                        out pSpectrumFrequencies, out pSpectrumAmplitudes, out uFrameNo, out dFreqMax, out pRPM,
                        out pVSS, out dAmplThres, out dFreqOrdermax, out dTotalBar1RMS, out dTotalBar2RMS, out dTotalBar3RMS,
                        out dTotalBar4RMS, out dTotalBar5RMS, out nMicroSec, out pVibrationSources, out pVibrationEnable, out pNumComponents,
                        out pPCDbar1RMS, out pPCDbar2RMS, out pPCDbar3RMS, out pPCDbar4RMS, out pPCDbar5RMS, out pPCDfirstOrderFreq,
                        out pfPCDOrderValues, out pPCDFreq, out pPCDAmplDBG, out fStrobeFrequencyHz, out fEngineHz, out fWheelFrontHz, out fWheelRearHz);

                    // A negative code ends the draining pass without publishing anything, and the
                    // loop goes back to waiting for the next GetResults.
                    if (iNVHResult < 0)
                    {
                        // DoTaskWork Again
                        break;
                    }

                    // A termination request seen here drops the result that was just read. The
                    // outer loop then returns without waiting.
                    if (m_bTerminate)
                    {
                        break;
                    }

                    //Copy results into C# class and send to ViewModel
                    NVHResult stResult = new NVHResult();

                    // Starts as valid and is cleared below when a source ID is not a ComponentType
                    // value or when either maximum count is zero. An invalid result is still
                    // published, so subscribers must check this flag.
                    stResult.bValidResult = true;

                    stResult.uMaxVibrationSources = uMaxVibrationSources;
                    // A direct cast from the native uint, so probeType can hold a value that
                    // ProbeType does not name.
                    stResult.probeType = (ProbeType)uProbeType;
                    stResult.uMaxComponents =uMaxComponents;
                    stResult.uFrameNo = uFrameNo;
                    stResult.dFrequencyMax =dFreqMax;
                    stResult.uRPM = pRPM;
                    stResult.uVSS = pVSS;
                    stResult.dAmplThreshold = dAmplThres;
                    stResult.dFreqOrdercut = dFreqOrdermax;
                    stResult.dTotalBarRMS62 = dTotalBar1RMS;
                    stResult.dTotalBarRMS125 =dTotalBar2RMS;
                    stResult.dTotalBarRMS250 =dTotalBar3RMS;
                    stResult.dTotalBarRMS500 =dTotalBar4RMS;
                    stResult.dTotalBarRMS1000 =dTotalBar5RMS;
                    stResult.uSignalMicroSec = nMicroSec;
                    stResult.uSpectraSize =uSpectraSize;
                    stResult.fStrobeFrequencyHz = fStrobeFrequencyHz;
                    stResult.fEngineHz = fEngineHz;
                    stResult.fWheelFrontHz = fWheelFrontHz;
                    stResult.fWheelRearHz = fWheelRearHz;

                    // The spectrum is copied element by element into new arrays of length
                    // uSpectraSize. When the size is zero, both arrays stay null.
                    if (uSpectraSize > 0)
                    {
                        stResult.spectrumAmplitudes = new double[uSpectraSize];
                        stResult.spectrumFrequencies = new double[uSpectraSize];
                        for (uint j = 0; j < uSpectraSize; j++)
                        {
                        stResult.spectrumFrequencies[j] = pSpectrumFrequencies[j];
                        stResult.spectrumAmplitudes[j] = pSpectrumAmplitudes[j];
                        }
                    }

                    // Source entries are built only when both maxima are nonzero. Their count is
                    // the length of the returned source-ID array, not uMaxVibrationSources.
                    if (uMaxVibrationSources > 0 && uMaxComponents > 0)
                    {
                        Int32 iVibrationCount = pVibrationSources.Length;
                        if (iVibrationCount> 0)
                        {
                            stResult.frequencySources = new NVHPCDSource[iVibrationCount];
                            // packedIndex is where the current source's slice starts in the flat
                            // component arrays. It grows by uMaxComponents after every source,
                            // even one with no components. Example: with uMaxComponents 8, source
                            // 2 starts at 16, and with three components it reads entries 16, 17
                            // and 18.
                            uint packedIndex = 0;
                            for (uint i = 0; i <iVibrationCount; i++)
                            {
                                stResult.frequencySources[i] = new NVHPCDSource();
                                uint vibrationSource = pVibrationSources[i];
                                // An ID outside ComponentType leaves sourceType at its default and
                                // marks the whole result invalid. The loop still fills in the rest
                                // of that entry.
                                if (Enum.IsDefined(typeof(ComponentType),(int)vibrationSource))
                                    stResult.frequencySources[i].sourceType = (ComponentType)vibrationSource;
                                else
                                    stResult.bValidResult = false;

                                // Any nonzero enable value counts as vibrating.
                                stResult.frequencySources[i].bIsVibrating = (pVibrationEnable[i]!=0)? true : false;
                                stResult.frequencySources[i].barRMS62 =pPCDbar1RMS[i];
                                stResult.frequencySources[i].barRMS125 =pPCDbar2RMS[i];
                                stResult.frequencySources[i].barRMS250 =pPCDbar3RMS[i];
                                stResult.frequencySources[i].barRMS500 =pPCDbar4RMS[i];
                                stResult.frequencySources[i].barRMS1000 =pPCDbar5RMS[i];
                                stResult.frequencySources[i].firstOrderFreqHz =pPCDfirstOrderFreq[i];
                                // A source that reports zero components keeps a null components
                                // array rather than an empty one.
                                if (pNumComponents[i]>0u)
                                {
                                    stResult.frequencySources[i].components =new NVHPCDComponent[pNumComponents[i]];
                                    for (uint j = 0; j < pNumComponents[i]; j++)
                                    {
                                       stResult.frequencySources[i].components[j] =new NVHPCDComponent();
                                       uint componentIndex =packedIndex + j;
                                       stResult.frequencySources[i].components[j].fOrderValue = pfPCDOrderValues[componentIndex];
                                       stResult.frequencySources[i].components[j].dFreqHz = pPCDFreq[componentIndex];
                                       stResult.frequencySources[i].components[j].dAmplDbg = pPCDAmplDBG[componentIndex];
                                    }
                                }
                                //Packed index into source component arrays
                                packedIndex +=stResult.uMaxComponents;
                            }
                        }
                    }
                    else
                    {
                       stResult.bValidResult =false;
                    }

                    // The delegate is read when each result is ready, so a subscriber set or
                    // cleared while the task runs takes effect from the next result.
                    if (SendLiveData != null)
                    {
                        SendLiveData(stResult);
                    }
                }
            }// Continue while waiting for available NVH results - while(1)
        }

        #endregion Private Static Methods

        #region Private Fields

        /// <summary>
        /// Volatile so that a write made by Terminate on the caller's thread is seen by the
        /// background loop.
        /// </summary>
        volatile bool m_bTerminate;
        /// <summary>
        /// Created unsignalled. Each Set releases one wait and then resets itself, which is what
        /// lets GetResults and Terminate share it.
        /// </summary>
        System.Threading.AutoResetEvent m_newDataEvent;

        #endregion Private Fields

        #region Internal Delegate and Events

        /// <summary>
        /// A public field rather than an event. It is invoked on the background thread once per
        /// published result, whether or not that result is valid.
        /// </summary>
        public Action<NVHResult> SendLiveData;

        #endregion Internal Delegate and Events

        #region Internal Fields

        /// <summary>
        /// Passed to every native GetResult call, so a change made after construction applies from
        /// the next call.
        /// </summary>
        public uint SessionID;

        #endregion Internal Fields
    }

    #region Internal Classes

    /// <summary>
    /// Internal class to hold NVH results in a C# struct
    /// </summary>
    public class NVHResult
    {
        public bool bValidResult;

        public uint uMaxVibrationSources;
        /// <summary>
        /// Also the stride between sources in the flat native component arrays used to build
        /// frequencySources.
        /// </summary>
        public uint uMaxComponents;
        public ProbeType probeType;
        /// <summary>
        /// Length of spectrumFrequencies and spectrumAmplitudes; when it is zero, both arrays are
        /// null.
        /// </summary>
        public uint uSpectraSize;
        public uint uFrameNo;
        public double dFrequencyMax;
        public uint uRPM;
        public uint uVSS;
        public double dAmplThreshold;
        public double dFreqOrdercut;
        public double dTotalBarRMS62;
        public double dTotalBarRMS125;
        public double dTotalBarRMS250;
        public double dTotalBarRMS500;
        public double dTotalBarRMS1000;

        public ulong uSignalMicroSec;

        public double[] spectrumFrequencies;
        public double[] spectrumAmplitudes;

        /// <summary>
        /// Null when either maximum count is zero or no source IDs were returned; otherwise it has
        /// one entry per returned source ID.
        /// </summary>
        public NVHPCDSource[] frequencySources;

        public float fStrobeFrequencyHz;
        public float fEngineHz;
        public float fWheelFrontHz;
        public float fWheelRearHz;
    };

    /// <summary>
    /// Internal class to hold NVH PCD components in a C# struct
    /// </summary>
    public class NVHPCDComponent
    {
        public float fOrderValue;

        public double dFreqHz;
        public double dAmplDbg;
    };

    /// <summary>
    /// Internal class to hold NVH PCD sources in a C# struct
    /// </summary>
    public class NVHPCDSource
    {
        public ComponentType sourceType;

        public bool bIsVibrating;

        /// <summary>
        /// Null when the source reported no components; otherwise it holds the first count slots of
        /// this source's slice in the native arrays.
        /// </summary>
        public NVHPCDComponent[] components;

        public double barRMS62;
        public double barRMS125;
        public double barRMS250;
        public double barRMS500;
        public double barRMS1000;

        public double firstOrderFreqHz;
    };

    #endregion Internal Clas
}
