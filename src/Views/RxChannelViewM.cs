/*
 * A tree-node view model for one rx channel. It keeps the channel data and copies the label,
 * sender ID, profile code, title, image and six values from it into bindable properties. Update
 * repeats that copy and sends one notification that covers every property, so the node follows the
 * channel each time its owner calls Update.
 */
using System.ComponentModel;
using Firvena.Gateway;
using Firvena.Gateway.EnOcean;
using Firvena.Gateway.EnOcean.Modbus;
using Firvena.Gateway.EnOcean.Modbus.EnOcModbus;
using EnOceanTools.Resources;

namespace EnOceanTools.Views
{
	public class RxChannelViewM
		: TreeViewItemBase, INotifyPropertyChanged
	{
		private readonly EnOceanTools.Resources.EepDatabase eepDatabase;
		private readonly Firvena.Gateway.IInterpretedEnOceanModbusGateway gateway;
		private readonly Firvena.Gateway.EnOcean.Modbus.EnOcModbus.RxChannel channelData;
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

		public Firvena.Gateway.EnOcean.Modbus.EnOcModbus.RxChannel ChannelData { get; }
		public int Channel { get; protected set; }
		public string Label { get; private set; }
		public string SenderID { get; set; }
		public string Eep { get; private set; }
		public string EepImage { get; private set; }
		public string EepTitle { get; private set; }
		public Firvena.Gateway.EnOcean.Modbus.EnOcModbus.Value V1I { get; private set; }
		public Firvena.Gateway.EnOcean.Modbus.EnOcModbus.Value V2I { get; private set; }
		public Firvena.Gateway.EnOcean.Modbus.EnOcModbus.Value V3I { get; private set; }
		public Firvena.Gateway.EnOcean.Modbus.EnOcModbus.Value V4I { get; private set; }
		public Firvena.Gateway.EnOcean.Modbus.EnOcModbus.Value V5I { get; private set; }
		public Firvena.Gateway.EnOcean.Modbus.EnOcModbus.Value V6I { get; private set; }

		public RxChannelViewM(RxChannel channelData)
		{
			this.channelData = channelData;
			eepDatabase = EepDatabase.Default;
			ChannelData = channelData;
			// The channel number is fixed at construction; Update does not refresh it.
			Channel = channelData.Number;
			Update();
		}

		public void Update()
		{
			Label = ChannelData.Label;
			// X8 gives eight upper-case hex digits, so 255 becomes 000000FF.
			SenderID = ChannelData.SenderId.ToString("X8");
			// The profile code is formatted from the three numbers alone, while the title and
			// image are looked up in the database; the image can be null for a profile without a
			// picture.
			Eep = EepDatabase.ToEep(ChannelData.Rorg, ChannelData.Func, ChannelData.Type);
			EepTitle = eepDatabase.GetTitle(ChannelData.Rorg, ChannelData.Func, ChannelData.Type);
			EepImage = eepDatabase.GetImage(ChannelData.Rorg, ChannelData.Func, ChannelData.Type);
			// Values must hold at least six entries; indexes 0 to 5 become V1I to V6I.
			V1I = ChannelData.Values[0];
			V2I = ChannelData.Values[1];
			V3I = ChannelData.Values[2];
			V4I = ChannelData.Values[3];
			V5I = ChannelData.Values[4];
			V6I = ChannelData.Values[5];
			// A null property name tells bindings that every property changed at once.
			OnPropertyChanged(null);
		}
	}
}
