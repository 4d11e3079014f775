using Firvena.Gateway;
using Firvena.Gateway.EnOcean.Modbus.EnOcModbus;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;

namespace EnOceanTools.Views
{
	/// <summary>
	/// Edits the label, destination ID and EEP of the first selected Tx channel.
	/// </summary>
	public partial class TxChannelConfigurer : UserControl, IChannelEditor
	{
		private IInterpretedEnOceanModbusGateway gateway;
		/// <summary>
		/// Set while the fields are filled from the channel, so that is not taken as an edit.
		/// </summary>
		private bool loading;

		public ISelectedChannelListener SelectedChannelListener { get; }
		public bool IsEditing { get; private set; }
		public event EventHandler EditingStarted;
		public event EventHandler EditingStopped;

		public TxChannelConfigurer(ISelectedChannelListener listener)
		{
			InitializeComponent();
			SelectedChannelListener = listener;
			SelectedChannelListener.SelectionChanged += (sender, e) => Reload();
			Load();
		}

		public IInterpretedEnOceanModbusGateway Gateway
		{
			get { return gateway; }
			set
			{
				if (gateway != null)
					gateway.DataRefreshed -= Gateway_DataRefreshed;
				gateway = value;
				if (gateway != null)
					gateway.DataRefreshed += Gateway_DataRefreshed;
				Reload();
			}
		}

		private TxChannel Channel
		{
			get { return Gateway != null && SelectedChannelListener.Count > 0 ? Gateway.TxChannels[SelectedChannelListener.FirstSelectedChannel - 1] : null; }
		}

		private void Gateway_DataRefreshed(object sender, DataRefreshedEventArgs e)
		{
			Dispatcher.BeginInvoke(new Action(() => { if (!IsEditing) Load(); }));
		}

		private void Load()
		{
			var channel = Channel;
			IsEnabled = channel != null;
			if (channel == null)
				return;
			loading = true;
			TextBox_Label.Text = channel.Label;
			TextBox_Id.Text = channel.DestinationId.ToString("X8");
			EepSelector_Eep.SetEep(channel.Rorg, channel.Func, channel.Type);
			loading = false;
		}

		private void Reload()
		{
			Load();
			SetEditing(false);
		}

		private void SetEditing(bool editing)
		{
			if (IsEditing == editing)
				return;
			IsEditing = editing;
			Button_Apply.IsEnabled = Button_Cancel.IsEnabled = editing;
			(editing ? EditingStarted : EditingStopped)?.Invoke(this, EventArgs.Empty);
		}

		private void Edited(object sender, RoutedEventArgs e)
		{
			if (!loading)
				SetEditing(true);
		}

		private void Button_Apply_Click(object sender, RoutedEventArgs e)
		{
			uint id;
			if (!uint.TryParse(TextBox_Id.Text, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out id))
			{
				MessageBox.Show("The destination ID must be 1 to 8 hex digits.", "EnOceanTools", MessageBoxButton.OK, MessageBoxImage.Warning);
				return;
			}
			var channel = Channel;
			channel.Label = TextBox_Label.Text;
			channel.DestinationId = id;
			channel.Rorg = (byte)EepSelector_Eep.Rorg;
			channel.Func = (byte)EepSelector_Eep.Func;
			channel.Type = (byte)EepSelector_Eep.Type;
			SetEditing(false);
			Gateway.CommitChanges();
		}

		private void Button_Cancel_Click(object sender, RoutedEventArgs e)
		{
			Reload();
		}
	}
}
