/*
 * Dialog for the serial link settings. Each combo box is filled from a fixed list, shows the
 * current setting and writes any new choice straight into the settings provider. The USB check box
 * writes its state on each click. All changes are saved once, when the window closes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.IO.Ports;
using System.Windows;
using System.Windows.Controls;
using EnOceanTools.Communication;

namespace EnOceanTools.Views
{
    [SuppressMessage("Design", "CA1001:互換性のないフィールドを保有している型", Justification = "実体は xaml")]
    public partial class CommSettingWindow : Window
    {
        /// <summary>
        /// Offered baud rates; a stored rate not in this list leaves the box with no selection.
        /// </summary>
        static int[] baudRates = {1200, 2400, 4800, 9600, 19200, 38400, 57600, 74880, 115200};
        static int[] dataBits = {8, 7, 5};
        static StopBits[] stopBits = {StopBits.One, StopBits.OnePointFive, StopBits.Two};
        readonly ICommunicator communicator;
        readonly IMySettings settings;

        public CommSettingWindow()
        {
            InitializeComponent();
            Title = CustomCommands.CommunicationSettings.Text;
            SizeToContent = SizeToContent.WidthAndHeight;
            communicator = App.CurrentApp.Communicator;
            settings = App.CurrentApp.SettingsProvider;
            CheckBox_IsUsb.Content = "USB";
            CheckBox_IsUsb.IsChecked = settings.IsUsb;
            CheckBox_IsUsb.Click += (s, e) => settings.IsUsb = CheckBox_IsUsb.IsChecked == true;
            Fill(ComboBox_BaudRate, baudRates, settings.BaudRate, v => settings.BaudRate = v);
            Fill(ComboBox_DataBits, dataBits, settings.DataBits, v => settings.DataBits = v);
            // Parity lists every value of the enum, unlike the fixed data bit and stop bit lists.
            Fill(ComboBox_Parity, Enum.GetValues<Parity>(), settings.Parity, v => settings.Parity = v);
            Fill(ComboBox_StopBits, stopBits, settings.StopBits, v => settings.StopBits = v);
            // Addresses 1 to 247, the Modbus unicast range, as bytes so they match the byte
            // setting.
            Fill(ComboBox_SlaveAddress, Enumerable.Range(1, 247).Select(a => (byte)a), settings.SlaveAddress, v => settings.SlaveAddress = v);
            Closed += (s, e) => settings.Save();
        }

        /// <summary>
        /// Offers the items, selects the current value and writes a choice back to the settings.
        /// </summary>
        static void Fill<T>(ComboBox comboBox, IEnumerable<T> items, T value, Action<T> write)
        {
            comboBox.ItemsSource = items;
            comboBox.SelectedItem = value;
            // The handler is attached after the first selection, so filling the box does not write
            // the current value back; it casts SelectedItem to T.
            comboBox.SelectionChanged += (s, e) => write((T)comboBox.SelectedItem);
        }
    }
}
