using System.Diagnostics.CodeAnalysis;
using System.Windows;

namespace EnOceanTools.Views
{
    [SuppressMessage("Design", "CA1001:互換性のないフィールドを保有している型", Justification = "<保留中>")]
    public partial class Window1 : Window
    {
    }
}
