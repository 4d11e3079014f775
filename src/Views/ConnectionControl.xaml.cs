/*
 * A connection panel for picking a serial port, connecting, disconnecting and rescanning ports
 * through the application's shared communicator and settings. Several panels can exist at once,
 * and a static event links the loaded ones. When the connection state changes, every panel
 * re-enables or disables its port box and commands and shows the port from the settings. Panels
 * subscribe on Loaded and unsubscribe on Unloaded, so an unloaded panel is held by neither the
 * static event nor the communicator.
 */
using System;
using System.IO.Ports;
using System.Windows.Controls;
using EnOceanTools;
using EnOceanTools.Communication;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Input;

namespace EnOceanTools.Views
{
	/// <summary>
	/// Interaction logic for ConnectionControl.xaml
	/// </summary>
	public partial class ConnectionControl : UserControl
	{
		/// <summary>
		/// Static, so one notification reaches every loaded panel, not only the one that received
		/// it.
		/// </summary>
		private static EventHandler<EventArgs> connectionStateChanged;
		private readonly ICommunicator communicator;
		private readonly IMySettings settings;
		/// <summary>
		/// Copied from the communicator on each state change and read by the commands' CanExecute.
		/// </summary>
		private bool isConnected;

		public bool CanConnectAppereance { get; set; }

		public ConnectionControl()
		{
			InitializeComponent();
			communicator = App.CurrentApp.Communicator;
			settings = App.CurrentApp.SettingsProvider;
			UpdatePorts();
			ComboBox_Ports.SelectionChanged += (s, e) =>
			{
				// Only a port other than the setting's is written: each write reconnects an open link.
				if (ComboBox_Ports.SelectedItem is string portName && portName != settings.PortName)
				{
					settings.PortName = portName;
				}
			};
			CommandBindings.Add(new CommandBinding(CustomCommands.Connect, async (s, e) => await Connect(), (s, e) => e.CanExecute = !isConnected));
			CommandBindings.Add(new CommandBinding(CustomCommands.Disconnect, (s, e) => communicator.Disconnect(), (s, e) => e.CanExecute = isConnected));
			CommandBindings.Add(new CommandBinding(CustomCommands.UpdatePorts, (s, e) => UpdatePorts(), (s, e) => e.CanExecute = !isConnected));
			Loaded += (s, e) =>
			{
				connectionStateChanged += OnConnectionStateChanged;
				communicator.PropertyChanged += OnCommunicatorPropertyChanged;
				// Called once on load so the panel shows the current state before any change
				// arrives.
				OnConnectionStateChanged(this, EventArgs.Empty);
			};
			Unloaded += (s, e) =>
			{
				connectionStateChanged -= OnConnectionStateChanged;
				communicator.PropertyChanged -= OnCommunicatorPropertyChanged;
			};
		}

		private async Task Connect()
		{
			try
			{
				await communicator.EnsureConnected();
			}
			catch (Exception)
			{
				// The communicator's status shows the error.
			}
		}

		private void UpdatePorts()
		{
			ComboBox_Ports.ItemsSource = SerialPort.GetPortNames();
			// A saved port that no longer exists is not in the list, so nothing is selected.
			ComboBox_Ports.SelectedItem = settings.PortName;
		}

		private void OnCommunicatorPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == nameof(ICommunicator.IsConnected))
			{
				Dispatcher.BeginInvoke(new Action(() => connectionStateChanged?.Invoke(this, EventArgs.Empty)));
			}
		}

		/// <summary>
		/// Every control follows the communicator and the port setting that any of them changed.
		/// </summary>
		private void OnConnectionStateChanged(object sender, EventArgs e)
		{
			isConnected = communicator.IsConnected;
			CanConnectAppereance = !isConnected;
			ComboBox_Ports.IsEnabled = CanConnectAppereance;
			ComboBox_Ports.SelectedItem = settings.PortName;
			CommandManager.InvalidateRequerySuggested();
		}
	}
}
