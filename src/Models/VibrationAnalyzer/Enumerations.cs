using UILayer.VMM.Common;

namespace UILayer.Models.VibrationAnalyzer
{
	/// <summary>
	/// This enumeration represents Amplitude Division Factor 
	/// for amplitude in Y axis.
	/// </summary>
	public enum AmplitudeDivType
	{
		/// <summary>
		/// Auto range
		/// </summary>
		AUTORANGE = 0,
		/// <summary>
		/// Values are indices, not amplitudes: AMPLITUDE_1000 is 6, and 0 is AUTORANGE.
		/// </summary>
		AMPLITUDE_020 = 1,
		AMPLITUDE_050 = 2,
		AMPLITUDE_100 = 3,
		AMPLITUDE_200 = 4,
		AMPLITUDE_500 = 5,
		AMPLITUDE_1000 = 6,
		AMPLITUDE_2000 = 7,
		AMPLITUDE_5000 = 8,
		AMPLITUDE_10000 = 9,
		AMPLITUDE_20000 = 10,
		AMPLITUDE_50000 = 11,
		AMPLITUDE_100000 = 12
	};

	/// <summary>
	/// This is the enumeration used for the Frequency Band drop down settings
	/// in the Vibration Analyzer settings.
	/// </summary>
	public enum FrequencyBandType
	{
		FREQBAND_1000 = 0,            // default index starts at 0
		/// <summary>
		/// The band in each name halves per index: index 4 is 1000 / 2^4 = 62.5.
		/// </summary>
		FREQBAND_500 = 1,
		FREQBAND_250 = 2,
		FREQBAND_125 = 3,
		FREQBAND_62_5 = 4,
	};

	/// <summary>
	/// This is the Enumeration used for OFF/ON settings in Vibration Analyzer.
	/// </summary>
	public enum ToggleType
	{
		OFF = 0,
		On
	};
}
