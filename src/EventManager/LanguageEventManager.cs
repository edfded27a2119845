using System;
using System.Windows;
using UILayer.ViewModels.Common;

namespace UILayer.EventManager
{
    /// <summary>
    /// Delivers the user preferences' LanguageChanged event to listeners it holds weakly.
    /// </summary>
    public class LanguageEventManager : WeakEventManager
    {
        public static void AddListener(object source, IWeakEventListener listener)
        {
            CurrentManager.ProtectedAddListener(source, listener);
        }

        private static LanguageEventManager CurrentManager
        {
            get
            {
                LanguageEventManager manager = (LanguageEventManager)GetCurrentManager(typeof(LanguageEventManager));
                if (manager == null)
                {
                    manager = new LanguageEventManager();
                    SetCurrentManager(typeof(LanguageEventManager), manager);
                }
                return manager;
            }
        }

        protected override void StartListening(object source)
        {
            ((UserPreferencesViewModel)source).LanguageChanged += OnLanguageChanged;
        }

        protected override void StopListening(object source)
        {
            ((UserPreferencesViewModel)source).LanguageChanged -= OnLanguageChanged;
        }

        private void OnLanguageChanged(object sender, EventArgs e)
        {
            DeliverEvent(sender, e);
        }
    }
}
