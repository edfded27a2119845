using System.Windows.Controls;
using System.Windows.Media;
using System.Xml.Serialization;

namespace UILayer.Models.Configuration
{
    /// <summary>
    /// Defines the configuration of the grid view.  This is a view related, hence its location in the UI Layer.
    /// </summary>
    public class LinePlotConfigurationModel : BaseConfigModel
    {
        /// <summary>
        /// Backing variable for grid visibility enable option
        /// </summary>
        private bool _isGridVisible;

        /// <summary>
        /// Backing variable for grid line thickness
        /// </summary>
        private uint _gridLineThickness;

        /// <summary>
        /// Backing variable for the scope channel line thickness
        /// </summary>
        private uint _channelLineThickness;

        /// <summary>
        /// Backing variable for grid background color
        /// </summary>
        private SolidColorBrush _gridBackgroundColor;

        /// <summary>
        /// Backing variable for grid line color
        /// </summary>
        private SolidColorBrush _gridLineColor;

        /// <summary>
        /// Gets or sets the declaration of the visibility property
        /// </summary>
        public bool IsGridVisible
        {
            get { return _isGridVisible; }
            // A new model starts with the grid hidden, because an unset bool field is false.
            set { SetProperty(ref _isGridVisible, value); }
        }

        /// <summary>
        /// Gets or sets the declaration of the line thickness property
        /// </summary>
        public uint GridLineThickness
        {
            get { return _gridLineThickness; }
            // Thickness is unsigned, so negative values cannot be stored. Zero is accepted.
            set { SetProperty(ref _gridLineThickness, value); }
        }

        /// <summary>
        /// Gets or sets the scope channel line thickness
        /// </summary>
        public uint ChannelLineThickness
        {
            get { return _channelLineThickness; }
            // The channel line thickness is separate from the grid line thickness, and neither is
            // limited here.
            set { SetProperty(ref _channelLineThickness, value); }
        }

        /// <summary>
        /// Gets or sets the declaration of the background color property
        /// </summary>
        public SolidColorBrush GridBackgroundColor
        {
            get { return _gridBackgroundColor; }
            // A SolidColorBrush that is not frozen belongs to the thread that created it. A brush
            // created off the UI thread must be frozen before the view can use it.
            set { SetProperty(ref _gridBackgroundColor, value); }
        }

        /// <summary>
        /// Gets or sets the declaration of the line color property
        /// </summary>
        public SolidColorBrush GridLineColor
        {
            get { return _gridLineColor; }
            // Both brushes are null until assigned, so views need a fallback for a model that was
            // never filled in.
            set { SetProperty(ref _gridLineColor, value); }
        }
    }
}
