using System.Collections.Generic;
using System.Xml.Serialization;
using UILayer.Enums;

namespace UILayer.Models.Configuration
{
    /// <summary>
    /// Defines the properties stored to file for the signal generator tool
    /// </summary>
    public class SigGenConfigModel : BaseConfigModel
    {
        /// <summary>
        /// Backing variable for the measured output channel
        /// </summary>
        private uint _measuredOutputChannelNumber;

        /// <summary>
        /// Gets or sets the selected measured output channel
        /// </summary>
        public uint MeasuredOutputChannelNumber
        {
            get { return _measuredOutputChannelNumber; }
            // The measured and programmed output channel numbers are independent. Nothing here
            // requires them to match or to exist.
            set { SetProperty(ref _measuredOutputChannelNumber, value); }
        }

        /// <summary>
        /// Backing variable for the programmed output channel
        /// </summary>
        private uint _programmedOutputChannelNumber;

        /// <summary>
        /// Gets or sets the selected programmed output channel
        /// </summary>
        public uint ProgrammedOutputChannelNumber
        {
            get { return _programmedOutputChannelNumber; }
            set { SetProperty(ref _programmedOutputChannelNumber, value); }
        }

        /// <summary>
        /// Backing variable for the waveform mode of the sig gen
        /// </summary>
        private SignalGeneratorMode _waveformMode;

        /// <summary>
        /// Gets or sets the waveform mode for the signal generator
        /// </summary>
        public SignalGeneratorMode WaveformMode
        {
            get { return _waveformMode; }
            // An unset mode holds the enum's zero member, so a new model uses whichever waveform
            // equals 0.
            set { SetProperty(ref _waveformMode, value); }
        }

        /// <summary>
        /// Voltage level in volts
        /// </summary>
        private float _voltageLevelVolts;

        /// <summary>
        /// Gets or sets the voltage level for the sig gen
        /// </summary>
        public float VoltageLevelVolts
        {
            get { return _voltageLevelVolts; }
            // The level is in volts with no range check, so negative values are kept.
            set { SetProperty(ref _voltageLevelVolts, value); }
        }

        /// <summary>
        /// Frequency in hertz
        /// </summary>
        private float _frequencyHz;

        /// <summary>
        /// Gets or sets the frequency for the sig gen
        /// </summary>
        public float FrequencyHz
        {
            get { return _frequencyHz; }
            // The frequency is in hertz, and the period is 1/f. For example, 50 Hz gives 20 ms.
            // Zero is accepted here.
            set { SetProperty(ref _frequencyHz, value); }
        }

        /// <summary>
        /// Voltage offset level in volts
        /// </summary>
        private float _offsetVolts;

        /// <summary>
        /// Gets or sets the voltage offset level for the sig gen
        /// </summary>
        public float OffsetVolts
        {
            get { return _offsetVolts; }
            // The offset is in volts and is stored separately from the level. Their sum is not
            // limited here.
            set { SetProperty(ref _offsetVolts, value); }
        }

        /// <summary>
        /// Duty cycle in percent
        /// </summary>
        private float _dutyCyclePercent;

        /// <summary>
        /// Gets or sets the duty cycle for the sig gen
        /// </summary>
        public float DutyCyclePercent
        {
            get { return _dutyCyclePercent; }
            // The duty cycle is a percent of each period. For example, 25 at 1000 Hz gives 0.25 ms
            // on per 1 ms period. Values outside 0 to 100 are not rejected.
            set { SetProperty(ref _dutyCyclePercent, value); }
        }

        /// <summary>
        /// Backing variable for selected output state
        /// </summary>
        private bool _isOutputOn;

        /// <summary>
        /// Gets or sets whether the output state is on or not
        /// </summary>
        public bool IsOutputOn
        {
            get { return _isOutputOn; }
            // A new model starts with the output off, because an unset bool field is false.
            set { SetProperty(ref _isOutputOn, value); }
        }

        /// <summary>
        /// The user-defined waveform points
        /// </summary>
        public List<uint> WaveformPoints = new List<uint>();
    }
}
