/*
 * Tests that edits to the vehicle loaded at index 0 are saved and read back by a fresh
 * VehicleDataManager, and that Save returns false for the vehicle at index 7.
 */
using UILayer.Enums;
using UILayer.VMM.VehicleData;
using Xunit;

namespace UILayer.Tests
{
    public class VehicleDataManagerTests
    {
        [Fact]
        public void TheLiveVehicleIsSavedToTheLibraryAndLoadedBack()
        {
            var live = new VehicleDataManager();
            Assert.True(live.Load(0));
            live.VIN = "1FTFW1E50JFA00001";
            live.Year = "2018";
            // An empty Make is left out of VehicleDescription, which gives "2018 F-150" with a
            // single space.
            live.Make = "";
            live.Model = "F-150";
            live.DriveType = Drive.DRIVE_4WD;
            live.AxelRatio = 3.55f;
            Assert.True(live.Save());

            var loaded = new VehicleDataManager();
            Assert.True(loaded.Load(0));
            Assert.Equal("1FTFW1E50JFA00001", loaded.VIN);
            Assert.Equal("2018 F-150", loaded.VehicleDescription);
            Assert.Equal(Drive.DRIVE_4WD, loaded.DriveType);
            Assert.Equal(3.55f, loaded.AxelRatio);
        }

        [Fact]
        public void ARecordingsVehicleIsNotSaved()
        {
            var recorded = new VehicleDataManager();
            // The Load result is not checked here. Only the false return of Save is asserted.
            recorded.Load(7);
            recorded.VIN = "CHANGED";

            Assert.False(recorded.Save());
        }
    }
}
