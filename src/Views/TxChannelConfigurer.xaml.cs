using System;
using System.Windows.Controls;

namespace EnOceanTools.Views
{
	public partial class TxChannelConfigurer : UserControl, IChannelEditor
	{
		public ISelectedChannelListener SelectedChannelListener { get; }
		public bool IsEditing { get; }
		public event EventHandler EditingStarted;
		public event EventHandler EditingStopped;
	}
}
