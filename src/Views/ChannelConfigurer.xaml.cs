/*
 * Binds a label, ID and EEP form to the channel whose 1-based number is the listener's first
 * selection, with a subclass mapping that number and the ID field onto an Rx or Tx channel. The
 * fields reload when the selection or gateway changes, and after a gateway refresh unless an edit
 * is pending. A change routed to Edited starts an edit, which enables Apply and Cancel and raises
 * EditingStarted. Apply writes the fields into the channel and calls CommitChanges, and Cancel
 * reloads.
 */
using Firvena.Gateway;
using Firvena.Gateway.EnOcean.Modbus.EnOcModbus;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;

namespace EnOceanTools.Views
{
	/// <summary>
	/// Edits the label, ID and EEP of the first selected channel; RxChannelConfigurer and
	/// TxChannelConfigurer say which channel and which ID.
	/// </summary>
	public abstract partial class ChannelConfigurer : UserControl, IChannelEditor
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

		protected ChannelConfigurer(ISelectedChannelListener listener, string idLabel)
		{
			InitializeComponent();
			// Hooked in code: from XAML, the loader would need Edited's exact
			// SelectionChangedEventHandler signature.
			EepSelector_Eep.SelectionChanged += Edited;
			TextBlock_Id.Text = idLabel;
			SelectedChannelListener = listener;
			SelectedChannelListener.SelectionChanged += (sender, e) => Reload();
			Load();
		}

		public IInterpretedEnOceanModbusGateway Gateway
		{
			get { return gateway; }
			set
			{
				// The old gateway is unhooked so its refreshes stop reloading this control; a null
				// gateway leaves the control disabled after Reload.
				if (gateway != null)
				{
					gateway.DataRefreshed -= Gateway_DataRefreshed;
				}
				gateway = value;
				if (gateway != null)
				{
					gateway.DataRefreshed += Gateway_DataRefreshed;
				}
				Reload();
			}
		}

		/// <summary>
		/// The channel with the given 1-based number.
		/// </summary>
		protected abstract Channel GetChannel(int number);
		protected abstract uint GetId(Channel channel);
		protected abstract void SetId(Channel channel, uint id);

		private Channel Channel
		{
			// Null with no gateway or an empty selection; a selection of channel 3 in the Rx
			// subclass gives RxChannels[2].
			get { return Gateway != null && SelectedChannelListener.Count > 0 ? GetChannel(SelectedChannelListener.FirstSelectedChannel) : null; }
		}

		private void Gateway_DataRefreshed(object sender, DataRefreshedEventArgs e)
		{
			// The reload is queued on the control's dispatcher and skipped while an edit is
			// pending, so unapplied input is not overwritten.
			Dispatcher.BeginInvoke(new Action(() =>
			{
				if (!IsEditing)
				{
					Load();
				}
			}));
		}

		private void Load()
		{
			var channel = Channel;
			IsEnabled = channel != null;
			if (channel == null)
			{
				return;
			}
			loading = true;
			TextBox_Label.Text = channel.Label;
			// Eight hex digits: ID 0x1A2B shows as 00001A2B, the form Apply parses back.
			TextBox_Id.Text = GetId(channel).ToString("X8");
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
			{
				return;
			}
			IsEditing = editing;
			Button_Apply.IsEnabled = Button_Cancel.IsEnabled = editing;
			(editing ? EditingStarted : EditingStopped)?.Invoke(this, EventArgs.Empty);
		}

		private void Edited(object sender, RoutedEventArgs e)
		{
			if (!loading)
			{
				SetEditing(true);
			}
		}

		private void Button_Apply_Click(object sender, RoutedEventArgs e)
		{
			uint id;
			// Empty text, non-hex characters or a value over uint's range fail here and leave the
			// edit pending.
			if (!uint.TryParse(TextBox_Id.Text, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out id))
			{
				MessageBox.Show("ID は 1～8 桁の 16 進数です。", "EnOceanTools", MessageBoxButton.OK, MessageBoxImage.Warning);
				return;
			}
			var channel = Channel;
			channel.Label = TextBox_Label.Text;
			SetId(channel, id);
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
