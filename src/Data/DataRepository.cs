using System.Collections.Generic;
using System.Linq;
using UILayer.Enums;
using UILayer.Models.Common;
using UILayer.Utilities;
using UILayer.VMM.Common;

namespace UILayer.Data
{
    /// <summary>
    /// The meter's measurement data: the measurements each probe offers, the scales of each
    /// measurement and the settings a channel starts a measurement with.
    /// </summary>
    public static class DataRepository
    {
        /// <summary>
        /// A probe of each kind, in the order their measurement lists are searched.
        /// </summary>
        private static readonly ProbeColorCode[] ProbeKinds =
        {
            ProbeColorCode.PRB_LEAD_RED, ProbeColorCode.PRB_LOW_APM, ProbeColorCode.PRB_HIGH_APM, ProbeColorCode.PRB_TEMPERATURE,
            ProbeColorCode.PRB_PVT, ProbeColorCode.PRB_IGN_RED, ProbeColorCode.PRB_ACCEL_METER, ProbeColorCode.PRB_PHOTO_TACH
        };

        /// <summary>
        /// The measurements a channel offers with this probe; none without a probe.
        /// </summary>
        public static List<MeasurementSource> MakeChannelMeasurementSources(ProbeColorCode probe)
        {
            switch (probe)
            {
                case ProbeColorCode.PRB_LEAD_RED:
                case ProbeColorCode.PRB_LEAD_BLUE:
                case ProbeColorCode.PRB_LEAD_YELLOW:
                case ProbeColorCode.PRB_LEAD_GREEN:
                case ProbeColorCode.PRB_TICK_LED:
                case ProbeColorCode.PRB_BNC:
                    return new List<MeasurementSource>
                    {
                        Source("Meter.Source.DCVoltage", ChannelMeasurementType.MEASUREMENT_TYPE_VOLTAGE, ChannelSignalType.SIGNAL_TYPE_DC, "V"),
                        Source("Meter.Source.ACVoltage", ChannelMeasurementType.MEASUREMENT_TYPE_VOLTAGE, ChannelSignalType.SIGNAL_TYPE_AC, "V"),
                        Source("Meter.Source.Resistance", ChannelMeasurementType.MEASUREMENT_TYPE_RESISTANCE, ChannelSignalType.SIGNAL_TYPE_DC, "Ω"),
                        Source("Meter.Source.Continuity", ChannelMeasurementType.MEASUREMENT_TYPE_CONTINUITY, ChannelSignalType.SIGNAL_TYPE_DC, "Ω"),
                        Source("Meter.Source.Frequency", ChannelMeasurementType.MEASUREMENT_TYPE_FREQUENCY, ChannelSignalType.SIGNAL_TYPE_UNDEFINED, "Hz"),
                        Source("Meter.Source.DutyCycle", ChannelMeasurementType.MEASUREMENT_TYPE_DUTYCYCLE, ChannelSignalType.SIGNAL_TYPE_UNDEFINED, "%"),
                        Source("Meter.Source.PulseWidth", ChannelMeasurementType.MEASUREMENT_TYPE_PULSEWIDTH, ChannelSignalType.SIGNAL_TYPE_UNDEFINED, "ms"),
                        Source("Meter.Source.Period", ChannelMeasurementType.MEASUREMENT_TYPE_PERIOD, ChannelSignalType.SIGNAL_TYPE_UNDEFINED, "ms")
                    };
                case ProbeColorCode.PRB_LOW_APM:
                    return Sources(Source("Meter.Source.Current", ChannelMeasurementType.MEASUREMENT_TYPE_CURRENT_50AMPS, ChannelSignalType.SIGNAL_TYPE_DC, "A"));
                case ProbeColorCode.PRB_HIGH_APM:
                    return Sources(Source("Meter.Source.Current", ChannelMeasurementType.MEASUREMENT_TYPE_CURRENT_500AMPS, ChannelSignalType.SIGNAL_TYPE_DC, "A"));
                case ProbeColorCode.PRB_TEMPERATURE:
                    return Sources(Source("Meter.Source.Temperature", ChannelMeasurementType.MEASUREMENT_TYPE_TEMPERATURE, ChannelSignalType.SIGNAL_TYPE_DC, null));
                case ProbeColorCode.PRB_PVT:
                    return Sources(Source("Meter.Source.Pressure", ChannelMeasurementType.MEASUREMENT_TYPE_PRESSURE, ChannelSignalType.SIGNAL_TYPE_DC, null));
                case ProbeColorCode.PRB_IGN_RED:
                case ProbeColorCode.PRB_IGN_BLUE:
                case ProbeColorCode.PRB_IGN_YELLOW:
                case ProbeColorCode.PRB_IGN_GREEN:
                    return Sources(Source("Meter.Source.Ignition", ChannelMeasurementType.MEASUREMENT_TYPE_IGNITION, ChannelSignalType.SIGNAL_TYPE_UNDEFINED, "V"));
                case ProbeColorCode.PRB_ACCEL_METER:
                case ProbeColorCode.PRB_ACCEL_METER_2:
                case ProbeColorCode.PRB_ACCEL_METER_USB:
                case ProbeColorCode.PRB_ACCEL_METER_USB_2:
                    return Sources(Source("Meter.Source.Acceleration", ChannelMeasurementType.MEASUREMENT_TYPE_ACCELERATION, ChannelSignalType.SIGNAL_TYPE_AC, "g"));
                case ProbeColorCode.PRB_PHOTO_TACH:
                    return Sources(Source("Meter.Source.PhotoTach", ChannelMeasurementType.MEASUREMENT_TYPE_VOLTAGE_PHOTOTACH, ChannelSignalType.SIGNAL_TYPE_DC, "V"));
                default:
                    return new List<MeasurementSource>();
            }
        }

