/*
 * Checks that RecordingFrom is clamped to MaxRecordingFrom and that the clamp opens the error
 * popup.
 */
using UILayer.ViewModels.Common;
using Xunit;

namespace UILayer.Tests
{
    public class RecordSettingsViewModelTests
    {
        [Fact]
        public void AStartAboveTheMaximumIsClampedAndReported()
        {
            var settings = new RecordSettingsViewModel("token", null, 0, false) { MaxRecordingFrom = 100 };

            // 150 exceeds the maximum of 100, so 100 is stored; the later 40 lies within it and is
            // kept.
            settings.RecordingFrom = 150;
            Assert.Equal(100, settings.RecordingFrom);
            Assert.True(settings.IsRecordingFromErrorPopupOpen);

            settings.RecordingFrom = 40;
            Assert.Equal(40, settings.RecordingFrom);
        }
    }
}
