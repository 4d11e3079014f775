using System.ComponentModel;
using System.Configuration;
using System.Diagnostics.CodeAnalysis;

namespace EnOceanTools.Communication
{
	public abstract partial class Communicator : ICommunicator, INotifyPropertyChanged
	{
		/// <summary>
		/// Subclasses open and close the actual link here.
		/// </summary>
		protected abstract void InitConnection();
		protected abstract void FinalizeConnection();
		/// <summary>
		/// Called when a connection setting changes, so the subclass can react, for example by
		/// reconnecting.
		/// </summary>
		protected abstract void OnSettingsChanged(object sender, PropertyChangedEventArgs e);
		protected ApplicationSettingsBase SettingsProvider
		{
			get;
		}
		
		/// <summary>
		/// Tx, Rx and error counts, with their current status, kept with lockObject, which guards
		/// shared connection state.
		/// </summary>
		public CommCounters Counters
		{
			get;
			private set;
		}

		public bool IsConnected
		{
			get;
			private set;
		}

		public ConnectionInfo Status
		{
			get;
			private set;
		}

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Separate events report status changes and disconnects for listeners that do not use
		/// PropertyChanged.
		/// </summary>
		public event ConnectedEventHandler StatusChanged;
		public event DisconnectedEventHandler OnDisconnected;

		private readonly object lockObject;
		private CommCounters counters;
		private bool isConnected;
		private bool isDisposed;
		private ConnectionInfo status;
		private readonly ApplicationSettingsBase settingsProvider;
		private PropertyChangedEventHandler propertyChanged;
		private ConnectedEventHandler statusChanged;
		private DisconnectedEventHandler onDisconnected;
	
		public System.Threading.Tasks.Task ConnectAsync() { throw new System.NotImplementedException(); }
		public void Disconnect() { }
}
}
