/*
 * Settings for the serial link and for the layout of two windows. PortName, BaudRate, DataBits,
 * Parity, StopBits, SlaveAddress and IsUsb are the values CommSettingWindow edits. The Main* and
 * Editor* groups hold position, size, window state, splitter lengths, expander states and tab
 * index. Callers set values and then call Save, as CommSettingWindow does when it closes.
 */
using System.Windows;

namespace EnOceanTools
{
    /// <summary>設定 IO を提供するインターフェイスです．</summary>
    public interface IMySettings
    {
        int BaudRate { get; set; }
        int DataBits { get; set; }
        bool EditorExpander1 { get; set; }
        bool EditorExpander2 { get; set; }
        bool EditorExpander3 { get; set; }
        double EditorHeight { get; set; }
        double EditorLeft { get; set; }
        /// <summary>
        /// GridLength values keep both pixel and star sizes of the split rows or columns.
        /// </summary>
        GridLength EditorSplit1_1 { get; set; }
        GridLength EditorSplit1_2 { get; set; }
        GridLength EditorSplit2_1 { get; set; }
        GridLength EditorSplit2_2 { get; set; }
        int EditorTabIndex { get; set; }
        double EditorTop { get; set; }
        double EditorWidth { get; set; }
        WindowState EditorWindowState { get; set; }
        bool IsUsb { get; set; }
        bool MainExpander1 { get; set; }
        bool MainExpander2 { get; set; }
        bool MainExpander3 { get; set; }
        double MainHeight { get; set; }
        double MainLeft { get; set; }
        GridLength MainSplit1_1 { get; set; }
        GridLength MainSplit1_2 { get; set; }
        GridLength MainSplit2_1 { get; set; }
        GridLength MainSplit2_2 { get; set; }
        int MainTabIndex { get; set; }
        double MainTop { get; set; }
        double MainWidth { get; set; }
        WindowState MainWindowState { get; set; }
        System.IO.Ports.Parity Parity { get; set; }
        string PortName { get; set; }
        /// <summary>
        /// CommSettingWindow offers 1 to 247 for this byte.
        /// </summary>
        byte SlaveAddress { get; set; }
        System.IO.Ports.StopBits StopBits { get; set; }

        void Save();
    }
}
