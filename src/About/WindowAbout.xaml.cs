using System.Diagnostics.CodeAnalysis;
using System.Windows;

namespace EnOceanTools.About
{
    [SuppressMessage("Design", "CA1001:互換性のないフィールドを保有している型", Justification = "実体は xaml")]
    public partial class WindowAbout : Window
    {
    }
}
