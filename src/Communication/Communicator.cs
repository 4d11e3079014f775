/*
 * Base class for a device link that tracks connection state and traffic counts and reports changes
 * to the UI. Subclasses supply InitConnection, FinalizeConnection and a settings-change handler.
 * ConnectAsync and Disconnect move Status through its states by calling SetStatus, which updates
 * Status and IsConnected together under a lock and then raises events. Subclasses call Count to
 * add traffic to the totals.
 */
using System;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;

namespace EnOceanTools.Communication
{
	public abstract partial class Communicator : ICommunicator, INotifyPropertyChanged
	{
		protected abstract void InitConnection();
		protected abstract void FinalizeConnection();
		protected abstract void OnSettingsChanged(object sender, PropertyChangedEventArgs e);
		protected ApplicationSettingsBase SettingsProvider
		{
			get;
		}
		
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

		/// <summary>
		/// The settings handler is subscribed here, so a subclass's OnSettingsChanged can be called
		/// for any settings change made after construction.
		/// </summary>
		protected Communicator(ApplicationSettingsBase settingsProvider)
		{
			lockObject = new object();
			SettingsProvider = settingsProvider;
			Counters = new CommCounters(0, 0, 0);
			Status = new ConnectionInfo(ConnectionStates.Disconnected);
			settingsProvider.PropertyChanged += OnSettingsChanged;
		}

		/// <summary>
		/// Opens the link on a background task; a failure leaves Status at Error and is passed on.
		/// </summary>
		public async Task ConnectAsync()
		{
			SetStatus(new ConnectionInfo(ConnectionStates.Connecting));
			try
			{
				// InitConnection runs on a thread-pool thread so a slow open does not block the
				// caller; its exception comes back through the await.
				await Task.Run(InitConnection);
			}
			catch (Exception ex)
			{
				SetStatus(new ConnectionInfo(ConnectionStates.Error, ex.Message));
				throw;
			}
			// This is reached only when InitConnection returned normally, so Connected is never
			// reported after a failed open.
			SetStatus(new ConnectionInfo(ConnectionStates.Connected));
		}

		public void Disconnect()
		{
			SetStatus(new ConnectionInfo(ConnectionStates.Disconnecting));
			// If FinalizeConnection throws, Status stays at Disconnecting and OnDisconnected is
			// not raised.
			FinalizeConnection();
			SetStatus(new ConnectionInfo(ConnectionStates.Disconnected));
			OnDisconnected?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// Adds to the counts; Counters gets a new instance.
		/// </summary>
		protected void Count(int tx, int rx, int err)
		{
			// The lock makes the read-add-replace step atomic against other Count and SetStatus
			// calls. For example, counts (3, 2, 0) plus Count(1, 0, 1) give (4, 2, 1).
			lock (lockObject)
			{
				Counters = new CommCounters(Counters.Tx + tx, Counters.Rx + rx, Counters.Err + err);
			}
			RaisePropertyChanged(nameof(Counters));
		}

		private void SetStatus(ConnectionInfo newStatus)
		{
			lock (lockObject)
			{
				Status = newStatus;
				// IsConnected is true only for the Connected state; Connecting, Disconnecting and
				// Error all count as not connected.
				IsConnected = newStatus.ConnectionState == ConnectionStates.Connected;
			}
			// Events are raised after the lock is released, so handlers that read Status or call
			// back into this object do not run while the lock is held.
			RaisePropertyChanged(nameof(Status));
			RaisePropertyChanged(nameof(IsConnected));
			StatusChanged?.Invoke(this, EventArgs.Empty);
		}

		private void RaisePropertyChanged(string propertyName)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
