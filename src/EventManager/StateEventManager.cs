using System.Windows;
using UILayer.Classes;
using UILayer.Event_Args;

namespace UILayer.EventManager
{
    /// <summary>
    /// Delivers the state manager's StateChanged event to listeners it holds weakly.
    /// </summary>
    public class StateEventManager : WeakEventManager
    {
        public static void AddListener(object source, IWeakEventListener listener)
        {
            CurrentManager.ProtectedAddListener(source, listener);
        }

        private static StateEventManager CurrentManager
        {
            get
            {
                StateEventManager manager = (StateEventManager)GetCurrentManager(typeof(StateEventManager));
                if (manager == null)
                {
                    manager = new StateEventManager();
                    SetCurrentManager(typeof(StateEventManager), manager);
                }
                return manager;
            }
        }

        protected override void StartListening(object source)
        {
            ((StateManager)source).StateChanged += OnStateChanged;
        }

        protected override void StopListening(object source)
        {
            ((StateManager)source).StateChanged -= OnStateChanged;
        }

        private void OnStateChanged(object sender, StateChangedEventArgs e)
        {
            DeliverEvent(sender, e);
        }
    }
}
