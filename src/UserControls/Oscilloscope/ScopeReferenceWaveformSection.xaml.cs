/*
 * A reference-waveform section whose content is defined entirely in its XAML.
 */
using System.Windows.Controls;

namespace UILayer.UserControls.Oscilloscope
{
	public partial class ScopeReferenceWaveformSection : UserControl
	{
		public ScopeReferenceWaveformSection()
		{
			InitializeComponent();
		}
	}
}
