/*
 * Channel editor contract: its selection listener, an editing flag, and events when editing starts
 * and stops.
 */
using System;
using System.Windows;

namespace EnOceanTools.Views
{
    public interface IChannelEditor
    {
        ISelectedChannelListener SelectedChannelListener { get; }
        bool IsEditing { get; }
        event EventHandler EditingStarted;
        event EventHandler EditingStopped;
    }
}
