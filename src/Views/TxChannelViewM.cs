/*
 * A tree-node view model for one tx channel. It keeps the channel data and copies the label,
 * destination ID, profile code, title, image and seven values from it into bindable properties.
 * Update repeats that copy whenever its owner calls it and raises one notification for all
 * properties, so bound views redraw the whole node together.
 */
using System.ComponentModel;
using Firvena.Gateway;
using Firvena.Gateway.EnOcean;
using Firvena.Gateway.EnOcean.Modbus;
using Firvena.Gateway.EnOcean.Modbus.EnOcModbus;
using EnOceanTools.Resources;

namespace EnOceanTools.Views
{
	public class TxChannelViewM
		: TreeViewItemBase, INotifyPropertyChanged
	{
		private readonly Firvena.Gateway.IInterpretedEnOceanModbusGateway gateway;
		private readonly Firvena.Gateway.EnOcean.Modbus.EnOcModbus.TxChannel channelData;
		private int channel;
		private string label;
		private string eep;
		private string eepImage;
		private string eepTitle;
		private Firvena.Gateway.EnOcean.Modbus.EnOcModbus.Value value1;
		private Firvena.Gateway.EnOcean.Modbus.EnOcModbus.Value value2;
		private Firvena.Gateway.EnOcean.Modbus.EnOcModbus.Value value3;
		private Firvena.Gateway.EnOcean.Modbus.EnOcModbus.Value value4;
		private Firvena.Gateway.EnOcean.Modbus.EnOcModbus.Value value5;
		private Firvena.Gateway.EnOcean.Modbus.EnOcModbus.Value value6;
		private Firvena.Gateway.EnOcean.Modbus.EnOcModbus.Value value7;

		public Firvena.Gateway.EnOcean.Modbus.EnOcModbus.TxChannel ChannelData { get; }
		public int Channel { get; protected set; }
		public string Label { get; private set; }
		public string DestinationID { get; set; }
		public string Eep { get; private set; }
		public string EepImage { get; private set; }
		public string EepTitle { get; private set; }
		public Firvena.Gateway.EnOcean.Modbus.EnOcModbus.Value V1I { get; private set; }
		public Firvena.Gateway.EnOcean.Modbus.EnOcModbus.Value V2I { get; private set; }
		public Firvena.Gateway.EnOcean.Modbus.EnOcModbus.Value V3I { get; private set; }
		public Firvena.Gateway.EnOcean.Modbus.EnOcModbus.Value V4I { get; private set; }
		public Firvena.Gateway.EnOcean.Modbus.EnOcModbus.Value V5I { get; private set; }
		public Firvena.Gateway.EnOcean.Modbus.EnOcModbus.Value V6I { get; private set; }
		public Firvena.Gateway.EnOcean.Modbus.EnOcModbus.Value V7I { get; private set; }

		public TxChannelViewM(TxChannel channelData)
		{
			this.channelData = channelData;
			ChannelData = channelData;
			// The channel number is set once here; later Updates leave it unchanged.
			Channel = channelData.Number;
			Update();
		}

		public void Update()
		{
			Label = ChannelData.Label;
			// Formatted as eight upper-case hex digits, so a destination of 4096 shows as
			// 00001000.
			DestinationID = ChannelData.DestinationId.ToString("X8");
			// The code comes from the three numbers, while the title and image come from the
			// shared database on each Update; the image can be null when the profile has no
			// picture.
			Eep = EepDatabase.ToEep(ChannelData.Rorg, ChannelData.Func, ChannelData.Type);
			EepTitle = EepDatabase.Default.GetTitle(ChannelData.Rorg, ChannelData.Func, ChannelData.Type);
			EepImage = EepDatabase.Default.GetImage(ChannelData.Rorg, ChannelData.Func, ChannelData.Type);
			// Values must hold at least seven entries; indexes 0 to 6 become V1I to V7I.
			V1I = ChannelData.Values[0];
			V2I = ChannelData.Values[1];
			V3I = ChannelData.Values[2];
			V4I = ChannelData.Values[3];
			V5I = ChannelData.Values[4];
			V6I = ChannelData.Values[5];
			V7I = ChannelData.Values[6];
			// Passing null raises a single change notification that covers all properties.
			OnPropertyChanged(null);
		}
	}
}
