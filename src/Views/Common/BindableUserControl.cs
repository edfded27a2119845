using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Controls;

namespace UILayer.Views.Common
{
    /// <summary>
    /// A user control that is its own binding source: its properties raise PropertyChanged.
    /// </summary>
    public class BindableUserControl : UserControl, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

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

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
