using System.Diagnostics.CodeAnalysis;
using System.IO.Ports;
using System.Windows;
using EnOceanTools.Communication;

namespace EnOceanTools.Views
{
    [SuppressMessage("Design", "CA1001:互換性のないフィールドを保有している型", Justification = "実体は xaml")]
    public partial class CommSettingWindow : Window
    {
        /// <summary>
        /// Baud rates offered in the combo box, in ascending order.
        /// </summary>
        static int[] baudRates = {1200, 2400, 4800, 9600, 19200, 38400, 57600, 74880, 115200};
        /// <summary>
        /// Values offered in the data bits combo box; 6 is not among them.
        /// </summary>
        static int[] dataBits = {8, 7, 5};
        /// <summary>
        /// StopBits.None is left out, so the combo box never offers it.
        /// </summary>
        static StopBits[] stopBits = {StopBits.One, StopBits.OnePointFive, StopBits.Two};
        readonly ICommunicator communicator;
        readonly IMySettings settings;
    }
}
