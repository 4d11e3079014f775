/*
 * Fills a grid with one row per receive channel of the gateway, rebuilt each time Gateway is set,
 * and updates every row in place on the dispatcher after each DataRefreshed. Selecting rows passes
 * the channels of the selected rows to the listener.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Controls;
using Firvena.Gateway;

namespace EnOceanTools.Views
{
	/// <summary>
	/// The receive channels' raw data, one row per channel, all channels shown.
	/// </summary>
	public partial class RxChannelsRawTable : UserControl
	{
		private IInterpretedEnOceanModbusGateway gateway;

		public RxChannelsRawTable()
		{
			InitializeComponent();
		}

		public ObservableCollection<RxChannelsTable.RxChannelViewM> Channels { get; private set; }
		public ISelectedChannelListener SelectedChannelListener { get; set; }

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
				// The rows are built once per gateway; refreshes call Update on these same rows
				// rather than replacing the collection.
				Channels = new ObservableCollection<RxChannelsTable.RxChannelViewM>(gateway.RxChannels.Select(c => new RxChannelsTable.RxChannelViewM(c)));
				DataGrid_Channels.ItemsSource = Channels;
				gateway.DataRefreshed += Gateway_DataRefreshed;
			}
		}

		private void Gateway_DataRefreshed(object sender, DataRefreshedEventArgs e)
		{
			Dispatcher.BeginInvoke(new Action(() =>
			{
				foreach (var row in Channels)
				{
					row.Update();
				}
			}));
		}

		private void DataGrid_Channels_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			// With no listener set, a selection change does nothing.
			SelectedChannelListener?.NotifySelectionChanged(this, DataGrid_Channels.SelectedItems.Cast<RxChannelsTable.RxChannelViewM>().Select(row => row.Channel).ToList());
		}
	}
}
