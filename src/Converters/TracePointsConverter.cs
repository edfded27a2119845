using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using UILayer.Models.Common;

namespace UILayer.Converters
{
    /// <summary>
    /// Turns a channel's samples into the points of a polyline: x is the sample index and y the
    /// value, upside down so that higher values are drawn higher. A stretched polyline then fills
    /// its box with the trace.
    /// </summary>
    public class TracePointsConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            PointCollection points = new PointCollection();
            LiveScopeData trace = value as LiveScopeData;
            if (trace != null && trace.fYValues != null)
            {
                for (int i = 0; i < trace.fYValues.Length; i++)
                    points.Add(new Point(i, -trace.fYValues[i]));
            }
            return points;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
