using System;
using UILayer.Event_Args;
using UILayer.Models.Common;
using UILayer.VMM.Common;

namespace UILayer.ViewModels.Common
{
    /// <summary>
    /// The user's preferences, and the source of language changes: a new language is kept by
    /// the measurement library and announced to the views.
    /// </summary>
    public class UserPreferencesViewModel : PropertyChangedBase
    {
        private static UserPreferencesViewModel _instance;

        private string _language;

        private UserPreferencesViewModel()
        {
            NativeMethods.VMMController_GetConfiguredLanguage(out _language);
        }

        public static UserPreferencesViewModel GetSingleInstance()
        {
            return _instance ?? (_instance = new UserPreferencesViewModel());
        }

        /// <summary>
        /// Raised when the language changes.
        /// </summary>
        public event EventHandler LanguageChanged;

        public string Language
        {
            get { return _language; }
            set { SetProperty(ref _language, value, OnLanguageChanged); }
        }

        private void OnLanguageChanged(string language)
        {
            NativeMethods.VMMController_SetConfiguredLanguage(language);

            EventHandler handler = LanguageChanged;
            if (handler != null)
                handler(this, EventArgs.Empty);
            MessengerInstance.Send(new LanguageChangedArgs());
        }
    }
}
