/*
 * Shows an About window whose XAML bindings read from the given IAboutDataProvider, and opens any
 * hyperlink it navigates to.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;

namespace EnOceanTools.About
{
    [SuppressMessage("Design", "CA1001:互換性のないフィールドを保有している型", Justification = "実体は xaml")]
    public partial class WindowAbout : Window
    {
        public WindowAbout(IAboutDataProvider aboutDataProvider)
        {
            InitializeComponent();
            DataContext = aboutDataProvider;
        }

        private void Link_RequestNavigate(object sender, System.Windows.Navigation.RequestNavigateEventArgs e)
        {
            // The link target goes to MainWindow.Open as a string.
            MainWindow.Open(e.Uri.ToString());
        }
    }
}
