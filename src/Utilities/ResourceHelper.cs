using System.Windows;

namespace UILayer.Utilities
{
    public static class ResourceHelper
    {
        /// <summary>
        /// Returns the application resource with this key, or the type's default value when there
        /// is no running application, no such key or a value of another type.
        /// </summary>
        public static T GetValueOrDefault<T>(string key)
        {
            if (Application.Current == null || string.IsNullOrEmpty(key))
                return default(T);

            object value = Application.Current.TryFindResource(key);
            return value is T ? (T)value : default(T);
        }
    }
}
