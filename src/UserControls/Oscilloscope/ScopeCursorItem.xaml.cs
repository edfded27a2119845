/*
 * A cursor item with its layout in XAML; CursorID is a plain property and so cannot be a binding
 * target.
 */
using System.Windows;
using System.Windows.Controls;

namespace UILayer.UserControls.Oscilloscope
{
	public partial class ScopeCursorItem : UserControl
	{	
		public int CursorID { get; set; }

		public ScopeCursorItem()
		{
			InitializeComponent();
		}
	}
}
