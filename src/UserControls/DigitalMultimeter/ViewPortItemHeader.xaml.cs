/*
 * A display-only header for one channel's readings. Each value is a dependency property so that
 * XAML can bind it: colour, id, the current, minimum, maximum and average readings, frequency,
 * period, duty cycle, error text and measurement source. The readings are strings, so the code
 * that sets them does the formatting and this control converts nothing. Defaults are null, except
 * ChannelId (0) and IsUnitsVisible (false).
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using UILayer.Models.Common;

namespace UILayer.UserControls.DigitalMultimeter
{
	public partial class ViewPortItemHeader : UserControl
	{
		public ViewPortItemHeader()
		{
			InitializeComponent();
		}

		/// <summary>
		/// ChannelColor has no default brush, so nothing is set until a value is bound or assigned.
		/// </summary>
		public static readonly DependencyProperty ChannelColorProperty =
			DependencyProperty.Register("ChannelColor", typeof(SolidColorBrush),
			typeof(ViewPortItemHeader), new PropertyMetadata(null));
		/// <summary>
		/// The default is written 0U because WPF requires the metadata default to be exactly the
		/// property type; a plain int 0 would make registration throw.
		/// </summary>
		public static readonly DependencyProperty ChannelIdProperty =
			DependencyProperty.Register("ChannelId", typeof(uint),
			typeof(ViewPortItemHeader), new PropertyMetadata(0U));
        /// <summary>
        /// Defaults to false, so units are hidden unless this is set.
        /// </summary>
        public static readonly DependencyProperty IsUnitsVisibleProperty = 
            DependencyProperty.Register("IsUnitsVisible", typeof(bool), 
			typeof(ViewPortItemHeader), new PropertyMetadata(false));
		/// <summary>
		/// Value and ValueUnit are kept apart, so the number and its unit can be bound and styled
		/// separately.
		/// </summary>
		public static readonly DependencyProperty ValueProperty =
			DependencyProperty.Register("Value", typeof(string), typeof(ViewPortItemHeader), new PropertyMetadata(null));
		public static readonly DependencyProperty ValueUnitProperty =
			DependencyProperty.Register("ValueUnit", typeof(string), typeof(ViewPortItemHeader), new PropertyMetadata(null));
		/// <summary>
		/// Holds the source object itself rather than its text, so the markup can bind to any of
		/// its members.
		/// </summary>
		public static readonly DependencyProperty MeasurementSourceProperty =
			DependencyProperty.Register("MeasurementSource", typeof(MeasurementSource),
			typeof(ViewPortItemHeader), new PropertyMetadata(null));
		/// <summary>
		/// A null default means no error text until one is supplied.
		/// </summary>
		public static readonly DependencyProperty ErrorProperty =
			DependencyProperty.Register("Error", typeof(string), typeof(ViewPortItemHeader), new PropertyMetadata(null));
		/// <summary>
		/// Minimum and maximum each have their own unit property, like Value.
		/// </summary>
		public static readonly DependencyProperty MinValueProperty =
			DependencyProperty.Register("MinValue", typeof(string), typeof(ViewPortItemHeader), new PropertyMetadata(null));
		public static readonly DependencyProperty MinValueUnitProperty =
			DependencyProperty.Register("MinValueUnit", typeof(string), typeof(ViewPortItemHeader), new PropertyMetadata(null));
		public static readonly DependencyProperty MaxValueProperty =
			DependencyProperty.Register("MaxValue", typeof(string), typeof(ViewPortItemHeader), new PropertyMetadata(null));
		public static readonly DependencyProperty MaxValueUnitProperty =
			DependencyProperty.Register("MaxValueUnit", typeof(string), typeof(ViewPortItemHeader), new PropertyMetadata(null));
		/// <summary>
		/// The average has no unit property of its own.
		/// </summary>
		public static readonly DependencyProperty AvgValueProperty =
			DependencyProperty.Register("AvgValue", typeof(string), typeof(ViewPortItemHeader), new PropertyMetadata(null));
		/// <summary>
		/// Frequency, period and duty cycle are plain strings with no unit properties.
		/// </summary>
		public static readonly DependencyProperty FrequencyProperty =
			DependencyProperty.Register("Frequency", typeof(string), typeof(ViewPortItemHeader), new PropertyMetadata(null));
		public static readonly DependencyProperty PeriodProperty =
			DependencyProperty.Register("Period", typeof(string), typeof(ViewPortItemHeader), new PropertyMetadata(null));
        public static readonly DependencyProperty DutyCycleProperty =
			DependencyProperty.Register("DutyCycle", typeof(string), typeof(ViewPortItemHeader), new PropertyMetadata(null));

		/// <summary>
		/// XAML bindings set the dependency properties directly and bypass these wrappers, so any
		/// logic added to a setter would not run for bound values.
		/// </summary>
		public SolidColorBrush ChannelColor
		{
			get { return (SolidColorBrush) GetValue(ChannelColorProperty); }
			set { SetValue(ChannelColorProperty, value); }
		}

		public uint ChannelId
		{
			// The stored boxed value is unboxed to uint, which works because the default and all
			// values set are uint.
			get { return (uint) GetValue(ChannelIdProperty); }
			set { SetValue(ChannelIdProperty, value); }
		}

		public bool IsUnitsVisible
		{
			get { return (bool) GetValue(IsUnitsVisibleProperty); }
			set { SetValue(IsUnitsVisibleProperty, value); }
		}

		public string Value
		{
			get { return (string)GetValue(ValueProperty); }
			set { SetValue(ValueProperty, value); }
		}

		public string ValueUnit
		{
			get { return (string)GetValue(ValueUnitProperty); }
			set { SetValue(ValueUnitProperty, value); }
		}

		public MeasurementSource MeasurementSource
		{
			get { return (MeasurementSource)GetValue(MeasurementSourceProperty); }
			set { SetValue(MeasurementSourceProperty, value); }
		}

		public string Error
		{
			get { return (string)GetValue(ErrorProperty); }
			set { SetValue(ErrorProperty, value); }
		}

		public string MinValue
		{
			get { return (string)GetValue(MinValueProperty); }
			set { SetValue(MinValueProperty, value); }
		}

		public string MinValueUnit
		{
			get { return (string)GetValue(MinValueUnitProperty); }
			set { SetValue(MinValueUnitProperty, value); }
		}

		public string MaxValue
		{
			get { return (string)GetValue(MaxValueProperty); }
			set { SetValue(MaxValueProperty, value); }
		}

		public string MaxValueUnit
		{
			get { return (string)GetValue(MaxValueUnitProperty); }
			set { SetValue(MaxValueUnitProperty, value); }
		}

		public string AvgValue
		{
			get { return (string)GetValue(AvgValueProperty); }
			set { SetValue(AvgValueProperty, value); }
		}

		public string Frequency
		{
			get { return (string)GetValue(FrequencyProperty); }
			set { SetValue(FrequencyProperty, value); }
		}

		public string Period
		{
			get { return (string)GetValue(PeriodProperty); }
			set { SetValue(PeriodProperty, value); }
		}

		public string DutyCycle
		{
			get { return (string)GetValue(DutyCycleProperty); }
			set { SetValue(DutyCycleProperty, value); }
		}
	}
}
