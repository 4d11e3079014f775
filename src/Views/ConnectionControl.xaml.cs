using System;
using System.IO.Ports;
using System.Windows.Controls;
using EnOceanTools;
using EnOceanTools.Communication;
using System.Runtime.CompilerServices;

namespace EnOceanTools.Views
{
	/// <summary>
	/// Interaction logic for ConnectionControl.xaml
	/// </summary>
	public partial class ConnectionControl : UserControl
	{
		/// <summary>
		/// Static, so every ConnectionControl instance shares the same set of subscribers.
		/// </summary>
		private static EventHandler<EventArgs> connectionStateChanged;
		private readonly ICommunicator communicator;
		private readonly IMySettings settings;
		/// <summary>
		/// Local flag for the connection state; it is kept apart from the communicator itself.
		/// </summary>
		private bool isConnected;

		public bool CanConnectAppereance { get; set; }
	}
}
