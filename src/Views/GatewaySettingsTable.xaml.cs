/*
 * Shows the gateway's status settings as label-and-value text lines and passes the same gateway to
 * a nested settings control. On each DataRefreshed event, posted to the UI thread, a new snapshot
 * of the settings is taken as strings and the lines are rebuilt from it. The nested control then
 * rereads its settings. Finally, one PropertyChanged notification updates every binding.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Controls;
using Firvena.Gateway;
using Firvena.Gateway.EnOcean;

namespace EnOceanTools.Views
{
	public partial class GatewaySettingsTable
		: UserControl, INotifyPropertyChanged
	{
		private GatewaySettingsView gatewaySettings;
		private ObservableCollection<string> settingsStrings;
		private PropertyChangedEventHandler propertyChangedHandler;

		public GatewaySettingsView GatewaySettings { get; set; }
		public ObservableCollection<string> SettingsStrings { get; set; }

		public event PropertyChangedEventHandler PropertyChanged;

		private IInterpretedEnOceanModbusGateway gateway;

		public GatewaySettingsTable()
		{
			InitializeComponent();
			DataContext = this;
		}

		public IInterpretedEnOceanModbusGateway Gateway
		{
			get { return gateway; }
			set
			{
				// Unsubscribing from the previous gateway first stops a replaced gateway from
				// refreshing this table.
				if (gateway != null)
				{
					gateway.DataRefreshed -= Gateway_DataRefreshed;
				}
				gateway = value;
				// The nested control gets the gateway before UpdateSettings, which asks it to read
				// its settings.
				UserControl_GatewaySettings.Gateway = value;
				UpdateSettings();
				gateway.DataRefreshed += Gateway_DataRefreshed;
			}
		}

		private void Gateway_DataRefreshed(object sender, DataRefreshedEventArgs e)
		{
			Dispatcher.BeginInvoke(new Action(UpdateSettings));
		}

		private void UpdateSettings()
		{
			var g = GatewaySettings = new GatewaySettingsView(gateway);
			SettingsStrings = new ObservableCollection<string>
			{
				"SW バージョン: " + g.SWVersion, "HW バージョン: " + g.HWVersion, "トランシーバ: " + g.Transceiver,
				"RS485: " + g.RS485, "RS232: " + g.RS232, "USB: " + g.USB, "リピータ: " + g.Repeater,
				"ラーンモード: " + g.LearnMode, "CRC スイッチ: " + g.CrcSwitch, "コマンド: " + g.Command,
				"コマンド結果: " + g.CommandResult, "新しいデバイス: " + g.NewDevice
			};
			UserControl_GatewaySettings.ReadSettings();
			// An empty property name means that all properties changed, which covers both
			// GatewaySettings and SettingsStrings.
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(string.Empty));
		}

		/// <summary>
		/// A snapshot: every value is turned into text once in the constructor, so later gateway
		/// changes need a new instance.
		/// </summary>
		public class GatewaySettingsView
		{
			private readonly Firvena.Gateway.IInterpretedEnOceanModbusGateway gateway;
			private string swVersion;
			private string hwVersion;
			private string transceiver;
			private string rs485;
			private string rs232;
			private string usb;
			private string command;
			private string commandResult;
			private string repeater;
			private string learnMode;
			private string crcSwitch;
			private string newDevice;

			public GatewaySettingsView(IInterpretedEnOceanModbusGateway gateway)
			{
				this.gateway = gateway;
				var settings = gateway.Settings;
				SWVersion = settings.SwVersion.ToString();
				HWVersion = settings.HwVersion.ToString();
				Transceiver = settings.Transceiver.ToString();
				RS485 = settings.Rs485.ToString();
				RS232 = settings.Rs232.ToString();
				USB = settings.Usb.ToString();
				Command = settings.Command.ToString();
				CommandResult = settings.CommandResult.ToString();
				Repeater = settings.Repeater.ToString();
				LearnMode = settings.LearnMode.ToString();
				CrcSwitch = settings.CrcSwitch.ToString();
				// With no new device the text is empty; otherwise the ID is eight upper-case hex
				// digits, so 0x1A2B gives 00001A2B.
				NewDevice = settings.NewDevice == null ? "" : settings.NewDevice.Id.ToString("X8");
			}

			public string SWVersion { get; private set; }
			public string HWVersion { get; private set; }
			public string Transceiver { get; private set; }
			public string RS485 { get; private set; }
			public string RS232 { get; private set; }
			public string USB { get; private set; }
			public string Command { get; private set; }
			public string CommandResult { get; private set; }
			public string Repeater { get; private set; }
			public string LearnMode { get; private set; }
			public string CrcSwitch { get; private set; }
			public string NewDevice { get; private set; }
		}
	}
}
