using System.Windows;
using UILayer.CustomControls;

namespace UILayer.Views
{
    /// <summary>
    /// Interaction logic for AboutDialog.xaml
    /// </summary>
    public partial class AboutDialog : CustomDialog
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AboutDialog"/> class.
        /// </summary>
        public AboutDialog()
        {
            // Loads the XAML, which holds only the OK button.
            InitializeComponent();
        }

        /// <summary>
        /// Called when [ok clicked].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void OnOkClicked(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
