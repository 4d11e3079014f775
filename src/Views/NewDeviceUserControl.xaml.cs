using System.Windows.Controls;

namespace EnOceanTools.Views
{
	public partial class NewDeviceUserControl : UserControl
	{
	}
}
