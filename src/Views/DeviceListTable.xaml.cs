/*
 * A device tree built from the gateway's channels. Each distinct sender ID of an rx channel and
 * destination ID of a tx channel becomes one device node. Selecting a channel under a device
 * forwards it to the rx or tx listener. Each DataRefreshed event is posted to the UI thread. If
 * the channel IDs are unchanged, it updates the existing nodes in place; if they changed, it
 * rebuilds the whole collection.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Firvena.Gateway;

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
		private bool emptyVisible;
		private ObservableCollection<DeviceViewM> devices;
		private PropertyChangedEventHandler propertyChangedHandler;
		private string layout;

		public ObservableCollection<DeviceViewM> Devices { get; set; }
		public ISelectedChannelListener RxSelectedChannelListener { get; set; }
		public IChannelEditor RxChannelConfigurer { get; set; }
		public ISelectedChannelListener TxSelectedChannelListener { get; set; }
		public IChannelEditor TxChannelConfigurer { get; set; }

		public IInterpretedEnOceanModbusGateway Gateway
		{
			get { return gateway; }
			set
			{
				// The old gateway's handler is removed first, so a replaced gateway stops driving
				// this view; clearing Devices forces a full rebuild.
				if (gateway != null)
				{
					gateway.DataRefreshed -= Gateway_DataRefreshed;
				}
				gateway = value;
				Devices = null;
				UpdateDevices();
				gateway.DataRefreshed += Gateway_DataRefreshed;
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;

		public DeviceListTable()
		{
			InitializeComponent();
			DataContext = this;
		}

		private void Gateway_DataRefreshed(object sender, DataRefreshedEventArgs e)
		{
			Dispatcher.BeginInvoke(new Action(UpdateDevices));
		}

		// Refreshes the nodes, or builds the tree again when channels changed IDs. The empty
		// channels have ID 0 and form one device, shown only when emptyVisible is set.
		private void UpdateDevices()
		{
			// The key joins the flag with every channel ID in order; for example, rx IDs 5 and 0
			// and tx ID 7 give "False,5,0;7". Any ID change or a toggled flag changes the key.
			string layout = emptyVisible + string.Concat(gateway.RxChannels.Select(c => "," + c.SenderId))
				+ string.Concat(gateway.TxChannels.Select(c => ";" + c.DestinationId));
			if (Devices != null && layout == this.layout)
			{
				foreach (var device in Devices)
				{
					device.Update();
				}
				return;
			}
			this.layout = layout;
			Devices = new ObservableCollection<DeviceViewM>(gateway.RxChannels.Select(c => c.SenderId)
				.Concat(gateway.TxChannels.Select(c => c.DestinationId))
				.Where(id => emptyVisible || id != 0).Distinct().Select(id => new DeviceViewM(gateway, id)));
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Devices)));
		}

		private void MI_EmptyVisible_Click(object sender, RoutedEventArgs e)
		{
			// A changed flag alters the layout key, so this always rebuilds the tree.
			emptyVisible = MI_EmptyVisible.IsChecked;
			UpdateDevices();
		}

		private void TreeView_DeviceList_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
		{
			if (e.NewValue is RxChannelViewM rx)
			{
				RxSelectedChannelListener.NotifySelectionChanged(this, rx.Channel);
			}
			else if (e.NewValue is TxChannelViewM tx)
			{
				TxSelectedChannelListener.NotifySelectionChanged(this, tx.Channel);
			}
		}
	}
}
