namespace EnOceanTools.Views
{
	public class DeviceViewM : TreeViewItemBase
	{
	}
}
