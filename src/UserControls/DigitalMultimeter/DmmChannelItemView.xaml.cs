/*
 * Presents one multimeter channel and passes each user change through optional delegates supplied
 * by the owner. Each Before* override asks the matching Validate* delegate and allows the change
 * when that delegate is unset; each After* override calls the matching On* delegate. While a
 * measurement-source change reloads the scale list, _isChangingMeasurementSource is set, so config
 * or scale changes made meanwhile (including by the OnMeasurementSourceChange handler) raise no
 * notification. ConfigureChannel applies source defaults or restores a saved
 * MeterChannelConfigModel, and ResetChannel, ProbeConnect and ProbeDisconnect track the probe.
 * Most paths end by recomputing the zero-probe button state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using UILayer.Annotations;
using UILayer.Commands;
using UILayer.Data;
using UILayer.Enums;
using UILayer.Event_Args;
using UILayer.Helpers;
using UILayer.Models.Common;
using UILayer.Models.Configuration;
using UILayer.RecordAndPlayback.Common;
using UILayer.Utilities;
using UILayer.VMM.Common;
using UILayer.Views.Common;

namespace UILayer.UserControls.DigitalMultimeter
{
	public partial class DmmChannelItemView : ChannelItemBaseView
	{
		/// <summary>
		/// True only for the span of AfterMeasurementSourceChanged; AfterChannelConfigChanged and
		/// AfterMeasurementScaleChanged return early while it is set.
		/// </summary>
		private bool _isChangingMeasurementSource;

		public bool IsProbeStateInitialized;

		/// <summary>
		/// Used by ConfigureChannel(config) in place of the probe colour when the saved config has
		/// IsProbeRequired false.
		/// </summary>
		private static readonly SolidColorBrush SigGenLoopBackColor = Brushes.Black;

		/// <summary>
		/// Validate* delegates return false to veto a change before it is applied, and a null
		/// delegate means the change is allowed; On* delegates are told after the change and may be
		/// null.
		/// </summary>
		public Func<DmmChannelItemView, bool, bool> ValidateChannelEnable;
		public Action<DmmChannelItemView, bool> OnChannelEnable;

		public Func<DmmChannelItemView, bool> ValidateChannelConfigChange;
		public Action<DmmChannelItemView> OnChannelConfigChange;

		public Func<DmmChannelItemView, bool> ValidateMeasurementScaleChange;
		public Action<DmmChannelItemView> OnMeasurementScaleChange;

		public Func<DmmChannelItemView, MeasurementSource, bool> ValidateMeasurementSourceChange;
		public Action<DmmChannelItemView> OnMeasurementSourceChange;

		public Action<DmmChannelItemView, SolidColorBrush> OnChannelColorChange;

        private ICommand _closeErrorPopupCommand;

		#region Constructor

		/// <summary>
		/// Sets the default flags and loads the measurement sources for PRB_NONE before
		/// InitializeComponent, so the list already exists when the XAML is built.
		/// </summary>
		public DmmChannelItemView(bool isReadOnly) : base(isReadOnly)
		{
			_isChangingMeasurementSource = false;

            IsFilterVisible = true;
            IsScaleVisible = true;
            IsSharedWithSigGen = false;
            IsProbeRequired = true;
            DisplayOffset = 0.0;

			LoadMeasurementSources(ProbeColorCode.PRB_NONE);

			InitializeComponent();
            // The handler passes the event's tool type as the owner id, so only multimeter
            // recording changes reach SetStateOfZeroProbeButton.
            RecordingManager.Instance.RegisterRecordingChange<RecordingStateChangeEventArgs>(this, args => OnRecordingStateChanged(args.RecordingState, (uint)args.ToolType));
		}

		void OnRecordingStateChanged(RecordingState recordingState, uint ownerId)
		{
			if (ownerId == (uint) RecordingOwner.DigitalMultimeter)
			{
				SetStateOfZeroProbeButton();
			}
		}

        [NotNull]
        public ICommand CloseErrorPopupCommand
        {
            get
            {
                // Created lazily on first read and cached; CanExecute always returns true.
                return _closeErrorPopupCommand
                       ?? (_closeErrorPopupCommand = new RelayCommand(p => CloseErrorPopupExecuted(), p => CloseErrorPopupCanExecute()));
            }
        }
		#endregion

		#region Property Changes Callbacks

		/// <summary>
		/// The owner is notified even in read-only mode; only the control updates below are skipped
		/// there. Disabling a channel also switches off the LED and delta.
		/// </summary>
		protected override void AfterChannelEnableStateChanged(bool isChannelEnabled)
		{
			if (OnChannelEnable != null)
			{
				OnChannelEnable(this, isChannelEnabled);
			}

            if (IsReadOnly)
            {
                // in view mode, none of the controls change by user
                return;
            }

            IsDeltaControlEnabled = isChannelEnabled;
            
            if (!isChannelEnabled)
            {
                IsLedLightEnabled = false;
                IsDeltaEnabled = false; 
            }
            
            SetStateOfZeroProbeButton();
		}

        protected override bool BeforeChannelEnableStateChanged(bool oldValue, bool newValue)
		{
            return ValidateChannelEnable == null || ValidateChannelEnable(this, newValue);
		}

		/// <summary>
		/// Skipped during a source change so the owner receives one OnMeasurementSourceChange
		/// instead of a burst of config notifications.
		/// </summary>
		protected override void AfterChannelConfigChanged<T>(T value)
        {
            if (_isChangingMeasurementSource)
			{
				return;
			}

			if (OnChannelConfigChange != null)
			{
				OnChannelConfigChange(this);
			}

            SetStateOfZeroProbeButton();
		}

        protected override bool BeforeChannelConfigChanged<T>(T oldValue, T newValue)
		{
            return ValidateChannelConfigChange == null || ValidateChannelConfigChange(this);
		}

        protected override void AfterMeasurementScaleChanged(ChannelScaleModel newValue)
        {
            if (_isChangingMeasurementSource)
            {
                return;
            }

            if (OnMeasurementScaleChange != null)
            {
                OnMeasurementScaleChange(this);
            }
        }
        
        protected override bool BeforeMeasurementScaleChanged(ChannelScaleModel oldValue, ChannelScaleModel newValue)
        {
            return ValidateMeasurementScaleChange == null || ValidateMeasurementScaleChange(this);
        }

        /// <summary>
        /// The flag is raised before the scale list is reloaded and the owner is called, and
        /// lowered before the zero-probe state is recomputed, so that recomputation sees the new
        /// source.
        /// </summary>
        protected override void AfterMeasurementSourceChanged([NotNull] MeasurementSource measurementSource)
        {
            _isChangingMeasurementSource = true;

            LoadScaleSources(measurementSource);

            if (OnMeasurementSourceChange != null)
            {
                OnMeasurementSourceChange(this);
            }

            _isChangingMeasurementSource = false;

            SetStateOfZeroProbeButton();
        }
      
        protected override bool BeforeMeasurementSourceChanged(MeasurementSource oldValue, MeasurementSource newValue)
        {
            return ValidateMeasurementSourceChange == null || ValidateMeasurementSourceChange(this, newValue);
        }

		protected override void AfterChannelColorChange(SolidColorBrush color)
		{
			if (OnChannelColorChange != null)
			{
				OnChannelColorChange(this, color);
			}
		}

		/// <summary>
		/// Unchecks the toggle whenever the expander is hidden.
		/// </summary>
		protected override void AfterExpanderVisibilityChange(bool isVisible)
		{
			if (!isVisible)
			{
				ExpandToggleButton.IsChecked = false;
			}
		}

		#endregion

		#region Public Methods

        /// <summary>
        /// Defaults path: the first scale is taken (null if ScaleList is empty), delta is switched
        /// off, and the colour follows the current ProbeId.
        /// </summary>
        public void ConfigureChannel([NotNull] MeasurementSource measurementSource)
        {
            var defaults = DataRepository.MakeMeasurementSourceDefaults(measurementSource);

            ScaleSource = ScaleList.FirstOrDefault();
            IsFilterEnabled = defaults.IsFilterEnabled;
            CouplingType = defaults.CouplingType;
            IsDeltaEnabled = false;
            IsProbeRequired = true;
            IsSharedWithSigGen = false;

            ChannelColor = ProbeColorHelper.LoadColor(ProbeId);

            ConfigureControlVisibility(defaults);
        }

        /// <summary>
        /// Restore path: the source list is loaded first so that FindMeasurementSource searches the
        /// list that matches the config.
        /// </summary>
        public void ConfigureChannel([NotNull] MeterChannelConfigModel config)
        {
            LoadMeasurementSources(config);

            MeasurementSource = FindMeasurementSource(config);

            // With a software scale, each list entry is converted to software units for the chosen
            // type and compared; otherwise the raw hardware value is compared. If nothing matches,
            // the first entry (or default) is used.
            ScaleSource = config.HasSoftwareScale
                        ? ScaleList.FindInListOrFirstOrDefault(x => DataRepository.ConvertToSoftwareScale(x, MeasurementSource.MeasurementType) == config.ChannelSoftwareScale)
                        : ScaleList.FindInListOrFirstOrDefault(x => x.Value == config.ChannelHardwareScale);

            IsFilterEnabled = config.LowPassFilterEnabled;
            CouplingType = CouplingTypeList.FindInListOrFirst(x => x == config.ChannelCoupling);
            ChannelColor = config.IsProbeRequired ? ProbeColorHelper.LoadColor(ProbeId) : SigGenLoopBackColor;
            IsProbeRequired = config.IsProbeRequired;
            IsSharedWithSigGen = config.IsSharedWithSigGen;
            IsLedLightEnabled = config.IsLEDEnabled;
            IsDeltaEnabled = config.IsDeltaEnabled;
            DisplayOffset = config.DisplayOffset;

            // Visibility comes from the defaults of the restored source, not from the saved
            // config.
            ConfigureControlVisibility(DataRepository.MakeMeasurementSourceDefaults(MeasurementSource));
        }

		public void LoadMeasurementSources(ProbeColorCode type)
		{
			MeasurementSources.Clear();
			DataRepository.MakeChannelMeasurementSources(type).ForEach(MeasurementSources.Add);
		}

        /// <summary>
        /// For a channel shared with the signal generator, the first generator source takes the
        /// config's signal type. The list is replaced only when its display texts differ, so an
        /// identical list keeps its existing items.
        /// </summary>
        public void LoadMeasurementSources([NotNull] MeterChannelConfigModel config)
        {
            List<MeasurementSource> source;
            
            if (config.IsSharedWithSigGen)
            {
                source = DataRepository.GetMeasurementSourcesForSigGen();
                source.First().SignalType = config.SignalType;
            }
            else
            {
                source = DataRepository.MakeChannelMeasurementSources(config.MeasurementType);
            }

            var isListSame = ListUtility.AreEqual(source.Select(x => x.DisplayText).ToList(), MeasurementSources.Select(x => x.DisplayText).ToList());
            if (isListSame)
            {
                return;
            }

            MeasurementSources.Clear();
            source.ForEach(MeasurementSources.Add);
        }

		/// <summary>
		/// Returns the channel to its unconnected state: disabled, no probe, transparent colour,
		/// sources for PRB_NONE and an empty scale list. A fresh ChannelItemModel supplies the
		/// visibilities.
		/// </summary>
		public void ResetChannel()
        {
            IsChannelEnabled = false;
            ProbeId = ProbeColorCode.PRB_NONE;
            ChannelColor = Brushes.Transparent;

			LoadMeasurementSources(ProbeColorCode.PRB_NONE);
            ScaleList.Clear();

            IsProbeRequired = true;
            IsSharedWithSigGen = false;

            IsErrorPopupOpen = false;

            ConfigureControlVisibility(new ChannelItemModel());
		}

        public void ProbeDisconnect()
        {
            IsLedLightEnabled = false;

            IsErrorPopupOpen = false;
            ProbeId = ProbeColorCode.PRB_NONE;
        }

        public void ProbeConnect(ProbeColorCode probeId)
        {
            ProbeId = probeId;
            IsErrorPopupOpen = false;
        }

		#endregion

		#region Private Methods

        /// <summary>
        /// In read-only mode the reset and LED buttons are always hidden; otherwise the LED button
        /// appears only for a PRB_TICK_LED probe.
        /// </summary>
        private void ConfigureControlVisibility([NotNull] ChannelItemModel defaults)
        {
            IsCouplingVisible = defaults.IsCouplingVisible;
            IsFilterVisible = defaults.IsFilterControlVisible;
            IsScaleVisible = defaults.IsScaleVisible;
            IsDeltaControlVisible = defaults.IsDeltaControlVisible;

            if (!IsReadOnly)
            {
                IsResetButtonVisible = defaults.IsResetButtonVisible;
                IsLedButtonVisible = ProbeColorCode.PRB_TICK_LED == ProbeId;
            }
            else
            {
                IsResetButtonVisible = false;
                IsLedButtonVisible = false;
            }

            SetStateOfZeroProbeButton();
        }

        [NotNull]
		private MeasurementSource FindMeasurementSource([NotNull] MeterChannelConfigModel config)
		{
            // For these types more than one source can share the measurement type, so the signal
            // type must match as well; for example, a voltage config with a given SignalType picks
            // the entry with both values. Other types match on type alone. Both paths fall back to
            // the first source.
            switch (config.MeasurementType)
            {
                case ChannelMeasurementType.MEASUREMENT_TYPE_VOLTAGE:
                case ChannelMeasurementType.MEASUREMENT_TYPE_TEMPERATURE:
                case ChannelMeasurementType.MEASUREMENT_TYPE_AUDIO:
                    // the problem is MEASUREMENT_TYPE_VOLTAGE is also SigGen source (it is for the second unit though)

			        return MeasurementSources.FindInListOrFirst(x => x.MeasurementType == config.MeasurementType && x.SignalType == config.SignalType);
                default:
                    return MeasurementSources.FindInListOrFirst(x => x.MeasurementType == config.MeasurementType);
            }
        }

		private void LoadScaleSources([NotNull] MeasurementSource measurementSource)
		{
            ScaleList.Clear();
			DataRepository.MakeChannelScaleList(measurementSource).ForEach(ScaleList.Add);
		}

	    private bool CloseErrorPopupCanExecute()
	    {
	        return true;
	    }

	    private void CloseErrorPopupExecuted()
	    {
	        IsErrorPopupOpen = false;
	    }

		/// <summary>
		/// The button is visible only in an editable view whose source is pressure, 50 A or 500 A
		/// current, and is enabled only when the channel is also enabled. A disabled pressure
		/// channel shows the button greyed; a read-only one hides it. The tooltip flag is always
		/// cleared here.
		/// </summary>
		private void SetStateOfZeroProbeButton()
		{
			var isZeroProbeButtonVisible = false;
			var isZeroProbeEnabled = false;
			var showZeroProbeTooltip = false;

			if (!IsReadOnly)
			{
                if (MeasurementSource != null && ( MeasurementSource.MeasurementType == ChannelMeasurementType.MEASUREMENT_TYPE_PRESSURE || 
                    MeasurementSource.MeasurementType == ChannelMeasurementType.MEASUREMENT_TYPE_CURRENT_50AMPS ||
                    MeasurementSource.MeasurementType == ChannelMeasurementType.MEASUREMENT_TYPE_CURRENT_500AMPS))
				{
					isZeroProbeButtonVisible = true;

					if (IsChannelEnabled) 
						isZeroProbeEnabled = true;
				}
			}

		    IsZeroProbeButtonVisible = isZeroProbeButtonVisible;
		    IsZeroProbeEnabled = isZeroProbeEnabled;
		    ShowZeroProbeTooltip = showZeroProbeTooltip;
		}

		#endregion
	}
}
