/*
 * Checks how SaveRecordingViewModel prefills vehicle fields from the shared live vehicle data,
 * depending on the number it is built with.
 */
using UILayer.ViewModels.Common;
using UILayer.VMM.VehicleData;
using Xunit;

namespace UILayer.Tests
{
    public class SaveRecordingViewModelTests
    {
        [Fact]
        public void TheVehicleIsPrefilledFromTheLiveVehicle()
        {
            IVehicleDataManager live = VehicleDataManager.LiveVehicleDataManager;
            live.VIN = "WVWZZZ1KZAW000001";
            live.Year = "2010";
            live.Make = "VW";
            live.Model = "Golf";

            // With 4, the VIN is copied, the model is composed as year, make and model joined by
            // spaces, and both entries are locked.
            var cached = new SaveRecordingViewModel(4);
            Assert.Equal("WVWZZZ1KZAW000001", cached.VIN);
            Assert.Equal("2010 VW Golf", cached.Model);
            Assert.True(cached.IsVINEntryDisabled);
            Assert.True(cached.IsModelEntryDisabled);

            // With 2, only the VIN is copied and both entries stay editable.
            var otherTool = new SaveRecordingViewModel(2);
            Assert.Equal("WVWZZZ1KZAW000001", otherTool.VIN);
            Assert.Null(otherTool.Model);
            Assert.False(otherTool.IsVINEntryDisabled);
            Assert.False(otherTool.IsModelEntryDisabled);

            live.VIN = "WVWZZZ1KZAW-";
            // A VIN that is not accepted becomes an empty string, and its entry stays editable.
            var invalidVin = new SaveRecordingViewModel(4);
            Assert.Equal("", invalidVin.VIN);
            Assert.False(invalidVin.IsVINEntryDisabled);
        }
    }
}
