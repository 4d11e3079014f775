using System.Windows.Controls;

namespace EnOceanTools.Views
{
	public partial class RxChannelsRawTable : UserControl
	{
	}
}
