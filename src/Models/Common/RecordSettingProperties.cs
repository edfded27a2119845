using System;
using System.Collections.Generic;
using System.Linq;
using UILayer.Enums;

namespace UILayer.Models.Common
{
    /// <summary>
    /// The choices of the record settings and the unit each recording type is measured in.
    /// </summary>
    public static class RecordSettingProperties
    {
        public static List<RecordingOptions> GetRecordTypes()
        {
            return new List<RecordingOptions>
            {
                new RecordingOptions { Option = RecordingOption.General, Value = (int)RecordingType.GENERAL_FRAME },
                new RecordingOptions { Option = RecordingOption.Continuous, Value = (int)RecordingType.CONTINUOUS }
            };
        }

        public static List<MasterEntity> GetRecordPrecisions()
        {
            return Enum.GetValues(typeof(RecordingPrecision)).Cast<RecordingPrecision>()
                .Select(x => new MasterEntity { Value = (long)x, Name = x.ToString() }).ToList();
        }

        /// <summary>
        /// The string resource key of the unit: frames for a frame recording, seconds for the
        /// others; null without a recording type.
        /// </summary>
        public static string GetRecordUnitResourceKey(RecordingOptions recordingOptions)
        {
            if (recordingOptions == null || recordingOptions.Value == (int)RecordingType.NONE)
                return null;

            RecordingUnit unit = recordingOptions.Value == (int)RecordingType.GENERAL_FRAME ? RecordingUnit.FRAMES : RecordingUnit.TIME;
            return "RecordSetting.RecordingUnit." + unit;
        }
    }
}
