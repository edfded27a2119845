/*
 * Checks how PlaybackDivisionViewModel picks its domain, x-axis scale, label and trigger period
 * from a recorded ScopeConfiguration.
 */
using UILayer.Enums;
using UILayer.Models;
using UILayer.ViewModels.Common;
using Xunit;

namespace UILayer.Tests
{
    public class PlaybackDivisionViewModelTests
    {
        [Fact]
        public void ATimeDomainRecordingSelectsItsTimePerDivision()
        {
            var division = new PlaybackDivisionViewModel("token", 1, new ScopeConfiguration
            {
                DomainMode = (uint)DomainMode.TIME_DOMAIN,
                UserNanosecondsPerDivision = 20000000,
                TriggerPeriodicity = (uint)TriggerInterval.FIRSTHALF
            });

            Assert.Equal(DomainMode.TIME_DOMAIN, division.CurrentDomain.Domain);
            // 20,000,000 ns per division is 20 ms, so that entry is selected and labelled "20
            // ms/div".
            Assert.Equal(20000000UL, division.SelectedXAxisScale.NanoSeconds);
            Assert.Equal("20 ms/div", division.XAxisScaleMode);
            Assert.Equal(TriggerInterval.FIRSTHALF, division.SelectedTriggerPeriod.TriggerPeriodicity);
        }

        [Fact]
        public void AnAngleDomainRecordingSelectsItsAnglePerFrame()
        {
            // In the angle domain the selection follows AnglePerFrame, here 720, and the label
            // reads "720°", even though a nanoseconds value is also set.
            var division = new PlaybackDivisionViewModel("token", 1, new ScopeConfiguration
            {
                DomainMode = (uint)DomainMode.ANGLE_DOMAIN,
                AnglePerFrame = 720,
                UserNanosecondsPerDivision = 20000000
            });

            Assert.Equal(AnglePerFrame.ANGLE_PER_FRAME_720, division.SelectedXAxisScale.AnglePerFrame);
            Assert.Equal("720°", division.XAxisScaleMode);
        }

        [Fact]
        public void AScaleMissingFromTheListLeavesNoSelection()
        {
            // 12345 ns matches no entry in the scale list, so nothing is selected and the label
            // stays null; no nearby scale is chosen.
            var division = new PlaybackDivisionViewModel("token", 1, new ScopeConfiguration
            {
                DomainMode = (uint)DomainMode.TIME_DOMAIN,
                UserNanosecondsPerDivision = 12345
            });

            Assert.Null(division.SelectedXAxisScale);
            Assert.Null(division.XAxisScaleMode);
        }
    }
}