        /// <summary>
        /// The measurements of the probe that makes this kind of measurement.
        /// </summary>
        public static List<MeasurementSource> MakeChannelMeasurementSources(ChannelMeasurementType measurementType)
        {
            return ProbeKinds.Select(MakeChannelMeasurementSources)
                .FirstOrDefault(x => x.Any(source => source.MeasurementType == measurementType)) ?? new List<MeasurementSource>();
        }

        /// <summary>
        /// A channel measuring the signal generator's output measures its voltage.
        /// </summary>
        public static List<MeasurementSource> GetMeasurementSourcesForSigGen()
        {
            return Sources(Source("Meter.Source.SignalGenerator", ChannelMeasurementType.MEASUREMENT_TYPE_VOLTAGE, ChannelSignalType.SIGNAL_TYPE_DC, "V"));
        }

        /// <summary>
        /// The ranges of a measurement, automatic ranging first; or for temperature and pressure,
        /// which are scaled in software, the units they can be read in.
        /// </summary>
        public static List<ChannelScaleModel> MakeChannelScaleList(MeasurementSource measurementSource)
        {
            switch (measurementSource.MeasurementType)
            {
                case ChannelMeasurementType.MEASUREMENT_TYPE_VOLTAGE:
                case ChannelMeasurementType.MEASUREMENT_TYPE_VOLTAGE_PHOTOTACH:
                    return Scales(Scale(0, "Auto"), Scale(400, "400 mV"), Scale(4000, "4 V"), Scale(40000, "40 V"), Scale(400000, "400 V"));
                case ChannelMeasurementType.MEASUREMENT_TYPE_RESISTANCE:
                    return Scales(Scale(0, "Auto"), Scale(400, "400 Ω"), Scale(4000, "4 kΩ"), Scale(40000, "40 kΩ"), Scale(400000, "400 kΩ"), Scale(4000000, "4 MΩ"), Scale(40000000, "40 MΩ"));
                case ChannelMeasurementType.MEASUREMENT_TYPE_CURRENT_50AMPS:
                    return Scales(Scale(0, "Auto"), Scale(5000, "5 A"), Scale(50000, "50 A"));
                case ChannelMeasurementType.MEASUREMENT_TYPE_CURRENT_500AMPS:
                    return Scales(Scale(0, "Auto"), Scale(50000, "50 A"), Scale(500000, "500 A"));
                case ChannelMeasurementType.MEASUREMENT_TYPE_IGNITION:
                    return Scales(Scale(0, "Auto"), Scale(10000, "10 kV"), Scale(50000, "50 kV"));
                case ChannelMeasurementType.MEASUREMENT_TYPE_TEMPERATURE:
                    return Scales(Scale((ulong)MeasurementUnitType.celsius, "°C"), Scale((ulong)MeasurementUnitType.Farenheit, "°F"));
                case ChannelMeasurementType.MEASUREMENT_TYPE_PRESSURE:
                    return Scales(Scale((ulong)MeasurementUnitType.psi, "psi"), Scale((ulong)MeasurementUnitType.kPa, "kPa"), Scale((ulong)MeasurementUnitType.bar, "bar"));
                default:
                    return new List<ChannelScaleModel>();
            }
        }

