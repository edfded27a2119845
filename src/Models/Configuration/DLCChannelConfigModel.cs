using System;
using System.Xml.Serialization;
using UILayer.Enums;
using UILayer.Models.Common;

namespace UILayer.Models.Configuration
{
    /// <summary>
    /// Defines the properties of a DLC channel.
    /// </summary>
    public class DLCChannelConfigModel : BaseChannelConfigModel
    {
        /// <summary>
        /// Backing variable for the channel state
        /// </summary>
        private bool _IsChannelOn;

        /// <summary>
        /// Gets or sets the channel state
        /// </summary>
        public bool IsChannelOn
        {
            // A new model starts with the channel off, because an unset bool field is false.
            get { return _IsChannelOn; }
            set { SetProperty(ref _IsChannelOn, value); }
        }

        /// <summary>
        /// Backing variable for the DLC mode
        /// </summary>
        private DLCChannelMode _DLCChannelMode;

        /// <summary>
        /// Gets or sets whether the DLC is single ended or a pt to pt measurement
        /// </summary>
        public DLCChannelMode DLCChannelMode
        {
            get { return _DLCChannelMode; }
            // An unset enum field holds the enum's zero value, so a new model starts in whichever
            // mode equals 0.
            set { this.SetProperty(ref _DLCChannelMode, value); }
        }

        /// <summary>
        /// Backing variable for channel scale
        /// </summary>
        private long _Scale;

        /// <summary>
        /// Gets or sets the scale of the channel
        /// </summary>
        public long Scale
        {
            // The scale is a signed long, so negative values are kept as given. Nothing here
            // limits the range.
            get { return _Scale; }
            set { SetProperty(ref _Scale, value); }
        }

        /// <summary>
        /// Backing variable for "Pin A Read Source"
        /// </summary>
        private uint _PinA;

        /// <summary>
        /// Gets or sets the measurement source
        /// </summary>
        public uint PinA
        {
            get
            {
                return _PinA;
            }
            // The pin source is stored as a raw number. Nothing here checks it against the pins
            // that exist, so any value read from the file is kept.
            set { SetProperty(ref _PinA, value); }
        }

        /// <summary>
        /// Backing variable for "Pin B Read Source"
        /// </summary>
        private uint _PinB;

        /// <summary>
        /// Gets or sets the measurement B source
        /// </summary>
        public uint PinB
        {
            get { return _PinB; }
            set { SetProperty(ref _PinB, value); }
        }

        /// <summary>
        /// Backing variable for "Measurement Type"
        /// </summary>
        private uint _MeasurementType;

        /// <summary>
        /// Gets or sets the measurement type
        /// </summary>
        public uint MeasurementType
        {
            get
            {
                return _MeasurementType;
            }
            // This is a plain numeric code, unlike the ChannelMeasurementType enum used by
            // standard and meter channels.
            set { SetProperty(ref _MeasurementType, value); }
        }

        /// <summary>
        /// Backing variable for "Minimum counts at full scale + - to be calculated from force"
        /// </summary>
        private long _ValueRangeMinimum;

        /// <summary>
        /// Gets or sets the Minimum counts at full scale + - to be calculated from force
        /// </summary>
        public long ValueRangeMinimum
        {
            // The minimum and maximum are set independently. Neither setter compares one with the
            // other, so a minimum above the maximum is kept.
            get { return _ValueRangeMinimum; }
            set { SetProperty(ref _ValueRangeMinimum, value); }
        }

        /// <summary>
        /// Backing variable for Range Maximum
        /// </summary>
        private long _ValueRangeMaximum;

        /// <summary>
        /// Gets or sets the Range Maximum
        /// </summary>
        public long ValueRangeMaximum
        {
            get { return _ValueRangeMaximum; }
            set { SetProperty(ref _ValueRangeMaximum, value); }
        }

        /// <summary>
        /// Backing variable for Invert Signal
        /// </summary>
        private uint _InvertSignal;

        /// <summary>
        /// Gets or sets the Invert Signal
        /// </summary>
        public uint InvertSignal
        {
            // Inversion is a uint here, while standard channels use the InvertType enum. Copying
            // between the two needs an explicit conversion.
            get { return _InvertSignal; }
            set { SetProperty(ref _InvertSignal, value); }
        }

        /// <summary>
        /// Backing variable for the acquire mode
        /// </summary>
        private uint _AcquireMode;

        /// <summary>
        /// Gets or sets the acquire mode 
        /// </summary>
        public uint AcquireMode
        {
            get { return _AcquireMode; }
            // The acquire mode is a raw number here, while standard channels use the PlotModeType
            // enum for the same purpose.
            set { SetProperty(ref _AcquireMode, value); }
        }

        /// <summary>
        /// Value per division in microstrain, not to be written back to the device
        /// </summary>
        private long _ValuePerDivision;

        /// <summary>
        /// Gets or sets the value per division in microstrain
        /// </summary>
        public long ValuePerDivision
        {
            // The value is signed, so a negative value per division is accepted without a check.
            get { return _ValuePerDivision; }
            set { SetProperty(ref _ValuePerDivision, value); }
        }
    }
}
