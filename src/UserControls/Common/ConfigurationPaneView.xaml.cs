/*
 * A pane control that holds an observable collection of config item groups for binding, starting
 * empty, and a reset command whose can-execute check always returns true.
 */
using System.Collections.ObjectModel;
using System.Windows.Input;
using UILayer.Commands;
using UILayer.Models.Common;
using UILayer.Views.Common;

namespace UILayer.UserControls.Common
{
    /// <summary>
    /// Interaction logic for ConfigurationPaneView.xaml
    /// </summary>
    public partial class ConfigurationPaneView
    {
        #region property

        private readonly ObservableCollection<ConfigItemGroupModel> _configItemGroups;

        public ObservableCollection<ConfigItemGroupModel> ConfigItemGroups
        {
            get { return (_configItemGroups); }
        }
        private ICommand _resetCommand;

        public ICommand ResetCommand
        {
            get
            {
                // The RelayCommand is built on the first read and cached, so every binding gets
                // the same command instance.
                return _resetCommand ?? (_resetCommand = new RelayCommand((p) => ResetExecuted(), (p) => ResetCanExecute()));
            }
        }

        #endregion

        #region Command methods

        bool ResetCanExecute()
        {
            return true;
        }

        void ResetExecuted()
        {
        }

        #endregion

        #region creation/init

        public ConfigurationPaneView()
        {
            // The collection is created before InitializeComponent, so bindings set up while the
            // XAML loads find a collection and not null.
            _configItemGroups = new ObservableCollection<ConfigItemGroupModel>();
            // With IsTabStop false, the pane itself is skipped when keyboard focus moves by Tab.
            IsTabStop = false;
            InitializeComponent();
        }

        #endregion
    }
}
