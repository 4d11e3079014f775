/*
 * Attached behavior for DataGrid: a ScrollToNewItem dependency property and a dictionary that
 * stores one collection-changed handler per grid.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using EnOceanTools.WpfExtensions.Utils;

namespace EnOceanTools.WpfExtensions
{
    public class DataGridBehavior
    {
        public static readonly DependencyProperty ScrollToNewItemProperty;
        static readonly Dictionary<DataGrid, NotifyCollectionChangedEventHandler> enableAutoScrollStorage;
    }
}
