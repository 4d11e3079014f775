using System.Collections.Generic;
using System.Linq;
using Firvena.Gateway;

namespace EnOceanTools.Views
{
	/// <summary>
	/// A device is one EnOcean ID: the receive channels with that sender ID and the transmit
	/// channels with that destination ID are its child nodes.
	/// </summary>
	public class DeviceViewM : TreeViewItemBase
	{
		public DeviceViewM(IInterpretedEnOceanModbusGateway gateway, uint id)
		{
			ID = id.ToString("X8");
			Channels = gateway.RxChannels.Where(c => c.SenderId == id).Select(c => (TreeViewItemBase)new RxChannelViewM(c))
				.Concat(gateway.TxChannels.Where(c => c.DestinationId == id).Select(c => new TxChannelViewM(c))).ToList();
		}

		public string ID { get; }
		public IReadOnlyList<TreeViewItemBase> Channels { get; }

		public void Update()
		{
			foreach (var node in Channels.OfType<RxChannelViewM>())
			{
				node.Update();
			}
			foreach (var node in Channels.OfType<TxChannelViewM>())
			{
				node.Update();
			}
		}
	}
}