        /// <summary>
        /// The software scale the device is given for a scale: the unit for a measurement scaled
        /// in software, 0 for one the hardware ranges.
        /// </summary>
        public static ulong ConvertToSoftwareScale(ChannelScaleModel scale, ChannelMeasurementType measurementType)
        {
            bool isSoftwareScaled = measurementType == ChannelMeasurementType.MEASUREMENT_TYPE_TEMPERATURE
                                    || measurementType == ChannelMeasurementType.MEASUREMENT_TYPE_PRESSURE;
            return isSoftwareScaled && scale != null ? scale.Value : 0;
        }

        /// <summary>
        /// What a channel shows for a measurement and the settings it starts with: coupling for
        /// the signal timing measurements, the filter for voltages, relative (delta) readings for
        /// the measurements with a zero, and the min/max reset for all but continuity.
        /// </summary>
        public static ChannelItemModel MakeMeasurementSourceDefaults(MeasurementSource measurementSource)
        {
            ChannelMeasurementType type = measurementSource.MeasurementType;
            bool isVoltage = type == ChannelMeasurementType.MEASUREMENT_TYPE_VOLTAGE;
            bool isSignalTiming = type == ChannelMeasurementType.MEASUREMENT_TYPE_FREQUENCY || type == ChannelMeasurementType.MEASUREMENT_TYPE_DUTYCYCLE
                                  || type == ChannelMeasurementType.MEASUREMENT_TYPE_PULSEWIDTH || type == ChannelMeasurementType.MEASUREMENT_TYPE_PERIOD;

            ChannelCouplingType coupling = ChannelCouplingType.eCOUPLING_UNDEFINED;
            if (measurementSource.SignalType == ChannelSignalType.SIGNAL_TYPE_AC)
                coupling = ChannelCouplingType.eCOUPLING_AC;
            else if (isVoltage || isSignalTiming)
                coupling = ChannelCouplingType.eCOUPLING_DC;

            return new ChannelItemModel
            {
                IsCouplingVisible = isSignalTiming,
                IsFilterControlVisible = isVoltage,
                IsScaleVisible = MakeChannelScaleList(measurementSource).Count > 0,
                IsDeltaControlVisible = isVoltage || type == ChannelMeasurementType.MEASUREMENT_TYPE_RESISTANCE
                                        || type == ChannelMeasurementType.MEASUREMENT_TYPE_CURRENT_50AMPS || type == ChannelMeasurementType.MEASUREMENT_TYPE_CURRENT_500AMPS
                                        || type == ChannelMeasurementType.MEASUREMENT_TYPE_TEMPERATURE || type == ChannelMeasurementType.MEASUREMENT_TYPE_PRESSURE,
                IsResetButtonVisible = type != ChannelMeasurementType.MEASUREMENT_TYPE_CONTINUITY,
                IsFilterEnabled = false,
                CouplingType = coupling
            };
        }

        private static MeasurementSource Source(string resourceKey, ChannelMeasurementType type, ChannelSignalType signalType, string unit)
        {
            return new MeasurementSource { DisplayText = ResourceHelper.GetValueOrDefault<string>(resourceKey), MeasurementType = type, SignalType = signalType, Unit = unit };
        }

        private static List<MeasurementSource> Sources(params MeasurementSource[] sources)
        {
            return sources.ToList();
        }

        private static ChannelScaleModel Scale(ulong value, string displayText)
        {
            return new ChannelScaleModel { Value = value, DisplayText = displayText };
        }

        private static List<ChannelScaleModel> Scales(params ChannelScaleModel[] scales)
        {
            return scales.ToList();
        }
    }
}
