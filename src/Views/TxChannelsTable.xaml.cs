/*
 * Lists the gateway's transmit channels in a data grid with one TxChannelViewM per channel. Rows
 * are built when Gateway is set and refreshed on the UI dispatcher after each DataRefreshed. They
 * are then filtered by EmptyVisible and republished as Channels only when the visible set changes.
 * Grid selections reach the shared SelectedChannelListener as 1-based channel numbers, and Delete
 * clears those channels and commits once. Among the IEditingTarget commands, only Delete does
 * anything.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using EnOceanTools.Converters;
using EnOceanTools.Properties;
using EnOceanTools.Resources;
using Firvena.Gateway;
using Firvena.Gateway.EnOcean.Modbus;
using Firvena.Gateway.EnOcean.Modbus.EnOcModbus;

namespace EnOceanTools.Views
{
    /// <summary>
    /// Interaction logic for TxChannelsTable.xaml
    /// </summary>
    public partial class TxChannelsTable : UserControl, INotifyPropertyChanged, IEditingTarget
    {
        /// <summary>
        /// Rows currently shown. UpdateChannels replaces it as a whole and raises PropertyChanged
        /// for it by hand.
        /// </summary>
        public ObservableCollection<TxChannelViewM> Channels { get; set; }
        /// <summary>
        /// Consulted only by UpdateChannels, so toggling it shows or hides empty rows at the next
        /// refresh.
        /// </summary>
        public bool EmptyVisible { get; set; }
        public ISelectedChannelListener SelectedChannelListener { get; set; }
        public IChannelEditor ChannelConfigurer { get; set; }
        /// <summary>
        /// Rebuilds all row view models from TxChannels in the gateway's order and forces a publish
        /// by nulling Channels. DataRefreshed is subscribed only after that first fill.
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
                channels = new ObservableCollection<TxChannelViewM>(gateway.TxChannels.Select(c => new TxChannelViewM(c)));
                Channels = null;
                UpdateChannels();
                gateway.DataRefreshed += Gateway_DataRefreshed;
            }
        }
        /// <summary>
        /// Raises no change notification, so an assignment made after bindings have read it is not
        /// announced.
        /// </summary>
        public IEnumerable<ResponseOption> ResponseOptionItemsSource { get; set; }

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

        #region INotifyPropertyChanged implementation
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion // INotifyPropertyChanged implementation

        public TxChannelsTable()
        {
            InitializeComponent();
            EmptyVisible = true;
            // Bindings in the control's XAML resolve against this instance.
            DataContext = this;
        }

        /// <summary>
        /// Implementation of the view model for an entry in the channels table
        /// </summary>
        public partial class TxChannelViewM : INotifyPropertyChanged
        {
            private readonly TxChannel channel;
            private string label;
            private string id;
            private string destinationId;
            private string eep;
            private string v1;
            private string v2;
            private string v3;
            private string v4;
            private string v5;
            private string v6;
            private string v7;
            private bool learnButton;
            private ResponseOption responseOption;
            private ObservableCollection<string> learnButtonItemsSource;
            private readonly int channelIndex;
            private Value v1I;
            private Value v2I;
            private Value v3I;
            private Value v4I;
            private Value v5I;
            private Value v6I;
            private Value v7I;
            private bool isEmpty;
            private string eepImage;
            private string eepTitle;

            public ObservableCollection<string> LearnButtonItemsSource { get; set; }
            /// <summary>
            /// Reads the channel number live. This is the 1-based number passed to the selection
            /// listener and used by Delete.
            /// </summary>
            public int Channel { get { return channel.Number; } }

            /// <summary>
            /// Label, ID, DestinationID, EEP, V1 to V7, LearnButton and ResponseOption do not
            /// notify on set and depend on Update's final notification. Any value written through
            /// these setters is overwritten at the next Update.
            /// </summary>
            public string Label { get { return label; } set { label = value; } }
            public string ID { get { return id; } set { id = value; } }
            public string DestinationID { get { return destinationId; } set { destinationId = value; } }
            public string EEP { get { return eep; } set { eep = value; } }
            public string V1 { get { return v1; } set { v1 = value; } }
            public string V2 { get { return v2; } set { v2 = value; } }
            public string V3 { get { return v3; } set { v3 = value; } }
            public string V4 { get { return v4; } set { v4 = value; } }
            public string V5 { get { return v5; } set { v5 = value; } }
            public string V6 { get { return v6; } set { v6 = value; } }
            public string V7 { get { return v7; } set { v7 = value; } }

            /// <summary>
            /// The Value objects behind V1 to V7 each notify under their own names.
            /// </summary>
            public Value V1I { get { return v1I; } private set { v1I = value; ownNotifyPropertyChanged(); } }
            public Value V2I { get { return v2I; } private set { v2I = value; ownNotifyPropertyChanged(); } }
            public Value V3I { get { return v3I; } private set { v3I = value; ownNotifyPropertyChanged(); } }
            public Value V4I { get { return v4I; } private set { v4I = value; ownNotifyPropertyChanged(); } }
            public Value V5I { get { return v5I; } private set { v5I = value; ownNotifyPropertyChanged(); } }
            public Value V6I { get { return v6I; } private set { v6I = value; ownNotifyPropertyChanged(); } }
            public Value V7I { get { return v7I; } private set { v7I = value; ownNotifyPropertyChanged(); } }

            public bool LearnButton { get { return learnButton; } set { learnButton = value; } }
            public ResponseOption ResponseOption { get { return responseOption; } set { responseOption = value; } }
            public bool IsEmpty { get { return isEmpty; } private set { isEmpty = value; ownNotifyPropertyChanged(); } }
            public string EepImage {get { return eepImage; } private set { eepImage = value; ownNotifyPropertyChanged(); }}
            public string EepTitle { get { return eepTitle; } private set { eepTitle = value; ownNotifyPropertyChanged(); } }

            #region INotifyPropertyChanged implementation
            public event PropertyChangedEventHandler PropertyChanged;
            #endregion // INotifyPropertyChanged implementation

            public TxChannelViewM(TxChannel channel)
            {
                this.channel = channel;
                // Filled at once, so a new row is complete before anyone subscribes to it.
                Update();
            }

            /// <summary>
            /// Reads the channel again; the properties that do not notify are announced at the end.
            /// </summary>
            public void Update()
            {
                // The default database is looked up on every Update rather than held per row.
                var eepDatabase = EepDatabase.Default;
                Label = channel.Label;
                // Eight-digit uppercase hex with leading zeros, e.g. 255 becomes 000000FF.
                ID = channel.Id.ToString("X8");
                DestinationID = channel.DestinationId.ToString("X8");
                EEP = EepDatabase.ToEep(channel.Rorg, channel.Func, channel.Type);
                EepTitle = eepDatabase.GetTitle(channel.Rorg, channel.Func, channel.Type);
                EepImage = eepDatabase.GetImage(channel.Rorg, channel.Func, channel.Type);
                // The Value is assigned first and then its text. Values must hold at least seven
                // entries, indices 0 to 6, or this throws.
                V1 = (V1I = channel.Values[0]).ToString();
                V2 = (V2I = channel.Values[1]).ToString();
                V3 = (V3I = channel.Values[2]).ToString();
                V4 = (V4I = channel.Values[3]).ToString();
                V5 = (V5I = channel.Values[4]).ToString();
                V6 = (V6I = channel.Values[5]).ToString();
                V7 = (V7I = channel.Values[6]).ToString();
                LearnButton = channel.LearnButton;
                ResponseOption = channel.ResponseOption;
                IsEmpty = channel.IsEmpty;
                // WPF treats an empty property name as a change to all properties.
                ownNotifyPropertyChanged(string.Empty);
            }

            /// <summary>
            /// CallerMemberName gives each notifying setter its own property name.
            /// </summary>
            private void ownNotifyPropertyChanged([CallerMemberName] string propertyName = null)
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #region Private Data Members
        private ISelectedChannelListener selectedChannelListener;
        private IChannelEditor channelEditor;
        private bool emptyVisible;
        private bool disposed;
        private ObservableCollection<TxChannelViewM> channels;
        private IEnumerable<ResponseOption> responseOptionItemsSource;
        private IInterpretedEnOceanModbusGateway gateway;
        #endregion

        private void Gateway_DataRefreshed(object sender, DataRefreshedEventArgs e)
        {
            // UpdateChannels touches the bound collection, so it runs on the UI dispatcher instead
            // of on the thread raising DataRefreshed.
            Dispatcher.BeginInvoke(new Action(UpdateChannels));
        }

        // Channels is rebuilt only when the rows to show are others.
        private void UpdateChannels()
        {
            // Rows are refreshed before filtering so that IsEmpty reflects the latest channel
            // state.
            foreach (var row in channels)
            {
                row.Update();
            }
            // All rows are kept when EmptyVisible is true, otherwise only those with IsEmpty
            // false. For example, channels 1 to 4 with channel 2 empty show 1, 3 and 4.
            var shown = channels.Where(row => EmptyVisible || !row.IsEmpty).ToList();
            // If the kept rows equal the shown ones in order, Channels stays as it is and no
            // notification is raised. A null Channels always forces a new collection.
            if (Channels == null || !shown.SequenceEqual(Channels))
            {
                Channels = new ObservableCollection<TxChannelViewM>(shown);
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Channels)));
            }
        }

        private void DataGrid_Channels_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Each selected row maps to its channel number. With no listener set, selections are
            // dropped.
            SelectedChannelListener?.NotifySelectionChanged(this, DataGrid_Channels.SelectedItems.Cast<TxChannelViewM>().Select(row => row.Channel).ToList());
        }

        /// <summary>
        /// No-op commands, matching Can properties that return false.
        /// </summary>
        public void Undo() { }
        public void Redo() { }
        public void Copy() { }
        public void Paste() { }
        public void Cut() { }

        /// <summary>
        /// Needs SelectedChannelListener and Gateway to be set. For example, channels [1, 3] clear
        /// TxChannels[0] and TxChannels[2], and CommitChanges is then called once after all clears.
        /// </summary>
        public void Delete()
        {
            foreach (int channel in SelectedChannelListener.SelectedChannels)
            {
                Gateway.TxChannels[channel - 1].Clear();
            }
            Gateway.CommitChanges();
        }
    }

}
