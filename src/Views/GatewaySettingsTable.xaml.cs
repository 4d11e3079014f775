using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Controls;
using Firvena.Gateway.EnOcean;

namespace EnOceanTools.Views
{
	public partial class GatewaySettingsTable
		: UserControl, INotifyPropertyChanged
	{
		/// <summary>
		/// Wraps the gateway values shown in the settings view; all of its properties are strings
		/// for display.
		/// </summary>
		private GatewaySettingsView gatewaySettings;
		/// <summary>
		/// ObservableCollection, so changes to the setting lines reach the ItemsControl binding.
		/// </summary>
		private ObservableCollection<string> settingsStrings;
		private PropertyChangedEventHandler propertyChangedHandler;

		public GatewaySettingsView GatewaySettings { get; set; }
		public ObservableCollection<string> SettingsStrings { get; set; }

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Read-only projection of the gateway state: properties have private setters and are
		/// filled only inside this class.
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

			/// <summary>
			/// Version and interface fields are plain text, so comparing them means parsing first.
			/// </summary>
			public string SWVersion { get; private set; }
			public string HWVersion { get; private set; }
			public string Transceiver { get; private set; }
			public string RS485 { get; private set; }
			public string RS232 { get; private set; }
			public string USB { get; private set; }
			/// <summary>
			/// Command and CommandResult are kept side by side so a result can be shown next to the
			/// command that produced it.
			/// </summary>
			public string Command { get; private set; }
			public string CommandResult { get; private set; }
			public string Repeater { get; private set; }
			public string LearnMode { get; private set; }
			public string CrcSwitch { get; private set; }
			public string NewDevice { get; private set; }
		}
	}
}
