using System.Windows.Controls;

namespace UILayer.UserControls.DigitalMultimeter
{
    /// <summary>
    /// The viewport of the multimeter tab: a header with the live reading of each enabled
    /// channel, above them the running recording's progress. Its DataContext is the
    /// DigitalMultimeterViewPortViewModel.
    /// </summary>
    public partial class DigitalMultimeterViewportView : UserControl
    {
        public DigitalMultimeterViewportView()
        {
            InitializeComponent();
        }
    }
}
