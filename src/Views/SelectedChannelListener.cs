/*
 * Keeps the latest channel selection reported by a table as a private copy. It raises
 * SelectionChanged on each report, plus SelectionCleared when the report is empty. Tables write to
 * it, while the interpreters and CanDelete read from it.
 */
using EnOceanTools.Resources;
using Firvena.Gateway.EnOcean.Modbus;
using System;
using System.Collections.Generic;

namespace EnOceanTools.Views
{
    public class SelectedChannelListener : ISelectedChannelListener
    {
        private bool empty;
        private int firstSelectedChannel;
        private IReadOnlyList<int> selectedChannels;

        public int FirstSelectedChannel { get { return firstSelectedChannel; } private set { firstSelectedChannel = value; } }
        public IReadOnlyList<int> SelectedChannels { get { return selectedChannels; } private set { selectedChannels = value; } }
        public int Count { get { return selectedChannels != null ? selectedChannels.Count : 0; } }

        public event EventHandler SelectionChanged;
        public event EventHandler SelectionCleared;

        public void NotifySelectionChanged(object sender, int selectedChannel)
        {
            NotifySelectionChanged(sender, new[] { selectedChannel });
        }

        public void NotifySelectionChanged(object sender, IList<int> selectedChannels)
        {
            // Copied so later changes to the caller's list do not alter the stored selection.
            // FirstSelectedChannel is 0 when nothing is selected; [4, 2] gives 4.
            SelectedChannels = new List<int>(selectedChannels);
            empty = Count == 0;
            FirstSelectedChannel = empty ? 0 : SelectedChannels[0];
            SelectionChanged?.Invoke(sender, EventArgs.Empty);
            if (empty)
            {
                SelectionCleared?.Invoke(sender, EventArgs.Empty);
            }
        }
    }

}
