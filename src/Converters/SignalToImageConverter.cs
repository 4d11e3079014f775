/*
 * Turns a signal level from 0 to 5 into a pack URI string for the matching Images/SignalN.png, one
 * way only.
 */
using System.Collections.Generic;
using System.Windows.Data;

namespace EnOceanTools.Converters
{
    public class SignalToImageConverter : IValueConverter
    {
        readonly Dictionary<int, string> dic;

        public SignalToImageConverter()
        {
            dic = new Dictionary<int, string>();
            for (int level = 0; level <= 5; level++)
            {
                dic[level] = "pack://application:,,,/Images/Signal" + level + ".png";
            }
        }

        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A non-int value or an int outside 0–5 falls back to the level-0 image; for example 3
            // gives .../Signal3.png and 7 gives .../Signal0.png.
            return value is int level && dic.TryGetValue(level, out string path) ? path : dic[0];
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Binding.DoNothing keeps the bound source unchanged when the target changes.
            return Binding.DoNothing;
        }
    }
}
