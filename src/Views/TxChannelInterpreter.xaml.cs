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
        /// <summary>
        /// Gateway seen through its interpreted view. It is separate from the public Gateway, which
        /// is typed as IGateway.
        /// </summary>
        private IInterpretedEnOceanModbusGateway interpretedGateway;
        public TxChannelsTable.TxChannelViewM ChannelViewModel { get; private set; }
        public IGateway Gateway { get; set; }
        public ISelectedChannelListener SelectedChannelListener { get; set; }

        #region events
        /// <summary>
        /// ClosedRequested asks the host to close this panel. The control does not close itself.
        /// </summary>
        public event EventHandler SelectionChanged, ClosedRequested;
        #endregion

        /// <summary>
        /// Forwards property changes of the shown transmit view model to the host.
        /// </summary>
        public event PropertyChangedEventHandler ViewModelPropertyChanged;


        private ISelectedChannelListener selectedChannelListener;
        private TxChannelsTable.TxChannelViewM channelViewModel;
    }
}
