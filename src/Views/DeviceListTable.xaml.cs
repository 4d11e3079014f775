using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Controls;

using Firvena.Gateway.EnOcean;
using Firvena.Gateway.EnOcean.Modbus.EnOcModbus;

namespace EnOceanTools.Views
{
	/// <summary>
	/// Interaction logic for DeviceListTable.xaml
	/// </summary>
	public partial class DeviceListTable
		: UserControl, INotifyPropertyChanged
	{
		private Firvena.Gateway.IInterpretedEnOceanModbusGateway gateway;
		private ISelectedChannelListener rxSelectedChannelListener;
		private IChannelEditor rxChannelConfigurer;
		private ISelectedChannelListener txSelectedChannelListener;
		private IChannelEditor txChannelConfigurer;
		/// <summary>
		/// Backing flag for the context menu item MI_EmptyVisible.
		/// </summary>
		private bool emptyVisible;
		/// <summary>
		/// The Devices property exposes an ObservableCollection, so bound views see adds and
		/// removals without being rebound.
		/// </summary>
		private ObservableCollection<DeviceViewM> devices;
		/// <summary>
		/// Receive and transmit editors and listeners are held separately so that each channel
		/// direction has its own selection handling.
		/// </summary>
		private PropertyChangedEventHandler propertyChangedHandler;

		public ObservableCollection<DeviceViewM> Devices { get; set; }
		public ISelectedChannelListener RxSelectedChannelListener { get; set; }
		public IChannelEditor RxChannelConfigurer { get; set; }
		public ISelectedChannelListener TxSelectedChannelListener { get; set; }
		public IChannelEditor TxChannelConfigurer { get; set; }

		public event PropertyChangedEventHandler PropertyChanged;
	}
}
