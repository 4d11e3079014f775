/*
 * Static holder of an Image dependency property for WPF elements.
 */
using System.Windows;

namespace EnOceanTools.WpfExtensions.Utils
{
    public static class EyeCandy
    {
        public static readonly DependencyProperty ImageProperty;
    }
}
