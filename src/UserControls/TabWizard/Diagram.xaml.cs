using System.Collections.Generic;
using System.Windows.Controls;

namespace UILayer.UserControls.TabWizard
{
	public partial class Diagram : UserControl
	{	
		/// <summary>
		/// Wizard diagram with a title, an image and the step texts for that diagram.
		/// </summary>
		public Diagram()
		{
			InitializeComponent();
			// Each diagram gets its own list, so steps added to one are not shared with the others.
			SetValue(InstructionListProperty, new List<string>());
		}
        
        // Using a DependencyProperty as the backing store for Title.  This enables animation, styling, binding, etc...
        public static readonly System.Windows.DependencyProperty TitleProperty =
            System.Windows.DependencyProperty.Register("Title", typeof(string), typeof(Diagram), new System.Windows.PropertyMetadata(""));

		public string Title
		{
			get { return (string)GetValue(TitleProperty); }
			set { SetValue(TitleProperty, value); }
		}

        
        // Using a DependencyProperty as the backing store for ImageSource.  This enables animation, styling, binding, etc...
        public static readonly System.Windows.DependencyProperty ImageSourceProperty =
            System.Windows.DependencyProperty.Register("ImageSource", typeof(string), typeof(Diagram), new System.Windows.PropertyMetadata(""));

		public string ImageSource
		{
			get { return (string)GetValue(ImageSourceProperty); }
			set { SetValue(ImageSourceProperty, value); }
		}

        
        // Using a DependencyProperty as the backing store for InstructionList.  This enables animation, styling, binding, etc...
        public static readonly System.Windows.DependencyProperty InstructionListProperty =
            System.Windows.DependencyProperty.Register("InstructionList", typeof(IList<string>), typeof(Diagram), new System.Windows.PropertyMetadata(new List<string>()));

		/// <summary>
		/// Passed unchanged to InstructionList.DescriptionItems, one entry per step.
		/// </summary>
		public IList<string> InstructionList
		{
			get { return (IList<string>)GetValue(InstructionListProperty); }
			set { SetValue(InstructionListProperty, value); }
		}
	}
}
