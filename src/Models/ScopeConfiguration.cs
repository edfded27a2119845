/*
 * Reads a playback session's scope acquisition settings from the measurement library and keeps
 * four of them as the raw numbers the library returns.
 */
using UILayer.VMM.Common;

namespace UILayer.Models
{
    /// <summary>
    /// The acquisition settings of a playback session's scope, as the library stores them.
    /// </summary>
    public class ScopeConfiguration
    {
        public uint DomainMode { get; set; }

        public uint AnglePerFrame { get; set; }

        public uint TriggerPeriodicity { get; set; }

        /// <summary>
        /// Copied unchanged from the library's nanoseconds-per-division value.
        /// </summary>
        public ulong UserNanosecondsPerDivision { get; set; }

        /// <summary>
        /// Reads the scope configuration of a playback session.
        /// </summary>
        public static ScopeConfiguration Load(uint sessionId)
        {
            uint acquisitionMode, domainMode, dataReductionForAcquisition, dataReductionForDisplay, divisionsPerFrame, samplesPerFrame, anglePerFrame, triggerPeriodicity;
            ulong nanosecondsPerDivision;
            // The library fills nine out values; only domain mode, angle per frame, trigger
            // periodicity and nanoseconds per division are copied into the result.
            NativeMethods.VMMPlaybackController_Scope_GetConfiguration(sessionId, out acquisitionMode, out domainMode, out dataReductionForAcquisition,
                out dataReductionForDisplay, out nanosecondsPerDivision, out divisionsPerFrame, out samplesPerFrame, out anglePerFrame, out triggerPeriodicity);

            return new ScopeConfiguration
            {
                DomainMode = domainMode,
                AnglePerFrame = anglePerFrame,
                TriggerPeriodicity = triggerPeriodicity,
                UserNanosecondsPerDivision = nanosecondsPerDivision
            };
        }
    }
}
