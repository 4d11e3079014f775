/*
 * Shows a one-line banner for the device that the gateway's settings report as new, and hides
 * itself when there is none. It redraws when Gateway is set and, through the dispatcher, after
 * each DataRefreshed of the current gateway, so the banner tracks the latest refresh.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using EnOceanTools.Resources;
using Firvena.Gateway;

namespace EnOceanTools.Views
{
	/// <summary>
	/// Shows the device the gateway reports in learn mode; collapsed when there is none.
	/// </summary>
	public partial class NewDeviceUserControl : UserControl
	{
		private IInterpretedEnOceanModbusGateway gateway;

		public NewDeviceUserControl()
		{
			InitializeComponent();
			Visibility = Visibility.Collapsed;
		}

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
				UpdateDevice();
				gateway.DataRefreshed += Gateway_DataRefreshed;
			}
		}

		private void Gateway_DataRefreshed(object sender, DataRefreshedEventArgs e)
		{
			Dispatcher.BeginInvoke(new Action(UpdateDevice));
		}

		private void UpdateDevice()
		{
			var device = gateway.Settings.NewDevice;
			Visibility = device == null ? Visibility.Collapsed : Visibility.Visible;
			if (device != null)
			{
				// ID 0x12345678 shows as 12345678, followed by what EepDatabase gives for the EEP
				// and its title.
				TextBlock_NewDevice.Text = string.Format("新しいデバイス: {0:X8}  {1}  {2}", device.Id,
					EepDatabase.ToEep(device.Rorg, device.Func, device.Type), EepDatabase.Default.GetTitle(device.Rorg, device.Func, device.Type));
			}
		}
	}
}
