/*
 * This test checks how SelectedChannelListener keeps a selection and which events it raises as the
 * selection grows and empties.
 */
using System.Collections.Generic;
using EnOceanTools.Views;
using Xunit;

namespace EnOceanTools.Tests
{
    public class SelectedChannelListenerTests
    {
        [Fact]
        public void SelectionIsKeptAndClearedIsRaisedWhenEmptied()
        {
            var listener = new SelectedChannelListener();
            var events = new List<string>();
            listener.SelectionChanged += (s, e) => events.Add("changed " + listener.Count);
            listener.SelectionCleared += (s, e) => events.Add("cleared");

            listener.NotifySelectionChanged(this, 3);
            Assert.Equal(3, listener.FirstSelectedChannel);
            // The list order is kept, so the first selected channel is the first in the list (5),
            // not the smallest.
            listener.NotifySelectionChanged(this, new List<int> { 5, 2 });
            Assert.Equal(new[] { 5, 2 }, listener.SelectedChannels);
            Assert.Equal(5, listener.FirstSelectedChannel);
            listener.NotifySelectionChanged(this, new List<int>());

            // Emptying the selection raises SelectionChanged with a count of 0 first, then
            // SelectionCleared.
            Assert.Equal(new[] { "changed 1", "changed 2", "changed 0", "cleared" }, events);
        }
    }
}
