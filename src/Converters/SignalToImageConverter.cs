using System.Collections.Generic;
using System.Windows.Data;

namespace EnOceanTools.Converters
{
    /// <summary>
    /// Maps a signal level to an image path for display.
    /// </summary>
    public class SignalToImageConverter : IValueConverter
    {
        readonly Dictionary<int, string> dic;
    
		public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture) { return null; }
		public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture) { return null; }
}
}
