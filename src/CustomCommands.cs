/*
 * Declares the routed UI commands shared across the application. Each one has a Japanese display
 * text, its field name as command name, and an owner type. File and document commands are owned by
 * MainWindow, editing commands by IEditingTarget, and exit, connection, settings, template editor,
 * manual and port refresh by Window1. The Text also serves as a window caption, as
 * CommSettingWindow uses CommunicationSettings.Text for its title.
 */
using System.Windows.Input;
using EnOceanTools.Views;

namespace EnOceanTools
{
    public static class CustomCommands
    {
        public static readonly RoutedUICommand NewFile = new("新規作成", nameof(NewFile), typeof(MainWindow));
        public static readonly RoutedUICommand OpenFile = new("ファイルを開く", nameof(OpenFile), typeof(MainWindow));
        public static readonly RoutedUICommand OpenInEditor = new("エディタで開く", nameof(OpenInEditor), typeof(MainWindow));
        public static readonly RoutedUICommand SaveFile = new("ファイルを保存", nameof(SaveFile), typeof(MainWindow));
        public static readonly RoutedUICommand SaveAs = new("名前を付けて保存", nameof(SaveAs), typeof(MainWindow));
        /// <summary>
        /// Exit stands with the file commands but is owned by Window1, like the connection and tool
        /// commands below.
        /// </summary>
        public static readonly RoutedUICommand Exit = new("終了", nameof(Exit), typeof(Window1));

        /// <summary>
        /// These six match IEditingTarget one to one: each command has a Can* property and a method
        /// of the same name there.
        /// </summary>
        public static readonly RoutedUICommand Undo = new("元に戻す", nameof(Undo), typeof(IEditingTarget));
        public static readonly RoutedUICommand Redo = new("やり直す", nameof(Redo), typeof(IEditingTarget));
        public static readonly RoutedUICommand Copy = new("コピー", nameof(Copy), typeof(IEditingTarget));
        public static readonly RoutedUICommand Cut = new("切り取り", nameof(Cut), typeof(IEditingTarget));
        public static readonly RoutedUICommand Paste = new("貼り付け", nameof(Paste), typeof(IEditingTarget));
        public static readonly RoutedUICommand Delete = new("削除", nameof(Delete), typeof(IEditingTarget));

        /// <summary>
        /// Connect and Disconnect pair with ICommunicator.ConnectAsync and Disconnect;
        /// CommunicationSettings names the serial settings dialog.
        /// </summary>
        public static readonly RoutedUICommand Connect = new("接続", nameof(Connect), typeof(Window1));
        public static readonly RoutedUICommand Disconnect = new("切断", nameof(Disconnect), typeof(Window1));
        public static readonly RoutedUICommand CommunicationSettings = new("通信設定", nameof(CommunicationSettings), typeof(Window1));
        public static readonly RoutedUICommand ShowSettings = new("設定", nameof(ShowSettings), typeof(Window1));

        public static readonly RoutedUICommand TemplateEditor = new("テンプレートエディタ", nameof(TemplateEditor), typeof(Window1));

        public static readonly RoutedUICommand ShowManual = new("ヘルプ", nameof(ShowManual), typeof(Window1));
        public static readonly RoutedUICommand UpdatePorts = new("シリアルポート再取得",nameof(UpdatePorts), typeof(Window1));
    }
}
