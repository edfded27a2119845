/*
 * Checks the shared RecordingManager: the short SetRecordSettings overload keeps the stored flags,
 * and a running recording blocks settings changes and other starts.
 */
using System.Collections.Generic;
using UILayer.Enums;
using UILayer.RecordAndPlayback.Common;
using Xunit;

namespace UILayer.Tests
{
    public class RecordingManagerTests
    {
        [Fact]
        public void TheShortSetRecordSettingsKeepsTheStoredAutoSaveAndBeep()
        {
            RecordingManager manager = RecordingManager.Instance;
            var changes = new List<string>();
            // Each event's arguments are joined with commas so the sequence compares as text; the
            // recording type appears as its number.
            manager.RecordSettingsChanged += (owner, type, start, length, precision) => changes.Add(string.Join(",", owner, type, start, length, precision));

            manager.SetRecordSettings(5, (uint)RecordingType.GENERAL_METER, -5, 30, 1, true, true);
            // This overload takes no auto-save or beep flags, so those stored by the first call
            // stay true.
            manager.SetRecordSettings(5, (uint)RecordingType.CONTINUOUS, 0, 60, 2);

            var stored = manager.GetRecordSettings(5);
            Assert.Equal(RecordingType.CONTINUOUS, stored.RecordingType);
            Assert.Equal(60UL, stored.RecordingLength);
            Assert.Equal(2U, stored.PrecisionType);
            Assert.True(stored.AutoSave);
            Assert.True(stored.BeepNotification);
            Assert.Equal(new[] { "5,3,-5,30,1", "5,4,0,60,2" }, changes);
        }

        [Fact]
        public void SettingsAreLockedWhileARecordingRuns()
        {
            RecordingManager manager = RecordingManager.Instance;
            var started = new List<uint>();
            var stopped = new List<uint>();
            manager.RecordingStarted += started.Add;
            manager.RecordingStopped += stopped.Add;

            manager.StartRecording(2);
            Assert.False(manager.ValidateRecordingStatus(false));

            // While owner 2 records, a start for owner 1 raises no RecordingStarted. Only the stop
            // of 2 is reported, after which ValidateRecordingStatus passes again.
            manager.StartRecording(1);
            manager.StopRecording(2);

            Assert.True(manager.ValidateRecordingStatus(false));
            Assert.Equal(new uint[] { 2 }, started);
            Assert.Equal(new uint[] { 2 }, stopped);
        }
    }
}
