using Firvena.Gateway;
using Firvena.Gateway.EnOcean.Modbus;
using System;
using System.ComponentModel;
using System.Windows;


namespace EnOceanTools.Views
{
    /// <summary>
    /// Interaction logic for RxChannelInterpreter.xaml
    /// </summary>
    public partial class RxChannelInterpreter : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Gateway seen through its interpreted view. It is separate from the public Gateway, which
        /// is typed as IGateway.
        /// </summary>
        private IInterpretedEnOceanModbusGateway interpretedGateway;
        public RxChannelsTable.RxChannelViewM ChannelViewModel { get; private set; }
        public IGateway Gateway { get; set; }
        public ISelectedChannelListener SelectedChannelListener { get; set; }
        /// <summary>
        /// Forwards property changes of the shown channel view model, so hosts need not subscribe
        /// to the model itself.
        /// </summary>
        public event PropertyChangedEventHandler ViewModelPropertyChanged;

        private ISelectedChannelListener selectedChannelListener;
        private RxChannelsTable.RxChannelViewM channelViewModel;


        #region events
        /// <summary>
        /// ClosedRequested asks the host to close this panel. The control does not close itself.
        /// </summary>
        public event EventHandler SelectionChanged, ClosedRequested;
        #endregion
    }
}
