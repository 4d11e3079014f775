using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;

namespace EnOceanTools.Views
{
    public class TreeViewItemBase : INotifyPropertyChanged
    {
        /// <summary>
        /// The backing field lets an overriding setter compare and store without calling the
        /// property again, which would recurse.
        /// </summary>
        private bool? isSelected;   // stored in order to avoid infiite recursion when performing IsSelected override
        private bool isExpanded;    // stored in order to avoid infiite recursion when performing IsExpanded override

        /// <summary>
        /// Nullable, so a tree node can also show an undetermined selection state.
        /// </summary>
        public bool? IsSelected { get; set; }
        public bool IsExpanded  { get; set; }
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
