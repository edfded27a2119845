using System;
using UILayer.Enums;
using UILayer.Models.Common;

namespace UILayer.Event_Args
{
    /// <summary>
    /// Arguments of a record settings view's RecordSettingsChanged event: what changed and the
    /// settings after the change, the length in seconds.
    /// </summary>
    public class RecordSettingsConfigChangedArgs : EventArgs
    {
        public RecordSettingsConfigChangedArgs(RecordSettingsChangeEventTrigger eventTrigger, RecordingOptions recordingType, long recordingFrom, double recordingLengthSeconds, MasterEntity precisionType)
        {
            EventTrigger = eventTrigger;
            RecordingType = recordingType;
            RecordingFrom = recordingFrom;
            RecordingLengthSeconds = recordingLengthSeconds;
            PrecisionType = precisionType;
        }

        public RecordSettingsChangeEventTrigger EventTrigger { get; set; }

        public RecordingOptions RecordingType { get; private set; }

        public long RecordingFrom { get; private set; }

        public double RecordingLengthSeconds { get; private set; }

        public MasterEntity PrecisionType { get; private set; }
    }
}
