using Firvena.Gateway.EnOcean.Modbus.EnOcModbus;

namespace EnOceanTools.Views
{
	/// <summary>
	/// Edits the label, sender ID and EEP of the first selected Rx channel.
	/// </summary>
	public class RxChannelConfigurer : ChannelConfigurer
	{
		public RxChannelConfigurer(ISelectedChannelListener listener) : base(listener, "送信元 ID")
		{
		}

		protected override Channel GetChannel(int number) { return Gateway.RxChannels[number - 1]; }
		protected override uint GetId(Channel channel) { return ((RxChannel)channel).SenderId; }
		protected override void SetId(Channel channel, uint id) { ((RxChannel)channel).SenderId = id; }
	}
}
