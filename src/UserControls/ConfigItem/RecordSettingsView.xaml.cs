/*
 * Holds one tool's recording settings: recording type, precision, a start value (RecordingFrom)
 * and a duration that is exposed as day, hour, minute and second parts. The constructor seeds the
 * fields from a RecordSetting. In live mode the settings are reloaded from RecordingManager once
 * the app state reaches UserInterfaceReady. Each edit is checked first, with an error popup on
 * failure and a recording-manager status check. It is then stored by ValidateAndSetSettings and
 * announced through RecordSettingsChanged. Recording state events for the owning tool set
 * IsRecordingStarted, which blocks reloading, and language changes look up the label texts again
 * from saved resource keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UILayer.Annotations;
using UILayer.Classes;
using UILayer.Enums;
using UILayer.EventManager;
using UILayer.Event_Args;
using UILayer.Interfaces;
using UILayer.Models.Common;
using System.Windows;
using UILayer.RecordAndPlayback.Common;
using UILayer.Utilities;
using UILayer.ViewModels.Common;

namespace UILayer.UserControls.ConfigItem
{
    public partial class RecordSettingsView : IWeakEventListener
    {
        #region private fields

        /// <summary>
        /// Upper limit for the duration. BeforeRecordingLengthChanged rejects only values strictly
        /// longer, so exactly 3 days is accepted and 3 days plus 1 second is not.
        /// </summary>
        private static TimeSpan MAX_RECORDING_DURATION = TimeSpan.FromDays(3);
        private static TimeSpan MAX_RECORDING_DURATION_ALMOST = TimeSpan.FromSeconds(259199);
        private static int DEFAULT_RECORDING_DURATION_SECONDS = 50;

        /// <summary>
        /// True while LoadRecordSettings pushes stored values through the setters, which makes
        /// ValidateAndSetSettings skip writing them back to the recording manager.
        /// </summary>
        private bool _bLoadingSettings;
        private readonly ToolType _ownerToolId;
        /// <summary>
        /// The resource keys last used for the error and unit texts are kept so that
        /// LanguageChanged can look the same keys up again in the new language.
        /// </summary>
        private string _errorPopupTextResourceKey;
        private string _recordingUnitResourceKey;
        /// <summary>
        /// RecordingFrom may not exceed this, so only a start of zero or below passes
        /// BeforeRecordingFromChanged.
        /// </summary>
        private const double MAX_RECORDING_FROM = 0;
        private bool _isRecordingSettingEnabled = true;
        private bool _isRecordTypeVisible = true;
        /// <summary>
        /// Follows the owning tool's recording state from ReceiveRecordingChange; while it is true,
        /// LoadRecordSettings does nothing.
        /// </summary>
        private bool _isRecordingStarted;
        private readonly List<MasterEntity> _precisionTypes;
        private long _recordingFrom;
        /// <summary>
        /// The single value behind the day, hour, minute and second properties, each of which reads
        /// one component of it.
        /// </summary>
        private TimeSpan _recordingTimeSpan;
        private readonly List<RecordingOptions> _recordingTypes;
        private string _recordingUnit;
        private RecordingOptions _selectedRecordingType;
        private MasterEntity _selectedPrecisionType;
        private bool _isRecordingFromErrorPopupOpen;
        private bool _isRecordingLengthErrorPopupOpen;
        private string _errorPopupText;

        /// <summary>
        /// Result of BeforeRecordingLengthChanged, which runs its checks in this order and returns
        /// the first failure. The setters only test for NONE.
        /// </summary>
        private enum DurationErrorType
        {
            NONE = 0,
            DURATION_TOO_SHORT,
            DURATION_TOO_LONG,
            EXCEEDS_START
        };
        #endregion


        #region public properties
        public bool IsRecordingSettingEnabled
        {
            get { return _isRecordingSettingEnabled; }
            set { SetProperty(ref _isRecordingSettingEnabled, value); }
        }
        public bool IsRecordingStarted
        {
            get { return _isRecordingStarted; }
            set { SetProperty(ref _isRecordingStarted, value); }
        }
        public bool IsRecordTypeVisible
        {
            get { return _isRecordTypeVisible; }
            set { SetProperty(ref _isRecordTypeVisible, value); }
        }
        public List<MasterEntity> PrecisionTypes
        {
            get { return (_precisionTypes); }
        }
        public long RecordingFrom
        {
            get { return (_recordingFrom); }
            set
            {
                // BeforeRecordingFromChanged is passed as the check and SetNewRecordSettings as
                // the follow-up. For a long value the long overload matches, which stores the
                // settings and raises the RecordingFrom trigger.
                SetProperty(ref _recordingFrom, value, SetNewRecordSettings, BeforeRecordingFromChanged);
            }
        }
        public int RecordingLengthSec
        {
            get { return (_recordingTimeSpan.Seconds); }
            set
            {
                // Rebuilds the whole duration from the new seconds and the current other parts,
                // e.g. 0 d, 0 h, 5 min and 30 gives 00:05:30. Because || short-circuits, the
                // recording manager status is only asked after the duration has passed; on either
                // failure the old value stays.
                TimeSpan newValue = new TimeSpan(RecordingLengthDay, RecordingLengthHour, RecordingLengthMin, value);
                if ((BeforeRecordingLengthChanged(newValue) != DurationErrorType.NONE) ||
                    !BeforeRecordSettingChanged(null, null))
                {
                    return;
                }
                SetRecordingTimeSpan(newValue);
            }
        }
        public int RecordingLengthMin
        {
            get { return (_recordingTimeSpan.Minutes); }
            set
            {
                // Same pattern as RecordingLengthSec, replacing only the minute part.
                TimeSpan newValue = new TimeSpan(RecordingLengthDay, RecordingLengthHour, value, RecordingLengthSec);
                if ((BeforeRecordingLengthChanged(newValue) != DurationErrorType.NONE) ||
                    !BeforeRecordSettingChanged(null, null))
                {
                    return;
                }
                SetRecordingTimeSpan(newValue);
            }
        }
        public int RecordingLengthHour
        {
            get { return (_recordingTimeSpan.Hours); }
            set
            {
                // Setting 2 hours while the duration is 00:05:30 gives 02:05:30, which must then
                // pass the same two checks.
                TimeSpan newValue = new TimeSpan(RecordingLengthDay, value, RecordingLengthMin, RecordingLengthSec);
                if ((BeforeRecordingLengthChanged(newValue) != DurationErrorType.NONE) ||
                    !BeforeRecordSettingChanged(null, null))
                {
                    return;
                }
                SetRecordingTimeSpan(newValue);

            }
        }
        public int RecordingLengthDay
        {
            get { return (_recordingTimeSpan.Days); }
            set
            {
                // Replacing the day part can hit the 3-day limit, e.g. 3 days while 00:00:01 is
                // set is rejected as too long.
                TimeSpan newValue = new TimeSpan(value, RecordingLengthHour, RecordingLengthMin, RecordingLengthSec);
                if ((BeforeRecordingLengthChanged(newValue) != DurationErrorType.NONE) ||
                    !BeforeRecordSettingChanged(null, null))
                {
                    return;
                }
                SetRecordingTimeSpan(newValue);

            }
        }

        public List<RecordingOptions> RecordingTypes
        {
            get { return (_recordingTypes); }
        }
        public string RecordingUnit
        {
            get { return (_recordingUnit); }
            set { SetProperty(ref _recordingUnit, value); }
        }
        public RecordingOptions SelectedRecordingType
        {
            get { return (_selectedRecordingType); }
            set
            {
                // BeforeRecordSettingChanged is the check for a type change, so the recording
                // manager status decides whether it applies; RecordingTypeChanged then runs.
                SetProperty(ref _selectedRecordingType, value, RecordingTypeChanged, BeforeRecordSettingChanged);
            }
        }
        public MasterEntity SelectedPrecisionType
        {
            get { return (_selectedPrecisionType); }
            set
            {
                // No check before the change; the follow-up matches the object overload of
                // SetNewRecordSettings, which refreshes the unit label, stores the settings and
                // raises the RecordingLength trigger.
                SetProperty(ref _selectedPrecisionType, value, SetNewRecordSettings);
            }
        }
        public bool IsRecordingFromErrorPopupOpen
        {
            get { return (_isRecordingFromErrorPopupOpen); }
            set { SetProperty(ref _isRecordingFromErrorPopupOpen, value); }
        }
        public bool IsRecordingLengthErrorPopupOpen
        {
            get { return (_isRecordingLengthErrorPopupOpen); }
            set { SetProperty(ref _isRecordingLengthErrorPopupOpen, value); }
        }
        public string ErrorPopupText
        {
            get { return (_errorPopupText); }
            set { SetProperty(ref _errorPopupText, value); }
        }

        #endregion
    
        #region private methods

        [NotNull]
        private RecordSettingsConfigChangedArgs MakeRecordConfiguration()
        {
            // The trigger is None here and RaiseConfigChanged overwrites it. The duration goes out
            // as total seconds, e.g. 00:05:30 gives 330.
            return (new RecordSettingsConfigChangedArgs(RecordSettingsChangeEventTrigger.None,
                SelectedRecordingType, RecordingFrom,
                _recordingTimeSpan.TotalSeconds, SelectedPrecisionType));

        }

        /// <summary>
        /// All four part properties are announced because one TimeSpan backs them. The null
        /// argument then picks the object overload of SetNewRecordSettings to store and announce
        /// the duration.
        /// </summary>
        private void SetRecordingTimeSpan(TimeSpan timeSpan)
        {
            _recordingTimeSpan = timeSpan;
            RaisePropertyChanged("RecordingLengthSec");
            RaisePropertyChanged("RecordingLengthMin");
            RaisePropertyChanged("RecordingLengthHour");
            RaisePropertyChanged("RecordingLengthDay");

            SetNewRecordSettings(null);
        }

        /// <summary>
        /// Both texts are looked up again from the stored keys, not from the current strings.
        /// </summary>
        private void LanguageChanged()
        {
            UpdateRecordingUnitLabel(_recordingUnitResourceKey);
            UpdateErrorPopupText(_errorPopupTextResourceKey);
        }

        private static double MicrosecondsToSeconds(double usec)
        {
            // Divides by one million, e.g. 2,500,000 µs gives 2.5 s.
            return (usec / (1000.0 * 1000.0));
        }

        //  Check to see if the settings for this tool can be changed.
        private  bool BeforeRecordSettingChanged(RecordingOptions oldvalue, RecordingOptions newValue)
        {
            // The arguments are ignored, and only the returned status decides whether a change may
            // go ahead. The signature lets it serve both as a SetProperty check and in direct
            // calls with nulls.
            return (RecordingManager.Instance.ValidateRecordingStatus(true));

        }


        /// <summary>
        /// Perform validity checks before making a change to the record from value.
        /// </summary>
        /// <remarks>If any errors are detected, the show the error popup.  If the pop up is open, return false to
        /// cause any UI change to be undone.  </remarks>
        private bool BeforeRecordingFromChanged(long oldvalue, long newValue)
        {
            // Both popups are closed first, so only the error found by this call stays visible.
            ClearErrorPopups();
            if (newValue > MAX_RECORDING_FROM)
            {
                UpdateErrorPopupText("RecordSetting.RecordFromErrorMessage.Label"); 
                IsRecordingFromErrorPopupOpen = true;
                return false;
            }
            // New value is never greater than zero, from check above.
            if (TimeSpan.FromSeconds(Math.Abs(newValue)) > _recordingTimeSpan)
            {
                // Reached when the start's magnitude exceeds the duration, e.g. a start of -30
                // with a 20 s duration, since 30 s > 20 s.
                UpdateErrorPopupText("RecordSetting.RecordLengthErrorMessage.Label");
                IsRecordingFromErrorPopupOpen = true;
                return false;
            }
            // No checks failed.  We can commit the change.
            return true;

        }

        /// <summary>
        /// Perform validity checks before making a change to the record length value.
        /// </summary>
        private DurationErrorType BeforeRecordingLengthChanged(TimeSpan newValue)
        {
            ClearErrorPopups();
            // A zero duration is reported as too short before the upper limit is checked.
            if (newValue == TimeSpan.Zero)
            {
                UpdateErrorPopupText("RecordSetting.RecordLengthExceededMessage");
                IsRecordingLengthErrorPopupOpen = true;
                return (DurationErrorType.DURATION_TOO_SHORT);
            }
            if ((newValue == TimeSpan.Zero) || (newValue > MAX_RECORDING_DURATION))
            {
                UpdateErrorPopupText("RecordSetting.RecordLengthExceededMessage");
                IsRecordingLengthErrorPopupOpen = true;
                return (DurationErrorType.DURATION_TOO_LONG);
            }
            // The duration must cover the start's magnitude: with RecordingFrom at -30, a new
            // duration of 20 s gives EXCEEDS_START while 30 s passes.
            if (TimeSpan.FromSeconds(Math.Abs(_recordingFrom)) > newValue)
            {
                UpdateErrorPopupText("RecordSetting.RecordLengthErrorMessage.Label");
                IsRecordingLengthErrorPopupOpen = true;
                return (DurationErrorType.EXCEEDS_START);
            }
            return (DurationErrorType.NONE);
        }

        /// Close all error popup windows.
        private void ClearErrorPopups()
        {
            // Called at the start of each check, so a new edit hides the previous error.
            IsRecordingLengthErrorPopupOpen = false;
            IsRecordingFromErrorPopupOpen = false;
        }

        private void LoadRecordSettings()
        {
            //if no recording is in progress
            if (_isRecordingStarted == false)
            {
                // The settings are read back for this tool id. The flag set next stops the setters
                // below from writing them straight back, but RecordSettingsChanged events are
                // still raised through RaiseConfigChanged.
                RecordSetting recordSettings = RecordingManager.Instance.GetRecordSettings((uint)_ownerToolId);
                _bLoadingSettings = true;
                RecordingLengthSec = (int)recordSettings.RecordingLength;
                SelectedPrecisionType =
                    PrecisionTypes.FirstOrDefault(x => x.Value == recordSettings.PrecisionType);

                // The unit label follows the currently selected type; the type itself is not read
                // from recordSettings here.
                UpdateRecordingUnitLabel(RecordSettingProperties.GetRecordUnitResourceKey(_selectedRecordingType));
                // Sets the full duration from the stored seconds, e.g. 90 gives 00:01:30, without
                // the per-part length checks.
                SetRecordingTimeSpan(TimeSpan.FromSeconds(recordSettings.RecordingLength));
                // The start is checked against the reloaded duration, so it is set after it.
                RecordingFrom = recordSettings.RecordingFrom;
                // Cleared only after every value is assigned, so no intermediate state is stored.
                _bLoadingSettings = false;

            }
        }

        public delegate void RecordSettingsChangedEventHandler(object sender, RecordSettingsConfigChangedArgs args);
        public event RecordSettingsChangedEventHandler RecordSettingsChanged;
        /// <summary>
        /// The argument object is built only when there are subscribers; the trigger tells them
        /// which setting changed.
        /// </summary>
        private void RaiseConfigChanged(RecordSettingsChangeEventTrigger eventTrigger)
        {
            //Make sure we have some delegates waiting to receive this event
            if (RecordSettingsChanged != null)
            {
                var newConfig = MakeRecordConfiguration();
                newConfig.EventTrigger = eventTrigger;
                //Raise a RecordSettingsChanged event with the new config that has been built
                RecordSettingsChanged(this, newConfig);
            }

        }

        /// <summary>
        /// Storing through the object overload already raises a RecordingLength event, so a type
        /// change sends two events, the second with the RecordingType trigger.
        /// </summary>
        private void RecordingTypeChanged(RecordingOptions obj)
        {
            SetNewRecordSettings(null);
            RaiseConfigChanged(RecordSettingsChangeEventTrigger.RecordingType);
        }

        /// <summary>
        /// Used for RecordingFrom changes; unlike the object overload, it leaves the unit label as
        /// it is.
        /// </summary>
        private void SetNewRecordSettings(long recordingFrom)
        {
            ValidateAndSetSettings();
            RaiseConfigChanged(RecordSettingsChangeEventTrigger.RecordingFrom);
        }
        private void SetNewRecordSettings(object newValue)
        {
            UpdateRecordingUnitLabel(RecordSettingProperties.GetRecordUnitResourceKey(SelectedRecordingType));

            ValidateAndSetSettings();
            RaiseConfigChanged(RecordSettingsChangeEventTrigger.RecordingLength);
        }

        private void StateChanged([NotNull] StateChangedEventArgs args)
        {
            //in this function, after the application was freshly loaded, all the fields of the Records
            //setting group take the default value first, then they need to be reloaded using the data
            //from the RecordManger.
            if (args.State == AppState.UserInterfaceReady)
            {
                // Only UserInterfaceReady causes a reload; all other states are ignored.
                LoadRecordSettings();
            }

        }

        private void UpdateRecordingUnitLabel(string recordingUnitResourceKey)
        {
            // The key is kept so that LanguageChanged can look it up again later.
            _recordingUnitResourceKey = recordingUnitResourceKey;
            RecordingUnit = ResourceHelper.GetValueOrDefault<string>(_recordingUnitResourceKey);
        }

        private void UpdateErrorPopupText(string errorPopupTextResourceKey)
        {
            // The key is kept so that the popup text can be looked up again after a language
            // change.
            _errorPopupTextResourceKey = errorPopupTextResourceKey;
            ErrorPopupText = ResourceHelper.GetValueOrDefault<string>(errorPopupTextResourceKey);
        }

        /// <summary>
        /// Store the current settings in the recording manager, unless the settings are being loaded
        /// or the owner tool is unknown.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void ValidateAndSetSettings()
        {
            // Nothing is stored while loading or when the owner tool is undefined.
            if ((_bLoadingSettings == false) && (_ownerToolId != ToolType.eUNDEFINED))
            {
                // The ids and precision are sent as unsigned values, the start as given and the
                // duration as total seconds.
                RecordingManager.Instance.SetRecordSettings(
                    (uint)_ownerToolId, (uint)SelectedRecordingType.Value,
                    RecordingFrom, _recordingTimeSpan.TotalSeconds,
                    (uint)SelectedPrecisionType.Value);

                //call this function after the batch call of SetRecordSettings, to commit those changes
                //to the vehicle configuration file.
                RecordingManager.Instance.CommitDisablingChange();
            }
        }

        private void ReceiveRecordingChange([NotNull] RecordingStateChangeEventArgs args)
        {
            // Recording events for other tools are ignored.
            if (_ownerToolId == args.ToolType)
            {
                switch (args.RecordingState)
                {
                    case RecordingState.Idle:
                    case RecordingState.Upload:
                    case RecordingState.Preview:
                        IsRecordingStarted = false;
                        break;
                    case RecordingState.Recording:
                        IsRecordingStarted = true;
                        break;
                    default:
                        // Any state not listed above throws ArgumentOutOfRangeException.
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        #endregion

        #region creation/init


        public RecordSettingsView(ToolType ownerToolId,[NotNull] RecordSetting recordSetting, IRecordingManager recordingManager,
            Boolean isLiveMode = true)
        {
            // The fields below are assigned directly and not through the properties, so no checks,
            // storing or events run during construction.
            _bLoadingSettings = false;

            LanguageEventManager.AddListener(UserPreferencesViewModel.GetSingleInstance(), this);

            _ownerToolId = ownerToolId;
            _recordingTypes = RecordSettingProperties.GetRecordTypes();
            _precisionTypes = RecordSettingProperties.GetRecordPrecisions();

            // Continuous maps to its own option. Every other type uses the General entry, whose
            // Value is overwritten with the numeric recording type.
            if (recordSetting.RecordingType == RecordingType.CONTINUOUS)
            {
                _selectedRecordingType = _recordingTypes.First(x => x.Option == RecordingOption.Continuous);
            }
            else
            {
                _selectedRecordingType = _recordingTypes.First(x => x.Option == RecordingOption.General);
                _selectedRecordingType.Value = (int) recordSetting.RecordingType;
            }

            UpdateRecordingUnitLabel(RecordSettingProperties.GetRecordUnitResourceKey(_selectedRecordingType));
            _selectedPrecisionType =
                _precisionTypes.FirstOrDefault(x => x.Value == recordSetting.PrecisionType);

            // Outside live mode, when the preactivation data is valid, the start and duration come
            // from microsecond values. A start time of 2,500,000 µs becomes 2.5 s, then 2 after
            // the cast to long, then -2 after negation.
            if ((!isLiveMode) && recordSetting.IsPreactivationParamsValid)
            {
                _recordingFrom = -(long)MicrosecondsToSeconds(recordSetting.RecordStartTime);
                _recordingTimeSpan = TimeSpan.FromSeconds(MicrosecondsToSeconds(recordSetting.TotalRecordTime));
            }
            else
            {
                _recordingFrom = recordSetting.RecordingFrom;
                _recordingTimeSpan = TimeSpan.FromSeconds(recordSetting.RecordingLength);
                // Only this branch subscribes to recording state changes, so only then is
                // IsRecordingStarted kept up to date.
                recordingManager.RegisterRecordingChange<RecordingStateChangeEventArgs>(this,
                    ReceiveRecordingChange);
            }

            if (isLiveMode == true)
            {
                // Only live mode listens for app state, so only live mode reloads the settings at
                // UserInterfaceReady.
                StateEventManager.AddListener(AppCore.StateManager, this);
            }

            InitializeComponent();
        }

        /// <summary>
        /// Language events look the texts up again and state events go to StateChanged; anything
        /// else returns false to mark it as not handled.
        /// </summary>
        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            if (managerType == typeof(LanguageEventManager))
            {
                LanguageChanged();
                return true;
            }

            if (managerType == typeof(StateEventManager))
            {
                StateChanged((StateChangedEventArgs)e);
                return true;
            }

            return false;
        }

        #endregion
    }
}
