/*
 * User control whose XAML bindings resolve against the application-wide communicator, taken from
 * App.CurrentApp when the control is created.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

namespace EnOceanTools.Views
{
    [SuppressMessage("Design", "CA1001:互換性のないフィールドを保有している型", Justification = "実体は xaml")]
    public partial class CommCounters : UserControl
    {

        public CommCounters()
        {
            InitializeComponent();
            DataContext = App.CurrentApp.Communicator;
        }
    }
}
