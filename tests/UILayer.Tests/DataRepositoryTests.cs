/*
 * Checks the static DataRepository helpers that turn a measurement source into its scale list, its
 * software scale code and its default channel item settings.
 */
using System.Linq;
using UILayer.Data;
using UILayer.Enums;
using UILayer.Models.Common;
using UILayer.VMM.Common;
using Xunit;

namespace UILayer.Tests
{
    public class DataRepositoryTests
    {
        /// <summary>
        /// Builds a source with only type and signal set; the signal defaults to DC.
        /// </summary>
        private static MeasurementSource Source(ChannelMeasurementType type, ChannelSignalType signal = ChannelSignalType.SIGNAL_TYPE_DC)
        {
            return new MeasurementSource { MeasurementType = type, SignalType = signal };
        }

        [Fact]
        public void HardwareRangesStartWithAutoAndGiveNoSoftwareScale()
        {
            var voltage = Source(ChannelMeasurementType.MEASUREMENT_TYPE_VOLTAGE);
            var scales = DataRepository.MakeChannelScaleList(voltage);

            // The first entry of the voltage list has value 0, and every entry converts to
            // software scale 0.
            Assert.Equal(0UL, scales[0].Value);
            Assert.All(scales, x => Assert.Equal(0UL, DataRepository.ConvertToSoftwareScale(x, voltage.MeasurementType)));
        }

        [Fact]
        public void TemperatureAndPressureAreScaledInSoftwareByUnit()
        {
            var temperature = Source(ChannelMeasurementType.MEASUREMENT_TYPE_TEMPERATURE);
            ChannelScaleModel fahrenheit = DataRepository.MakeChannelScaleList(temperature).Single(x => x.DisplayText == "°F");

            // A temperature unit entry converts to the numeric value of its MeasurementUnitType,
            // and a null scale converts to 0 rather than failing.
            Assert.Equal((ulong)MeasurementUnitType.Farenheit, DataRepository.ConvertToSoftwareScale(fahrenheit, temperature.MeasurementType));
            Assert.Equal(0UL, DataRepository.ConvertToSoftwareScale(null, ChannelMeasurementType.MEASUREMENT_TYPE_PRESSURE));
        }

        [Fact]
        public void DefaultsFollowTheMeasurement()
        {
            // AC voltage defaults to AC coupling, with the filter control shown and the coupling
            // choice hidden.
            ChannelItemModel acVoltage = DataRepository.MakeMeasurementSourceDefaults(Source(ChannelMeasurementType.MEASUREMENT_TYPE_VOLTAGE, ChannelSignalType.SIGNAL_TYPE_AC));
            Assert.Equal(ChannelCouplingType.eCOUPLING_AC, acVoltage.CouplingType);
            Assert.True(acVoltage.IsFilterControlVisible);
            Assert.False(acVoltage.IsCouplingVisible);

            // A frequency source with an undefined signal shows the coupling choice, defaults to
            // DC coupling and hides the scale list.
            ChannelItemModel frequency = DataRepository.MakeMeasurementSourceDefaults(Source(ChannelMeasurementType.MEASUREMENT_TYPE_FREQUENCY, ChannelSignalType.SIGNAL_TYPE_UNDEFINED));
            Assert.True(frequency.IsCouplingVisible);
            Assert.Equal(ChannelCouplingType.eCOUPLING_DC, frequency.CouplingType);
            Assert.False(frequency.IsScaleVisible);

            // Continuity hides both the reset and the delta controls.
            ChannelItemModel continuity = DataRepository.MakeMeasurementSourceDefaults(Source(ChannelMeasurementType.MEASUREMENT_TYPE_CONTINUITY));
            Assert.False(continuity.IsResetButtonVisible);
            Assert.False(continuity.IsDeltaControlVisible);
        }
    }
}
