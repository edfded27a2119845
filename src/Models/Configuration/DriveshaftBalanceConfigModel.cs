using System.Xml.Serialization;
using UILayer.Enums;
using UILayer.Models.Common;

namespace UILayer.Models.Configuration
{
    /// <summary>
    /// Model that stores the configurations of dirve shaft balance
    /// </summary>
    public class DriveshaftBalanceConfigModel : BaseConfigModel
    {
        /// <summary>
        /// Backing variable for TestProcedure
        /// </summary>
        private DSTestType _TestProcedure;
        /// <summary>
        /// Gets or sets the DSTestType
        /// </summary>
        public DSTestType TestProcedure
        { get { return _TestProcedure; }
            // The three driveshaft settings are independent enums with no cross-check here. Each
            // starts at its enum's zero member until set or loaded.
            set { SetProperty(ref _TestProcedure, value); }
        }

        /// <summary>
        /// Backing variable for DriveShaftLocation
        /// </summary>
        private DSLocationType _DriveShaftLocation;
        /// <summary>
        /// Gets or sets the DSLocationType
        /// </summary>
        public DSLocationType DriveShaftLocation
        {
            get { return _DriveShaftLocation; }
            // Nothing here ties the location to the piece type. Any combination of the two is
            // stored as given.
            set { SetProperty(ref _DriveShaftLocation, value); }
        }

        /// <summary>
        /// Backing variable for DriveShaftPiece
        /// </summary>
        private DSType _DriveShaftPiece;
        /// <summary>
        /// Gets or sets the DSType
        /// </summary>
        public DSType DriveShaftPiece
        {
            get { return _DriveShaftPiece; }
            set { SetProperty(ref _DriveShaftPiece, value); }
        }
    }
}
