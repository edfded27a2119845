/*
 * A plain user control whose constructor only loads its XAML-defined content.
 */
using System.Windows.Controls;

namespace UILayer.UserControls.Common
{
    /// <summary>
    /// Interaction logic for ConnectionDiagramSection.xaml
    /// </summary>
    public partial class ConnectionDiagramSection : UserControl
    {
        #region creation/init

        public ConnectionDiagramSection()
        {
            InitializeComponent();
        }

        #endregion
    }
}
