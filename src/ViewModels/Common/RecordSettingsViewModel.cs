/*
 * Keeps the recording settings of one tool, identified by its owner tool id, in bindable
 * properties and writes user edits back to RecordingManager. The constructor seeds backing fields
 * straight from a RecordSetting, so no change callbacks run then. Later, a RecordSettingsLoaded
 * message makes LoadRecordSettings pull the manager's current settings through the public setters.
 * While _bLoadingSettings is true, the write-back callbacks and the mode and start-position checks
 * stand aside, so a reload is not written back or clamped. Outside a reload, a change of type,
 * start, length or precision rebuilds the unit text key and pushes the whole set of values through
 * ValidateAndSetSettings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UILayer.Models.Common;
using UILayer.RecordAndPlayback.Common;
using UILayer.Constants;
using UILayer.Enums;
using UILayer.Utilities;

namespace UILayer.ViewModels.Common
{
    public class RecordSettingsViewModel : PropertyChangedBase
    {
        protected string Token = null;
        protected uint OwnerToolId = 0;
        /// <summary>
        /// Raised only for the span of LoadRecordSettings; SetNewRecordSettings,
        /// OnRecordingTypeChanged, beforeRecordModeChanged and beforeRecordingFromChanged all test
        /// it first.
        /// </summary>
        protected bool _bLoadingSettings = false;
        protected bool _isMaxRecordingLengthDefined = false;
        private string _recordingUnit = null;
        private bool _isRecordTypeVisible = true;
        private bool _IsRecordingSettingEnabled = true;

        public string RecordingUnit
        {
            get { return _recordingUnit; }
            set
            {
               SetProperty(ref _recordingUnit , value);
            }
        }
        private List<RecordingOptions> _recordingTypes;

        public List<RecordingOptions> RecordingTypes
        {
            get { return _recordingTypes; }
            set 
            {
                SetProperty(ref _recordingTypes , value);
            }
        }

        protected RecordingOptions _selectedRecordingType;

        public RecordingOptions SelectedRecordingType
        {
            get { return _selectedRecordingType; }
            set 
            {
                // beforeRecordModeChanged is the check handed in for a type change, and
                // OnRecordingTypeChanged is the follow-up that saves the settings.
                SetProperty(ref _selectedRecordingType , value, OnRecordingTypeChanged, beforeRecordModeChanged);
            }
        }

        private List<MasterEntity> _precisionTypes;

        public List<MasterEntity> PrecisionTypes
        {
            get { return _precisionTypes; }
            set 
            { 
                SetProperty(ref _precisionTypes , value);
            }
        }
        public bool IsRecordTypeVisible
        {
            get { return _isRecordTypeVisible; }
            set 
            {
                SetProperty(ref _isRecordTypeVisible , value);
            }
        }
        private bool _isRecordTypeEnabled = true;

        public bool IsRecordTypeEnabled
        {
            get { return _isRecordTypeEnabled; }
            set 
            {
                SetProperty(ref _isRecordTypeEnabled , value);
            }
        }

        private double _recordingFrom;

        public double RecordingFrom
        {
            get { return _recordingFrom; }
            set
            {
                // The start position is checked by beforeRecordingFromChanged against
                // MaxRecordingFrom, and a change is written back through SetNewRecordSettings.
                SetProperty(ref _recordingFrom , value, SetNewRecordSettings, beforeRecordingFromChanged);
            }
        }
        private ulong _recordingLength;

        public ulong RecordingLength
        {
            get { return _recordingLength; }
            set
            {
                // beforeRecordingLengthChanged accepts every value; a length of zero is still
                // stored, but ValidateAndSetSettings then sends nothing.
                SetProperty(ref _recordingLength , value, SetNewRecordSettings,  beforeRecordingLengthChanged);
            }
        }
        /// <summary>
        /// Filled from the stored length on reload and zeroed by the constructor; nothing here
        /// compares RecordingLength against it.
        /// </summary>
        private float _MaxRecordingLength = 0;

        public float MaxRecordingLength
        {
            get { return _MaxRecordingLength; }
            set 
            {
                SetProperty(ref _MaxRecordingLength , value);
            }
        }

        private MasterEntity _selectedPrecisionType;

        public MasterEntity SelectedPrecisionType
        {
            get { return _selectedPrecisionType; }
            set 
            {
                // A precision change is written back like the start and the length, but with no
                // check passed in.
                SetProperty(ref _selectedPrecisionType , value, SetNewRecordSettings);
            }
        }
        public bool IsRecordingSettingEnabled
        {
            get { return _IsRecordingSettingEnabled; }
            set 
            {
                SetProperty(ref _IsRecordingSettingEnabled , value);
            }
        }

        private bool _IsRecordingStarted;

        public bool IsRecordingStarted
        {
            get { return _IsRecordingStarted; }
            set 
            {
                SetProperty(ref _IsRecordingStarted , value);
            }
        }

	    /// <summary>
	    /// Upper bound for RecordingFrom. It is a plain field without change notification, so it
	    /// stays 0 until set from outside, and while it is 0 any positive start entered by the user
	    /// is pulled back to 0.
	    /// </summary>
	    private float _maxRecordingFrom;

        public float MaxRecordingFrom
        {
            get { return _maxRecordingFrom; }
            set { _maxRecordingFrom = value; }
        }

        private bool _autoSave;

        /// <summary>
        /// AutoSave and BeepNotification raise no change notification and reach RecordingManager
        /// only together with the other values in ValidateAndSetSettings.
        /// </summary>
        public bool AutoSave
        {
            get { return _autoSave; }
            set { _autoSave = value; }
        }
        private bool _beepNotification;
        public bool BeepNotification
        {
            get { return _beepNotification; }
            set { _beepNotification = value; }
        }

        private string _ResourceKeyName;

        public string ResourceKeyName
        {
            get { return _ResourceKeyName; }
            // Setting the key at once refreshes RecordingUnit from resources, so the unit text
            // follows the recording type without waiting for a language change.
            set { _ResourceKeyName = value; onLanguageChangedReceived(); }
        }

        private bool _isRecordingFromErrorPopupOpen;

        public bool IsRecordingFromErrorPopupOpen
        {
            get { return _isRecordingFromErrorPopupOpen; }
            set { 
                SetProperty(ref _isRecordingFromErrorPopupOpen , value);
            }
        }

        /// <summary>
        /// Only seeds fields and writes nothing to RecordingManager. With isLiveMode false the
        /// instance subscribes to no recording events or messages, so IsRecordingStarted never
        /// changes and no reload happens.
        /// </summary>
        public RecordSettingsViewModel(string token, RecordSetting settings, uint ownerToolID , bool isLiveMode = true)
        {
            Token = token;
            OwnerToolId = ownerToolID;
            RecordingTypes = RecordSettingProperties.GetRecordTypes();
            PrecisionTypes = RecordSettingProperties.GetRecordPrecisions();
            if (settings != null)
            {
                // A continuous setting maps to the Continuous option. Any other RecordingType maps
                // to the General option, whose Value then carries the numeric type so
                // ValidateAndSetSettings can send it back unchanged.
                if (settings.RecordingType == RecordingType.CONTINUOUS)
                {
                    _selectedRecordingType = RecordingTypes.FirstOrDefault(x => x.Option == RecordingOption.Continuous);
                }
                else
                {
                    _selectedRecordingType = RecordingTypes.FirstOrDefault(x => x.Option == RecordingOption.General);
                    _selectedRecordingType.Value = (int)settings.RecordingType;
                }

                // ResourceKeyName is assigned only when a matching option exists; its setter also
                // fills RecordingUnit.
                if (null != _selectedRecordingType)
                    ResourceKeyName = RecordSettingProperties.GetRecordUnitResourceKey(_selectedRecordingType);

                // Left null when no precision entry has the stored value.
                _selectedPrecisionType = PrecisionTypes.FirstOrDefault(x => x.Value == settings.PrecisionType);
                _recordingFrom = settings.RecordingFrom;
                _recordingLength = settings.RecordingLength;
                _MaxRecordingLength = 0;
            }
            _isRecordTypeEnabled = true;
            
            if (isLiveMode)
            {
                RecordingManager.Instance.RecordingStarted += recordingStarted;
                RecordingManager.Instance.RecordingStopped += recordingStopped;
                App.Instance.MessengerInstance.Register<MessengerEvent>(this, OnMessageReceived);
            }
        }

        /// <summary>
        /// Properties are set through their setters so the view updates, but with _bLoadingSettings
        /// raised the callbacks neither push these values back to RecordingManager nor clamp the
        /// start position. The type is set last, and its Value is overwritten with the CONTINUOUS
        /// code or with the stored general type.
        /// </summary>
        protected virtual void LoadRecordSettings()
        {

            RecordSetting settings = RecordingManager.Instance.GetRecordSettings(OwnerToolId);
            // Must be raised before the first setter below; otherwise each assignment would save a
            // half-updated set of values.
            _bLoadingSettings = true;
            SelectedPrecisionType = PrecisionTypes.FirstOrDefault(x => x.Value == settings.PrecisionType);
            RecordingFrom = settings.RecordingFrom;
            RecordingLength = settings.RecordingLength;
            MaxRecordingLength = settings.RecordingLength;
            AutoSave = settings.AutoSave;
            BeepNotification = settings.BeepNotification; 


            if (settings.RecordingType == RecordingType.CONTINUOUS)
            {
                SelectedRecordingType = RecordingTypes.FirstOrDefault(x => x.Option == RecordingOption.Continuous);
                SelectedRecordingType.Value = (int)RecordingType.CONTINUOUS;
            }
            else
            {
                SelectedRecordingType = RecordingTypes.FirstOrDefault(x => x.Option == RecordingOption.General);
                SelectedRecordingType.Value = (int)settings.RecordingType;
            }
            // Refreshes the unit key for the option chosen just above, before the flag is cleared.
            ResourceKeyName = RecordSettingProperties.GetRecordUnitResourceKey(_selectedRecordingType);
            _bLoadingSettings = false;
        }

        /// <summary>
        /// Shared after-change callback for the type, start, length and precision properties. The
        /// argument is ignored, which is why OnRecordingTypeChanged can pass 0. Outside a reload it
        /// refreshes the unit key from the current type and then saves.
        /// </summary>
        protected virtual void SetNewRecordSettings<T>(T ob)
        {
            if (_bLoadingSettings == false)
            {
                ResourceKeyName = RecordSettingProperties.GetRecordUnitResourceKey(SelectedRecordingType);
                ValidateAndSetSettings();
            }
        }

        /// <summary>
        /// Saves nothing when OwnerToolId is 0 or RecordingLength is 0. Otherwise it sends the type
        /// Value, start, length, precision Value, AutoSave and BeepNotification to RecordingManager
        /// in one call and then commits.
        /// </summary>
        protected virtual void ValidateAndSetSettings()
        {
            if (OwnerToolId != 0 )
            {
                if (RecordingLength != 0)
                {
                    RecordingManager.Instance.SetRecordSettings(OwnerToolId, (uint)SelectedRecordingType.Value, RecordingFrom, RecordingLength, (uint)SelectedPrecisionType.Value, AutoSave, BeepNotification);
                    RecordingManager.Instance.CommitDisablingChange();
                }
            }
        }
        /// <summary>
        /// Run from the base class on a language change; with no key set, RecordingUnit keeps its
        /// current text.
        /// </summary>
        protected override void LanguageChangedReceived()
        {
            if (string.IsNullOrEmpty(ResourceKeyName))
            {
                return;
            }

            RecordingUnit = ResourceHelper.GetValueOrDefault<string>(this.ResourceKeyName);
        }

        /// <summary>
        /// Same lookup as LanguageChangedReceived, called from the ResourceKeyName setter.
        /// </summary>
        private void onLanguageChangedReceived()
        {
            if (string.IsNullOrEmpty(ResourceKeyName))
            {
                return;
            }

            RecordingUnit = ResourceHelper.GetValueOrDefault<string>(this.ResourceKeyName);
        }

        /// <summary>
        /// Start and stop events carry an owner id, so only events matching OwnerToolId change
        /// IsRecordingStarted.
        /// </summary>
        private void recordingStopped(uint ownerId)
        {
            if (OwnerToolId == ownerId)
                IsRecordingStarted = false;
        }

        private void recordingStarted(uint ownerId)
        {
            if (OwnerToolId == ownerId)
                IsRecordingStarted = true;
        }

        protected virtual bool beforeRecordingLengthChanged(ulong oldValue, ulong newValue)
        {
            return true;
        }
        /// <summary>
        /// During a reload a type change is always allowed; otherwise
        /// RecordingManager.ValidateRecordingStatus(true) decides.
        /// </summary>
        protected virtual bool beforeRecordModeChanged(RecordingOptions oldValue, RecordingOptions newValue)
        {
            if (_bLoadingSettings)
                return true;
            return RecordingManager.Instance.ValidateRecordingStatus(true);
        }

        protected virtual void OnRecordingTypeChanged(RecordingOptions obj)
        {
            if (!_bLoadingSettings)
                SetNewRecordSettings(0);
        }

        protected virtual void OnMessageReceived(MessengerEvent e)
        {
            if (e.Type == MessengerType.RecordSettingsLoaded)
            {
                LoadRecordSettings();
            }

        }

        /// <summary>
        /// Example: with MaxRecordingFrom at 10, entering 15 sets RecordingFrom to 10 through the
        /// setter, opens the error popup and returns false for the 15. The nested check passes
        /// because 10 is not above 10. During a reload no bound is applied.
        /// </summary>
        protected virtual bool beforeRecordingFromChanged(double oldvalue, double newValue)
        {
            if(_bLoadingSettings == false && newValue > MaxRecordingFrom)
            {
                RecordingFrom = MaxRecordingFrom;
                IsRecordingFromErrorPopupOpen = true;
                return false;
            }
            return true;
        }     
    }
}
