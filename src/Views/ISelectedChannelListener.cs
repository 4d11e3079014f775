/*
 * Tracks selected channel numbers: a sender reports one channel or a list, and readers take the
 * count, first channel and read-only list after SelectionChanged.
 */
using System;
using System.Collections.Generic;

namespace EnOceanTools.Views
{
    public interface ISelectedChannelListener
    {
        int Count { get; }
        int FirstSelectedChannel { get; }
        IReadOnlyList<int> SelectedChannels { get; }

        void NotifySelectionChanged(object sender, int selectedChannel);
        void NotifySelectionChanged(object sender, IList<int> selectedChannels);
        event EventHandler SelectionChanged;
    }
}
