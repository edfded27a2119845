using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Messaging;
using UILayer.Event_Args;

namespace UILayer.Models.Common
{
    /// <summary>
    /// Base of the view models and models: property change notification through MvvmLight's
    /// ViewModelBase, whose MessengerInstance is the application messenger, and a hook that runs
    /// when the language changes.
    /// </summary>
    public class PropertyChangedBase : ViewModelBase
    {
        public PropertyChangedBase() : this(null)
        {
        }

        /// <summary>
        /// A null messenger stands for the application messenger.
        /// </summary>
        public PropertyChangedBase(IMessenger messenger) : base(messenger)
        {
            MessengerInstance.Register<LanguageChangedArgs>(this, OnLanguageChanged);
        }

        /// <summary>
        /// Stores the value and raises the change when it differs from the field. A before
        /// callback returning false keeps the old value; the after callback gets the new one.
        /// </summary>
        protected bool SetProperty<T>(ref T field, T value, Action<T> after = null, Func<T, T, bool> before = null, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
                return false;
            if (before != null && !before(field, value))
                return false;

            field = value;
            RaisePropertyChanged(propertyName);
            if (after != null)
                after(value);
            return true;
        }

        /// <summary>
        /// Refreshes every binding of this object, so texts read from the string resources are
        /// read again in the new language.
        /// </summary>
        protected virtual void LanguageChangedReceived()
        {
            RaisePropertyChanged(string.Empty);
        }

        private void OnLanguageChanged(LanguageChangedArgs args)
        {
            LanguageChangedReceived();
        }
    }
}
