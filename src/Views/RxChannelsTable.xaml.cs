/*
 * Lists the gateway's received channels in a data grid, with one RxChannelViewM row per channel,
 * and acts as an editing target whose only working command is Delete. Setting Gateway builds all
 * rows once. Every DataRefreshed event is queued to the UI thread, where UpdateChannels re-reads
 * each row and republishes the Channels binding source only when the visible rows change. Grid
 * selections are passed as channel numbers to the shared SelectedChannelListener, which CanDelete
 * and Delete then read; Delete clears those channels on the gateway and commits.
 */
using EnOceanTools.Converters;
using EnOceanTools.Properties;
using EnOceanTools.Resources;
using Firvena.Gateway;
using Firvena.Gateway.EnOcean.Modbus;
using Firvena.Gateway.EnOcean.Modbus.EnOcModbus;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace EnOceanTools.Views
{
    /// <summary>
    /// Interaction logic for RxChannelsTable.xaml
    /// </summary>
    public partial class RxChannelsTable : System.Windows.Controls.UserControl, INotifyPropertyChanged, IEditingTarget
    {
        /// <summary>
        /// Binding source holding the rows currently shown. It raises no notification of its own,
        /// so UpdateChannels announces each replacement.
        /// </summary>
        public ObservableCollection<RxChannelViewM> Channels { get; set; }
        /// <summary>
        /// Read only by UpdateChannels. Nothing re-filters when it is set, so a change takes effect
        /// at the next refresh or gateway assignment.
        /// </summary>
        public bool EmptyVisible { get; set; }
        public ISelectedChannelListener SelectedChannelListener { get; set; }
        public IChannelEditor ChannelConfigurer { get; set; }
        /// <summary>
        /// Replaces every row: view models are built once per channel in the gateway's RxChannels
        /// order, and Channels is nulled so UpdateChannels always publishes a new collection. The
        /// DataRefreshed subscription comes last, after the initial fill. A null value throws at
        /// RxChannels.
        /// </summary>
        public IInterpretedEnOceanModbusGateway Gateway
        {
            get { return gateway; }
            set
            {
                if (gateway != null)
                {
                    gateway.DataRefreshed -= Gateway_DataRefreshed;
                }
                gateway = value;
                channels = new ObservableCollection<RxChannelViewM>(gateway.RxChannels.Select(c => new RxChannelViewM(c)));
                Channels = null;
                UpdateChannels();
                gateway.DataRefreshed += Gateway_DataRefreshed;
            }
        }

        public RxChannelsTable()
        {
            InitializeComponent();
            EmptyVisible = true;
            // The control binds to itself, so its XAML bindings resolve against Channels and the
            // other properties here.
            DataContext = this;
        }

        #region IEditingTarget implementation
        /// <summary>
        /// Property outlining if undo operation is available
        /// </summary>
        public bool CanUndo { get { return false; } }
        /// <summary>
        /// Property outlining if redo operation is available
        /// </summary>
        public bool CanRedo { get { return false; } }
        /// <summary>
        /// Property outlining if copy operation is available
        /// </summary>
        public bool CanCopy { get { return false; } }
        /// <summary>
        /// Property outlining if paste operation is available
        /// </summary>
        public bool CanPaste { get { return false; } }
        /// <summary>
        /// Property outlining if cut operation is available
        /// </summary>
        public bool CanCut { get { return false; } }
        /// <summary>
        /// Property outlining if delete operation is available
        /// </summary>
        public bool CanDelete { get { return SelectedChannelListener.Count > 0; }
        }
        #endregion // IEditingTarget implementation


        // implementation of INotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;


        #region Private data members and methods
        private IInterpretedEnOceanModbusGateway gateway;

        /// <summary>
        /// Queues UpdateChannels on the UI dispatcher, so the bound collection is only read and
        /// replaced on the UI thread.
        /// </summary>
        private void Gateway_DataRefreshed(object sender, DataRefreshedEventArgs e)
        {
            Dispatcher.BeginInvoke(new Action(UpdateChannels));
        }

        // Channels is rebuilt only when the rows to show are others.
        private void UpdateChannels()
        {
            // Every row re-reads its channel first, so IsEmpty is current before filtering.
            foreach (var row in channels)
            {
                row.Update();
            }
            // A row is kept when empty rows are visible or when it holds data. With EmptyVisible
            // false and channels 1 and 4 empty, rows 2, 3, 5 and onward remain.
            var shown = channels.Where(row => EmptyVisible || !row.IsEmpty).ToList();
            // SequenceEqual compares the new list with the shown one item by item, in order. If
            // they match, the existing collection is kept and only the rows' own notifications
            // update the cells. A null Channels, as after a gateway change, always forces a new
            // collection.
            if (Channels == null || !shown.SequenceEqual(Channels))
            {
                Channels = new ObservableCollection<RxChannelViewM>(shown);
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Channels)));
            }
        }

        private void DataGrid_Channels_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Converts the selected rows to their 1-based channel numbers in the grid's selection
            // order. An empty selection sends an empty list, and nothing is sent when no listener
            // is set.
            SelectedChannelListener?.NotifySelectionChanged(this, DataGrid_Channels.SelectedItems.Cast<RxChannelViewM>().Select(row => row.Channel).ToList());
        }

        private ISelectedChannelListener selectedChannelListener;
        private IChannelEditor channelEditor;
        private bool emptyVisible;
        private bool disposed;
        private ObservableCollection<RxChannelViewM> channels; // the real container of view models (the property Channels is used as binding source)
        /// <summary>
        /// Implementation of the view model for an entry in the channels table
        /// </summary>
        public partial class RxChannelViewM : INotifyPropertyChanged
        {
            private readonly EepDatabase eepDatabase;
            private readonly SignalToImageConverter signalToImageConverter;
            private readonly RxChannel channel;
            /// <summary>
            /// Taken from the channel number once at construction, while Channel reads the number
            /// live.
            /// </summary>
            private readonly int displayIndex;
            private readonly int channelIndex;
            private string label;
            private string senderId;
            private string eep;
            private string manufacturer;
            private string v1;
            private string v2;
            private string v3;
            private string v4;
            private string v5;
            private string v6;
            private Value v1I;
            private Value v2I;
            private Value v3I;
            private Value v4I;
            private Value v5I;
            private Value v6I;
            private int signal;
            private string counter;
            private string elapsed;
            private string status;
            private string signalImage;
            private string eepImage;
            private string eepTitle;
            private bool isEmpty;
            private Brush blinkElementBrush;

            public int DisplayIndex { get { return displayIndex; } }
            public int Channel { get { return this.channel.Number; } }
            /// <summary>
            /// Label, SenderID, EEP and Manufacturer raise no change notification themselves;
            /// Update announces them.
            /// </summary>
            public string Label { get { return label; } set { label = value; } }
            public string SenderID { get { return senderId; } set { senderId = value; } }
            public string EEP { get { return eep; } set { eep = value; } }
            public string Manufacturer { get { return this.manufacturer; } set { this.manufacturer = value; } }
            /// <summary>
            /// Each display string and its Value (V1I to V6I) raise their own notification under
            /// the setter's name.
            /// </summary>
            public string V1 { get { return v1; } private set { v1 = value; ownNotifyPropertyChanged(); } }
            public string V2 { get { return v2; } private set { v2 = value; ownNotifyPropertyChanged(); } }
            public string V3 { get { return v3; } private set { v3 = value; ownNotifyPropertyChanged(); } }
            public string V4 { get { return v4; } private set { v4 = value; ownNotifyPropertyChanged(); } }
            public string V5 { get { return v5; } private set { v5 = value; ownNotifyPropertyChanged(); } }
            public string V6 { get { return v6; } private set { v6 = value; ownNotifyPropertyChanged(); } }
            public Value V1I { get { return v1I; } private set { v1I = value; ownNotifyPropertyChanged(); } }
            public Value V2I { get { return v2I; } private set { v2I = value; ownNotifyPropertyChanged(); } }
            public Value V3I { get { return v3I; } private set { v3I = value; ownNotifyPropertyChanged(); } }
            public Value V4I { get { return v4I; } private set { v4I = value; ownNotifyPropertyChanged(); } }
            public Value V5I { get { return v5I; } private set { v5I = value; ownNotifyPropertyChanged(); } }
            public Value V6I { get { return v6I; } private set { v6I = value; ownNotifyPropertyChanged(); } }
            public int Signal { get { return signal; } private set { signal = value; ownNotifyPropertyChanged(); } } // meaning that if value = 0 => level "F"
            public string Counter { get { return counter; } private set { counter = value; ownNotifyPropertyChanged(); } }
            public string Elapsed { get { return elapsed; } private set { elapsed = value; ownNotifyPropertyChanged(); } }
            public string Status { get { return status; } private set { status = value; ownNotifyPropertyChanged(); } }
            public string SignalImage { get { return signalImage; } private set { signalImage = value; ownNotifyPropertyChanged(); } }
            public string EepImage { get { return eepImage; } private set { eepImage = value; ownNotifyPropertyChanged(); } }
            public string EepTitle { get { return eepTitle; } private set { eepTitle = value; ownNotifyPropertyChanged(); } }
            public bool IsEmpty { get { return isEmpty; } private set { isEmpty = value; ownNotifyPropertyChanged(); } }

            public Brush BlinkElementBrush { get { return blinkElementBrush; } }
            #region events
            public event PropertyChangedEventHandler PropertyChanged;
            #endregion

            /// <summary>
            /// Update runs here so a new row is filled at once. No handler is attached yet, so
            /// these notifications reach no one.
            /// </summary>
            public RxChannelViewM(RxChannel channel)
            {
                this.channel = channel;
                displayIndex = channel.Number;
                eepDatabase = EepDatabase.Default;
                signalToImageConverter = new SignalToImageConverter();
                Update();
            }

            public void Update()
            {
                Label = channel.Label;
                // Eight uppercase hex digits with leading zeros, e.g. 0x1A2B becomes 00001A2B.
                SenderID = channel.SenderId.ToString("X8");
                EEP = EepDatabase.ToEep(channel.Rorg, channel.Func, channel.Type);
                EepTitle = eepDatabase.GetTitle(channel.Rorg, channel.Func, channel.Type);
                EepImage = eepDatabase.GetImage(channel.Rorg, channel.Func, channel.Type);
                Manufacturer = channel.Manufacturer.ToString();
                // The Value is stored first, raising V1I, and its text then sets V1. Values needs
                // at least six entries, indices 0 to 5, or this throws.
                V1 = (V1I = channel.Values[0]).ToString();
                V2 = (V2I = channel.Values[1]).ToString();
                V3 = (V3I = channel.Values[2]).ToString();
                V4 = (V4I = channel.Values[3]).ToString();
                V5 = (V5I = channel.Values[4]).ToString();
                V6 = (V6I = channel.Values[5]).ToString();
                Signal = channel.Signal;
                // The image string is derived from the Signal just set, converted with invariant
                // culture.
                SignalImage = (string)signalToImageConverter.Convert(Signal, typeof(string), null, CultureInfo.InvariantCulture);
                Counter = channel.Counter.ToString();
                Elapsed = channel.Elapsed.ToString();
                Status = channel.Status.ToString();
                IsEmpty = channel.IsEmpty;
                // An empty property name tells WPF bindings that every property changed, which is
                // how Label, SenderID, EEP and Manufacturer get refreshed.
                ownNotifyPropertyChanged(string.Empty);
            }

            /// <summary>
            /// CallerMemberName fills in the calling property's name, so each setter notifies under
            /// its own name without a string literal.
            /// </summary>
            private void ownNotifyPropertyChanged([CallerMemberName] string propertyName = null)
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion // Private data members and methods

        /// <summary>
        /// Undo, Redo, Copy, Paste and Cut do nothing, matching their Can properties, which always
        /// return false.
        /// </summary>
        public void Undo() { }
        public void Redo() { }
        public void Copy() { }
        public void Paste() { }
        public void Cut() { }

        /// <summary>
        /// Needs SelectedChannelListener and Gateway to be set. Each selected channel is cleared by
        /// its 1-based number, e.g. selection [2, 5] clears RxChannels[1] and RxChannels[4].
        /// CommitChanges is then called once after all clears.
        /// </summary>
        public void Delete()
        {
            foreach (int channel in SelectedChannelListener.SelectedChannels)
            {
                Gateway.RxChannels[channel - 1].Clear();
            }
            Gateway.CommitChanges();
        }
    }
}
