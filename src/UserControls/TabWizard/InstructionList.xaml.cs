using System.Collections.Generic;
using System.Windows.Controls;

namespace UILayer.UserControls.TabWizard
{
	public partial class InstructionList : UserControl
	{
		/// <summary>
		/// Shows each string in DescriptionItems as one wrapped text line, in list order.
		/// </summary>
		public InstructionList()
		{
			InitializeComponent();
			// Each control gets its own list, so items added to one are not shared with the others.
			SetValue(DescriptionItemsProperty, new List<string>());
		}

        
        // Using a DependencyProperty as the backing store for DescriptionItems.  This enables animation, styling, binding, etc...
        public static readonly System.Windows.DependencyProperty DescriptionItemsProperty =
            System.Windows.DependencyProperty.Register("DescriptionItems", typeof(IList<string>), typeof(InstructionList), new System.Windows.PropertyMetadata(new List<string>()));

		public IList<string> DescriptionItems
		{
			get { return (IList<string>)GetValue(DescriptionItemsProperty); }
			set { SetValue(DescriptionItemsProperty, value); }
		}
	}
}
