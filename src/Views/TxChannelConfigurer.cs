using Firvena.Gateway.EnOcean.Modbus.EnOcModbus;

namespace EnOceanTools.Views
{
	/// <summary>
	/// Edits the label, destination ID and EEP of the first selected Tx channel.
	/// </summary>
	public class TxChannelConfigurer : ChannelConfigurer
	{
		public TxChannelConfigurer(ISelectedChannelListener listener) : base(listener, "送信先 ID")
		{
		}

		protected override Channel GetChannel(int number) { return Gateway.TxChannels[number - 1]; }
		protected override uint GetId(Channel channel) { return ((TxChannel)channel).DestinationId; }
		protected override void SetId(Channel channel, uint id) { ((TxChannel)channel).DestinationId = id; }
	}
}
