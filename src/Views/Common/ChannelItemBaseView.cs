/*
 * Keeps one channel's settings as bindable properties of a user control and passes each user
 * change through a pair of abstract hooks that a derived item implements. Every hooked setter goes
 * through BindableUserControl.SetProperty. An unchanged value therefore calls no hook, and a
 * Before hook can refuse a change and leave the field as it was. An After hook runs only once the
 * field is stored and PropertyChanged is raised. The combo-box selection handlers pull a refused
 * selection back to the stored value, and enabling the channel also drives the expander's
 * visibility before the derived item is told.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using System.Windows.Media;
using UILayer.Models.Common;
using UILayer.VMM.Common;

namespace UILayer.Views.Common
{
    /// <summary>
    /// Base of a channel's item in a configuration pane: the channel's probe, measurement source,
    /// scale and settings, and a hook before and after each change, where a derived item can
    /// refuse the change or act on it.
    /// </summary>
    public abstract class ChannelItemBaseView : BindableUserControl
    {
        /// <summary>
        /// Each backing field is written only through SetProperty, so writing one directly would
        /// skip both the change notification and the derived item's hooks.
        /// </summary>
        private bool _isFilterVisible;
        private bool _isFilterEnabled;
        private bool _isScaleVisible;
        private bool _isCouplingVisible;
        private bool _isSharedWithSigGen;
        private bool _isProbeRequired;
        private bool _isDeltaControlEnabled;
        private bool _isDeltaControlVisible;
        private bool _isDeltaEnabled;
        private bool _isLedLightEnabled;
        private bool _isLedButtonVisible;
        private bool _isResetButtonVisible;
        private bool _isChannelEnabled;
        private bool _isExpanderVisible;
        private bool _isErrorPopupOpen;
        private bool _isZeroProbeButtonVisible;
        private bool _isZeroProbeEnabled;
        private bool _showZeroProbeTooltip;
        private double _displayOffset;
        private ProbeColorCode _probeId;
        private SolidColorBrush _channelColor;
        private MeasurementSource _measurementSource;
        private ChannelScaleModel _scaleSource;
        private ChannelCouplingType _couplingType;

        /// <summary>
        /// IsReadOnly is fixed here, since its setter is private.
        /// </summary>
        protected ChannelItemBaseView(bool isReadOnly)
        {
            IsReadOnly = isReadOnly;
            // The source and scale lists start empty and have no public setter, so they are filled
            // through the collections themselves; being observable, the additions reach bound
            // lists.
            MeasurementSources = new ObservableCollection<MeasurementSource>();
            ScaleList = new ObservableCollection<ChannelScaleModel>();
            // Every item offers the same two couplings, AC then DC.
            CouplingTypeList = new List<ChannelCouplingType> { ChannelCouplingType.eCOUPLING_AC, ChannelCouplingType.eCOUPLING_DC };
        }

        /// <summary>
        /// A read-only item shows a channel's settings without letting the user change them.
        /// </summary>
        public bool IsReadOnly { get; private set; }

        public ObservableCollection<MeasurementSource> MeasurementSources { get; private set; }

        public ObservableCollection<ChannelScaleModel> ScaleList { get; private set; }

        public List<ChannelCouplingType> CouplingTypeList { get; private set; }

        public bool IsChannelEnabled
        {
            get { return _isChannelEnabled; }
            // If BeforeChannelEnableStateChanged refuses, the flag keeps its old value and the
            // expander is left alone; an accepted change goes to OnChannelEnableStateChanged
            // rather than straight to the abstract hook.
            set { SetProperty(ref _isChannelEnabled, value, OnChannelEnableStateChanged, BeforeChannelEnableStateChanged); }
        }

        public MeasurementSource MeasurementSource
        {
            get { return _measurementSource; }
            // An accepted source, null included, is stored and notified before
            // OnMeasurementSourceChanged drops the null.
            set { SetProperty(ref _measurementSource, value, OnMeasurementSourceChanged, BeforeMeasurementSourceChanged); }
        }

        public ChannelScaleModel ScaleSource
        {
            get { return _scaleSource; }
            set { SetProperty(ref _scaleSource, value, AfterMeasurementScaleChanged, BeforeMeasurementScaleChanged); }
        }

        public ChannelCouplingType CouplingType
        {
            get { return _couplingType; }
            // Coupling, filter, delta, LED light and display offset share the generic
            // BeforeChannelConfigChanged/AfterChannelConfigChanged pair. The derived item gets
            // only the values and their type T, not the property: IsFilterEnabled and
            // IsDeltaEnabled both arrive with T = bool.
            set { SetProperty(ref _couplingType, value, AfterChannelConfigChanged, BeforeChannelConfigChanged); }
        }

        public bool IsFilterEnabled
        {
            get { return _isFilterEnabled; }
            set { SetProperty(ref _isFilterEnabled, value, AfterChannelConfigChanged, BeforeChannelConfigChanged); }
        }

        public bool IsDeltaEnabled
        {
            get { return _isDeltaEnabled; }
            set { SetProperty(ref _isDeltaEnabled, value, AfterChannelConfigChanged, BeforeChannelConfigChanged); }
        }

        public bool IsLedLightEnabled
        {
            get { return _isLedLightEnabled; }
            set { SetProperty(ref _isLedLightEnabled, value, AfterChannelConfigChanged, BeforeChannelConfigChanged); }
        }

        /// <summary>
        /// Position of the channel's data on the display, in percent.
        /// </summary>
        public double DisplayOffset
        {
            get { return _displayOffset; }
            set { SetProperty(ref _displayOffset, value, AfterChannelConfigChanged, BeforeChannelConfigChanged); }
        }

        public SolidColorBrush ChannelColor
        {
            get { return _channelColor; }
            // The color has only an After hook, so no derived item can refuse it.
            set { SetProperty(ref _channelColor, value, AfterChannelColorChange); }
        }

        /// <summary>
        /// The probe connected to the channel.
        /// </summary>
        public ProbeColorCode ProbeId
        {
            get { return _probeId; }
            // The probe calls no hook: setting it notifies bindings, but the derived item is not
            // told.
            set { SetProperty(ref _probeId, value); }
        }

        /// <summary>
        /// The channel's settings section can be opened only while the channel is enabled.
        /// </summary>
        public bool IsExpanderVisible
        {
            get { return _isExpanderVisible; }
            // Only OnChannelEnableStateChanged writes this, so after each accepted enable change
            // it equals IsChannelEnabled.
            private set { SetProperty(ref _isExpanderVisible, value, AfterExpanderVisibilityChange); }
        }

        /// <summary>
        /// These flags only store the value and notify bindings; no hook runs for them.
        /// </summary>
        public bool IsFilterVisible { get { return _isFilterVisible; } set { SetProperty(ref _isFilterVisible, value); } }
        public bool IsScaleVisible { get { return _isScaleVisible; } set { SetProperty(ref _isScaleVisible, value); } }
        public bool IsCouplingVisible { get { return _isCouplingVisible; } set { SetProperty(ref _isCouplingVisible, value); } }
        public bool IsSharedWithSigGen { get { return _isSharedWithSigGen; } set { SetProperty(ref _isSharedWithSigGen, value); } }
        public bool IsProbeRequired { get { return _isProbeRequired; } set { SetProperty(ref _isProbeRequired, value); } }
        public bool IsDeltaControlEnabled { get { return _isDeltaControlEnabled; } set { SetProperty(ref _isDeltaControlEnabled, value); } }
        public bool IsDeltaControlVisible { get { return _isDeltaControlVisible; } set { SetProperty(ref _isDeltaControlVisible, value); } }
        public bool IsLedButtonVisible { get { return _isLedButtonVisible; } set { SetProperty(ref _isLedButtonVisible, value); } }
        public bool IsResetButtonVisible { get { return _isResetButtonVisible; } set { SetProperty(ref _isResetButtonVisible, value); } }
        public bool IsErrorPopupOpen { get { return _isErrorPopupOpen; } set { SetProperty(ref _isErrorPopupOpen, value); } }
        public bool IsZeroProbeButtonVisible { get { return _isZeroProbeButtonVisible; } set { SetProperty(ref _isZeroProbeButtonVisible, value); } }
        public bool IsZeroProbeEnabled { get { return _isZeroProbeEnabled; } set { SetProperty(ref _isZeroProbeEnabled, value); } }
        public bool ShowZeroProbeTooltip { get { return _showZeroProbeTooltip; } set { SetProperty(ref _showZeroProbeTooltip, value); } }

        /// <summary>
        /// A Before hook returns true to let the new value be stored; false keeps the old one, and
        /// SetProperty then skips the notification and the matching After hook.
        /// </summary>
        protected abstract void AfterChannelEnableStateChanged(bool isChannelEnabled);
        protected abstract bool BeforeChannelEnableStateChanged(bool oldValue, bool newValue);
        protected abstract void AfterChannelConfigChanged<T>(T value);
        protected abstract bool BeforeChannelConfigChanged<T>(T oldValue, T newValue);
        protected abstract void AfterMeasurementScaleChanged(ChannelScaleModel newValue);
        protected abstract bool BeforeMeasurementScaleChanged(ChannelScaleModel oldValue, ChannelScaleModel newValue);
        protected abstract void AfterMeasurementSourceChanged(MeasurementSource measurementSource);
        protected abstract bool BeforeMeasurementSourceChanged(MeasurementSource oldValue, MeasurementSource newValue);
        protected abstract void AfterChannelColorChange(SolidColorBrush color);
        protected abstract void AfterExpanderVisibilityChange(bool isVisible);

        /// <summary>
        /// A refused change leaves the list showing the new item: these put the current one back.
        /// </summary>
        protected void Measurement_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // After a refusal, SelectedItem still holds the rejected entry while MeasurementSource
            // holds the old one, so ShowCurrent writes the old one back.
            ShowCurrent((ComboBox)sender, MeasurementSource);
        }

        protected void Scale_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ShowCurrent((ComboBox)sender, ScaleSource);
        }

        protected void Coupling_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ShowCurrent((ComboBox)sender, CouplingType);
        }

        private void OnChannelEnableStateChanged(bool isChannelEnabled)
        {
            // Visibility is set first, so AfterExpanderVisibilityChange runs before
            // AfterChannelEnableStateChanged.
            IsExpanderVisible = isChannelEnabled;
            AfterChannelEnableStateChanged(isChannelEnabled);
        }

        /// <summary>
        /// A cleared source list writes a null selection back: the item then has no source, and
        /// the derived item is told only of a chosen one.
        /// </summary>
        private void OnMeasurementSourceChanged(MeasurementSource measurementSource)
        {
            if (measurementSource != null)
                AfterMeasurementSourceChanged(measurementSource);
        }

        /// <summary>
        /// A null selection, as a cleared list gives, is left alone, and so is an item that already
        /// matches. Writing SelectedItem back raises SelectionChanged again, but that second call
        /// finds the item equal and stops. Static object.Equals compares boxed enums such as
        /// CouplingType by value.
        /// </summary>
        private static void ShowCurrent(ComboBox comboBox, object current)
        {
            if (comboBox.SelectedItem != null && !Equals(comboBox.SelectedItem, current))
                comboBox.SelectedItem = current;
        }
    }
}
