/*
 * Runs a four-channel meter tool from the configuration pane to the viewport. The constructor
 * builds one channel item per channel and wires its callbacks back into this class. It adds the
 * record settings and connection diagram groups, and it subscribes to probe and messenger events.
 * Load reads each channel's stored configuration from the device while _isLoading is set, so the
 * item callbacks it triggers write nothing back. Start sends every channel and installs the data
 * callback, which runs on the library's thread and marshals the readings to the UI thread. There
 * ShowReadings fills the cached headers and announces continuity changes, which this class also
 * receives to switch the speaker. Stop reverses Start.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using GalaSoft.MvvmLight.Messaging;
using UILayer.Data;
using UILayer.Enums;
using UILayer.Models.Common;
using UILayer.Models.Configuration;
using UILayer.RecordAndPlayback.Common;
using UILayer.UserControls.Common;
using UILayer.UserControls.ConfigItem;
using UILayer.UserControls.DigitalMultimeter;
using UILayer.Utilities;
using UILayer.ViewModels.Common;
using UILayer.VMM.Common;

namespace UILayer.ViewModels.DigitalMultimeter
{
    /// <summary>
    /// The live digital multimeter tool: its channels in the configuration pane with the record
    /// settings and the connection diagram, the live reading of each enabled channel in the
    /// viewport, and the speaker that beeps while a continuity channel reads a closed circuit.
    /// </summary>
    public class DigitalMultimeterViewPortViewModel : BaseViewPortChartViewModel
    {
        /// <summary>
        /// Ids of the three configuration pane groups; GetConfigGroupItems finds the channel items
        /// through ChannelGroupId.
        /// </summary>
        private const long ChannelGroupId = 0;
        private const long RecordSettingsGroupId = 1;
        private const long ConnectionDiagramGroupId = 2;
        /// <summary>
        /// Bounds every channel loop and sizes the time-per-division array. Channel index n is the
        /// n-th item of the channel group and gets the header ChannelId n + 1.
        /// </summary>
        private const int ChannelCount = 4;

        // Handed to the library, so it stays referenced for the life of the tool.
        private readonly DataUpdateCallback _meterDataUpdateCallback;

        /// <summary>
        /// Headers cached by 0-based channel index and kept across rebuilds of ChannelHeaders, so a
        /// re-enabled channel gets back the same header object. ShowReadings finds a reading's
        /// header here.
        /// </summary>
        private readonly Dictionary<int, ViewPortItemHeader> _headers = new Dictionary<int, ViewPortItemHeader>();
        /// <summary>
        /// Filled from the device in Load and sent back unchanged by ConfigureDevice; it has no
        /// control of its own and stays zero until Load runs.
        /// </summary>
        private readonly uint[] _timePerDivisionMilliseconds = new uint[ChannelCount];
        /// <summary>
        /// Set only for the duration of Load. ConfigureDevice and OnMeasurementSourceChange return
        /// early while it is set, so a half-loaded channel is neither sent to the device nor reset
        /// to defaults.
        /// </summary>
        private bool _isLoading;
        /// <summary>
        /// The continuity state last announced, so the messenger event goes out only when the state
        /// flips.
        /// </summary>
        private bool _isContinuityOn;
        /// <summary>
        /// Localized error texts shown in place of a value, refreshed by LanguageChangedReceived.
        /// </summary>
        private string _outOfRangeHighText;
        private string _outOfRangeLowText;

        public DigitalMultimeterViewPortViewModel(IMessenger messenger) : base(messenger, ToolType.eMULTIMULTIMETER, 0)
        {
            _meterDataUpdateCallback = OnMeterDataUpdate;
            Speaker = new SpeakerViewModel();
            ChannelHeaders = new ObservableCollection<ViewPortItemHeader>();
            // The toolbar is told which tool owns it through the tool type's numeric id.
            ViewToolBar.DataContext = new ToolbarBaseViewModel(true) { CurrentToolId = (uint)ToolType };

            List<DmmChannelItemView> channels = new List<DmmChannelItemView>();
            // Each item routes configuration and scale changes to ConfigureDevice, and enable
            // requests to ValidateChannelEnable, then OnChannelEnable. A color change only
            // rebuilds the headers, since nothing about it is sent to the device.
            for (int channel = 0; channel < ChannelCount; channel++)
            {
                channels.Add(new DmmChannelItemView(false)
                {
                    ValidateChannelEnable = ValidateChannelEnable,
                    OnChannelEnable = OnChannelEnable,
                    OnChannelConfigChange = ConfigureDevice,
                    OnMeasurementScaleChange = ConfigureDevice,
                    OnMeasurementSourceChange = OnMeasurementSourceChange,
                    OnChannelColorChange = (item, color) => UpdateChannelHeaders()
                });
            }
            // Groups are added in the order channels, record settings, connection diagram; the
            // channel group is the one Channels reads back.
            ConfigurationPaneContent.ConfigItemGroups.Add(new ConfigItemGroupModel { Id = ChannelGroupId, ConfigurationItems = channels });
            ConfigurationPaneContent.ConfigItemGroups.Add(new ConfigItemGroupModel
            {
                Id = RecordSettingsGroupId,
                ConfigurationItems = new[] { new RecordSettingsView(ToolType, RecordingManager.Instance.GetRecordSettings((uint)ToolType), RecordingManager.Instance) }
            });
            ConfigurationPaneContent.ConfigItemGroups.Add(new ConfigItemGroupModel { Id = ConnectionDiagramGroupId, ConfigurationItems = new[] { new ConnectionDiagramMeterView() } });

            // Probe events go to OnProbeConnectDisconnect, which does its work on the UI thread.
            ChannelManager.IChannelmanagerInstance.ProbeConnectDisconnect += OnProbeConnectDisconnect;
            // ShowReadings sends the ContinuityOnOff event that this registration receives, so the
            // speaker follows continuity through the messenger.
            MessengerInstance.Register<MessengerEvent>(this, OnMessengerEvent);
            // Loads the out-of-range texts before any reading can arrive.
            LanguageChangedReceived();
        }

        /// <summary>
        /// The speaker the command bar's speaker control switches.
        /// </summary>
        public SpeakerViewModel Speaker { get; private set; }

        /// <summary>
        /// A header per enabled channel, in channel order.
        /// </summary>
        public ObservableCollection<ViewPortItemHeader> ChannelHeaders { get; private set; }

        /// <summary>
        /// Read from the channel group on each access. The items were added in channel order, so an
        /// item's position in this list is its channel number, which ConfigureDevice and the enable
        /// handlers rely on through IndexOf.
        /// </summary>
        private List<DmmChannelItemView> Channels
        {
            get { return GetConfigGroupItems<DmmChannelItemView>(ChannelGroupId); }
        }

        /// <summary>
        /// Reads each channel's configuration from the device, with the probe connected to it,
        /// and enables the channels the configuration has on. A channel whose configuration names
        /// no measurement offers its probe's.
        /// </summary>
        protected override void Load()
        {
            _isLoading = true;
            List<DmmChannelItemView> channels = Channels;
            for (int channel = 0; channel < ChannelCount; channel++)
            {
                // The device's stored configuration for this channel; its time per division is
                // kept for later sends.
                MeterChannelConfigModel config = ReadChannelConfiguration((uint)channel);
                _timePerDivisionMilliseconds[channel] = config.TimePerDivisionMilliseconds;

                DmmChannelItemView item = channels[channel];
                // The probe is attached first, so LoadMeasurementSources in the else branch can
                // use item.ProbeId.
                item.ProbeConnect(ChannelManager.IChannelmanagerInstance.GetChannelStateById(channel).ProbeId);
                // A stored measurement type that yields at least one measurement source is applied
                // whole. Otherwise the channel offers the measurements of its connected probe.
                if (DataRepository.MakeChannelMeasurementSources(config.MeasurementType).Count > 0)
                    item.ConfigureChannel(config);
                else
                    item.LoadMeasurementSources(item.ProbeId);
                // Any callback this assignment raises reaches ConfigureDevice, which returns early
                // because _isLoading is still set.
                item.IsChannelEnabled = config.IsChannelOn;
            }
            _isLoading = false;
            // Headers are rebuilt once here, since ConfigureDevice skipped its own rebuild for
            // each channel during loading.
            UpdateChannelHeaders();
        }

        /// <summary>
        /// Sends the channels to the device and starts the meter.
        /// </summary>
        protected override void Start()
        {
            // Every channel is on the device before the callback is installed and the meter
            // starts, so the first readings match the pane.
            Configure();
            NativeMethods.VMMController_Meter_InstallDataUpdateCallback(_meterDataUpdateCallback);
            NativeMethods.VMMController_Meter_Start();
        }

        public override void Stop()
        {
            // The meter stops before its callback is removed, the reverse of the order in Start.
            NativeMethods.VMMController_Meter_Stop();
            NativeMethods.VMMController_Meter_UninstallDataUpdateCallback();
        }

        /// <summary>
        /// Sends every channel's configuration to the device.
        /// </summary>
        protected override void Configure()
        {
            foreach (DmmChannelItemView item in Channels)
                ConfigureDevice(item);
        }

        protected override void LanguageChangedReceived()
        {
            _outOfRangeHighText = ResourceHelper.GetValueOrDefault<string>("Meter.OutOfRangeHigh.Text");
            _outOfRangeLowText = ResourceHelper.GetValueOrDefault<string>("Meter.OutOfRangeLow.Text");
        }

        protected override void OnViewToolBarLoaded()
        {
            // The command bar's speaker control reads the Speaker property one way; the view does
            // not write it back.
            CreateToolbarBinding("Speaker", CommandBarView.SpeakerProperty, BindingMode.OneWay);
        }

        private MeterChannelConfigModel ReadChannelConfiguration(uint channel)
        {
            // The locals start at zero or false because C# requires ref arguments to be assigned.
            // The native call overwrites them with the stored configuration.
            bool enabled = false, filter = false, sharedWithSigGen = false, probeRequired = false, led = false, delta = false;
            uint measurementType = 0, signalType = 0, probeType = 0, coupling = 0, probeColor = 0, timePerDivision = 0;
            ulong hardwareScale = 0, softwareScale = 0;
            float displayOffset = 0;
            NativeMethods.VMMController_Meter_GetChannelConfiguration(SessionId, channel, ref enabled, ref measurementType, ref signalType, ref probeType,
                ref coupling, ref filter, ref probeColor, ref hardwareScale, ref softwareScale, ref sharedWithSigGen, ref probeRequired, ref led, ref delta,
                ref timePerDivision, ref displayOffset);

            // Raw numbers from the library are cast straight to the enums, with no range check.
            return new MeterChannelConfigModel
            {
                ChannelId = channel,
                IsChannelOn = enabled,
                MeasurementType = (ChannelMeasurementType)measurementType,
                SignalType = (ChannelSignalType)signalType,
                TargetProbeType = (ProbeColorCode)probeType,
                ChannelCoupling = (ChannelCouplingType)coupling,
                LowPassFilterEnabled = filter,
                ProbeColor = probeColor,
                ChannelHardwareScale = hardwareScale,
                ChannelSoftwareScale = softwareScale,
                IsSharedWithSigGen = sharedWithSigGen,
                IsProbeRequired = probeRequired,
                IsLEDEnabled = led,
                IsDeltaEnabled = delta,
                TimePerDivisionMilliseconds = timePerDivision,
                DisplayOffset = displayOffset
            };
        }

        /// <summary>
        /// Sends a channel's configuration to the device, unless the channels are being loaded
        /// from it.
        /// </summary>
        private void ConfigureDevice(DmmChannelItemView item)
        {
            if (_isLoading)
                return;

            // The channel number is the item's position in Channels.
            int channel = Channels.IndexOf(item);
            MeasurementSource source = item.MeasurementSource;
            ChannelMeasurementType measurementType = source == null ? ChannelMeasurementType.MEASUREMENT_TYPE_UNDEFINED : source.MeasurementType;
            // Exactly one scale is sent as non-zero when a scale is chosen. A scale the repository
            // converts to a non-zero software scale sends hardware scale 0. A scale that converts
            // to 0 sends its own Value as the hardware scale. With no scale source, both are 0.
            ulong softwareScale = DataRepository.ConvertToSoftwareScale(item.ScaleSource, measurementType);
            ulong hardwareScale = softwareScale == 0 && item.ScaleSource != null ? item.ScaleSource.Value : 0;

            // A channel with no measurement source sends the undefined measurement type and signal
            // type 0.
            NativeMethods.VMMController_Meter_SetChannelConfiguration((uint)channel, item.IsChannelEnabled, (uint)item.ProbeId, (uint)measurementType,
                source == null ? 0 : (uint)source.SignalType, (uint)item.CouplingType, item.IsFilterEnabled, hardwareScale, softwareScale,
                item.IsLedLightEnabled, item.IsDeltaEnabled, _timePerDivisionMilliseconds[channel], (float)item.DisplayOffset);
            // Headers are refreshed after every send, so enable and measurement changes show at
            // once.
            UpdateChannelHeaders();
        }

        /// <summary>
        /// A channel with a measurement is enabled only if the meter can claim it.
        /// </summary>
        private bool ValidateChannelEnable(DmmChannelItemView item, bool isChannelEnabled)
        {
            // Turning a channel off is always allowed.
            if (!isChannelEnabled)
                return true;
            // Turning a channel on needs a measurement source and a successful claim of the
            // channel for the meter with this probe. Without a source, the && stops before any
            // claim is attempted.
            return item.MeasurementSource != null
                   && ChannelManager.IChannelmanagerInstance.SetChannelForUse(Channels.IndexOf(item), ChannelOwner.METER, item.ProbeId);
        }

        private void OnChannelEnable(DmmChannelItemView item, bool isChannelEnabled)
        {
            // The meter's claim is released before ConfigureDevice sends the disabled state.
            if (!isChannelEnabled)
                ChannelManager.IChannelmanagerInstance.SetChannelFree(Channels.IndexOf(item), ChannelOwner.METER);
            ConfigureDevice(item);
        }

        /// <summary>
        /// A newly chosen measurement starts with its defaults; a loaded one keeps its settings.
        /// </summary>
        private void OnMeasurementSourceChange(DmmChannelItemView item)
        {
            // During Load the stored settings are kept rather than replaced by defaults, and
            // clearing the source changes nothing.
            if (_isLoading || item.MeasurementSource == null)
                return;

            // The new measurement's defaults are applied to the item, then the whole channel is
            // sent.
            item.ConfigureChannel(item.MeasurementSource);
            ConfigureDevice(item);
        }

        /// <summary>
        /// A probe connected offers its measurements; a probe disconnected resets the channel.
        /// </summary>
        private void OnProbeConnectDisconnect(ChannelInfo channelInfo)
        {
            // The work runs through the dispatcher; without a current Application the event is
            // dropped.
            RunOnUIThread(() =>
            {
                // Channel ids outside 0..3 have no item and are ignored.
                if (channelInfo.ChannelId < 0 || channelInfo.ChannelId >= ChannelCount)
                    return;

                DmmChannelItemView item = Channels[channelInfo.ChannelId];
                if (channelInfo.IsProbeConnected)
                {
                    item.ProbeConnect(channelInfo.ProbeId);
                    item.LoadMeasurementSources(channelInfo.ProbeId);
                    // The first measurement the probe offers is chosen, or null when it offers
                    // none.
                    item.MeasurementSource = item.MeasurementSources.FirstOrDefault();
                }
                else
                {
                    item.ProbeDisconnect();
                    item.ResetChannel();
                }
                UpdateChannelHeaders();
            });
        }

        /// <summary>
        /// Rebuilds ChannelHeaders from scratch in channel order, with enabled channels only. For
        /// example, with channels 0 and 2 enabled the list holds two headers, ChannelId 1 and 3,
        /// taken from or added to the cache.
        /// </summary>
        private void UpdateChannelHeaders()
        {
            List<DmmChannelItemView> channels = Channels;
            ChannelHeaders.Clear();
            for (int channel = 0; channel < ChannelCount; channel++)
            {
                DmmChannelItemView item = channels[channel];
                if (!item.IsChannelEnabled)
                    continue;

                ViewPortItemHeader header;
                if (!_headers.TryGetValue(channel, out header))
                    _headers[channel] = header = new ViewPortItemHeader { ChannelId = (uint)channel + 1 };
                header.ChannelColor = item.ChannelColor;
                header.MeasurementSource = item.MeasurementSource;
                ChannelHeaders.Add(header);
            }
        }

        /// <summary>
        /// Runs on the library's thread when the meter has new readings.
        /// </summary>
        private void OnMeterDataUpdate()
        {
            // Only the channels the meter currently owns are asked for.
            uint channelMask = ChannelManager.IChannelmanagerInstance.GetEnabledChannelsBitMask(ChannelOwner.METER);
            // The readings are fetched on the library's thread; only the display update is sent to
            // the UI thread.
            IList<MeterChannelItem> readings = PlaybackController.Instance.GetMeterChannelValues(SessionId, channelMask);
            RunOnUIThread(() => ShowReadings(readings));
        }

        private void ShowReadings(IList<MeterChannelItem> readings)
        {
            List<DmmChannelItemView> channels = Channels;
            bool isContinuityOn = false;
            foreach (MeterChannelItem reading in readings)
            {
                ViewPortItemHeader header;
                // A reading is skipped when its channel has no cached header, or when its header
                // is not in ChannelHeaders because the channel has been disabled since.
                if (!_headers.TryGetValue((int)reading.ChannelId, out header) || !ChannelHeaders.Contains(header))
                    continue;

                DmmChannelItemView item = channels[(int)reading.ChannelId];
                // A scale that converts to a non-zero software scale shows its own display text as
                // the unit; otherwise the measurement's unit is shown.
                string unit = DataRepository.ConvertToSoftwareScale(item.ScaleSource, item.MeasurementSource.MeasurementType) != 0
                    ? item.ScaleSource.DisplayText
                    : item.MeasurementSource.Unit;

                bool isValid = reading.MeterDataState == MeterDataState.eVALID;
                // A valid reading shows no error. The low state shows the low text, and every
                // other non-valid state shows the high text.
                header.Error = isValid ? null : reading.MeterDataState == MeterDataState.eOUT_OF_RANGE_LOW ? _outOfRangeLowText : _outOfRangeHighText;
                header.IsUnitsVisible = isValid;
                // An invalid reading blanks the value and hides its unit, but min, max and average
                // are still shown.
                header.Value = isValid ? Format(reading.Value) : null;
                header.ValueUnit = unit;
                header.MinValue = Format(reading.MinValue);
                header.MinValueUnit = unit;
                header.MaxValue = Format(reading.MaxValue);
                header.MaxValueUnit = unit;
                header.AvgValue = Format(reading.AvgValue);
                // Frequency and duty cycle appear only when the frequency is positive, and the
                // period only when it is positive.
                header.Frequency = reading.Frequency > 0 ? Format(reading.Frequency) + " Hz" : null;
                header.Period = reading.Period > 0 ? Format(reading.Period / 1000000) + " ms" : null;
                header.DutyCycle = reading.Frequency > 0 ? Format(reading.DutyCycle) + " %" : null;

                // A valid reading on any continuity channel turns continuity on for this batch of
                // readings.
                if (isValid && item.MeasurementSource.MeasurementType == ChannelMeasurementType.MEASUREMENT_TYPE_CONTINUITY)
                    isContinuityOn = true;
            }

            // The event is sent only on a change, so a steady state does not resend it with every
            // batch.
            if (isContinuityOn != _isContinuityOn)
            {
                _isContinuityOn = isContinuityOn;
                MessengerInstance.Send(new MessengerEvent { Type = MessengerType.ContinuityOnOff, Data = isContinuityOn });
            }
        }

        private void OnMessengerEvent(MessengerEvent messengerEvent)
        {
            // Any sender of ContinuityOnOff sets the speaker tune, not only this class.
            if (messengerEvent.Type == MessengerType.ContinuityOnOff)
                Speaker.IsTuneSet = messengerEvent.Data;
        }

        private static string Format(float value)
        {
            // Up to three decimals, dropped when zero, with the current culture's decimal
            // separator. For example, 12.34567 gives "12.346" and 5 gives "5" in an English
            // culture.
            return value.ToString("0.###", CultureInfo.CurrentCulture);
        }

        private static void RunOnUIThread(Action action)
        {
            // BeginInvoke queues the action without waiting for it. With no current Application
            // the action is dropped.
            if (Application.Current != null)
                Application.Current.Dispatcher.BeginInvoke(action);
        }
    }
}
