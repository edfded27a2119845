using System.Xml.Serialization;

namespace UILayer.Models.Configuration
{
    /// <summary>
    /// Defines the configuration of the hardware scale range.
    /// </summary>
    public class HardwareScaleModel : BaseConfigModel
    {
        /// <summary>
        /// Backing variable for automatically detecting range
        /// </summary>
        private bool _AutoRangeEnabled;
        /// <summary>
        /// Gets or sets the automatically detect range setting
        /// </summary>
        public bool AutoRangeEnabled
        {
            get { return _AutoRangeEnabled; }
            // Auto range is not checked against the minimum and maximum. Both limits stay stored
            // while auto range is on.
            set { SetProperty(ref _AutoRangeEnabled, value); }
        }

        /// <summary>
        /// Backing variable for range of minimum value
        /// </summary>
        private float _RangeMinimum;
        /// <summary>
        /// Gets or the range of minimum value
        /// </summary>
        public float RangeMinimum
        {
            get { return _RangeMinimum; }
            set
            {
                // Because NaN never equals itself, assigning NaN raises the change every time,
                // even when the field already holds NaN.
                if (_RangeMinimum != value)
                {
                    _RangeMinimum = value;
                    // The string must match the property name exactly. Renaming the property
                    // without updating it stops bindings from refreshing.
                    RaisePropertyChanged("RangeMinimum");
                }
            }
        }

        /// <summary>
        /// Backing variable for range of maximum value
        /// </summary>
        private float _RangeMaximum;
        /// <summary>
        /// Gets or the range of maximum value
        /// </summary>
        public float RangeMaximum
        {
            get { return _RangeMaximum; }
            set
            {
                if (_RangeMaximum != value)
                {
                    // Nothing here checks that the maximum lies above the minimum. The two values
                    // are taken as given.
                    _RangeMaximum = value;
                    RaisePropertyChanged("RangeMaximum");
                }
            }
        }
    }
}
