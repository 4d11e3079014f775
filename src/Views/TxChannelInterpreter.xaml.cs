/*
 * Detail panel for one transmit channel: each selection report replaces the DataContext with a new
 * TxChannelsTable.TxChannelViewM for the first selected channel. ViewModelPropertyChanged relays
 * that view model's changes to outside listeners, and gateway refreshes re-read it on the UI
 * thread. ShowSelectedChannel reads interpretedGateway, so Gateway must be assigned before any
 * selection is reported.
 */
using Firvena.Gateway;
using Firvena.Gateway.EnOcean.Modbus;
using System;
using System.ComponentModel;
using System.Windows;


namespace EnOceanTools.Views
{
    /// <summary>
    /// Interaction logic for TxChannelInterpreter.xaml
    /// </summary>
    public partial class TxChannelInterpreter : System.Windows.Controls.UserControl
    {
        private IInterpretedEnOceanModbusGateway interpretedGateway;
        public TxChannelsTable.TxChannelViewM ChannelViewModel { get; private set; }
        /// <summary>
        /// Casts to IInterpretedEnOceanModbusGateway, throwing for other gateway types, and moves
        /// the DataRefreshed subscription from the old gateway to the new one.
        /// </summary>
        public IGateway Gateway
        {
            get { return interpretedGateway; }
            set
            {
                if (interpretedGateway != null)
                {
                    interpretedGateway.DataRefreshed -= Gateway_DataRefreshed;
                }
                interpretedGateway = (IInterpretedEnOceanModbusGateway)value;
                interpretedGateway.DataRefreshed += Gateway_DataRefreshed;
            }
        }
        public ISelectedChannelListener SelectedChannelListener
        {
            get { return selectedChannelListener; }
            set
            {
                selectedChannelListener = value;
                selectedChannelListener.SelectionChanged += (s, e) => ShowSelectedChannel();
            }
        }

        public TxChannelInterpreter()
        {
            InitializeComponent();
        }

        private void Gateway_DataRefreshed(object sender, DataRefreshedEventArgs e)
        {
            // Runs on the control's dispatcher. It is a no-op until a channel has been selected.
            Dispatcher.BeginInvoke(new Action(() => ChannelViewModel?.Update()));
        }

        private void ShowSelectedChannel()
        {
            // An empty selection keeps the panel showing the previous channel.
            if (selectedChannelListener.Count == 0)
            {
                return;
            }
            // The 1-based channel number is turned into a list index, e.g. channel 1 reads
            // TxChannels[0].
            ChannelViewModel = new TxChannelsTable.TxChannelViewM(interpretedGateway.TxChannels[selectedChannelListener.FirstSelectedChannel - 1]);
            ChannelViewModel.PropertyChanged += (s, e) => ViewModelPropertyChanged?.Invoke(s, e);
            DataContext = ChannelViewModel;
            SelectionChanged?.Invoke(this, EventArgs.Empty);
            // Raised with an empty name after DataContext is set, meaning all properties, so
            // listeners refresh everything for the newly shown channel.
            ViewModelPropertyChanged?.Invoke(ChannelViewModel, new PropertyChangedEventArgs(string.Empty));
        }

        private void Button_Close_Click(object sender, RoutedEventArgs e)
        {
            ClosedRequested?.Invoke(this, EventArgs.Empty);
        }

        #region events
        public event EventHandler SelectionChanged, ClosedRequested;
        #endregion

        public event PropertyChangedEventHandler ViewModelPropertyChanged;


        private ISelectedChannelListener selectedChannelListener;
        private TxChannelsTable.TxChannelViewM channelViewModel;
    }
}
