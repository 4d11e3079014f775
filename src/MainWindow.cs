/*
 * Shows a gateway document in either a main window or an editor window (isEditor). It passes one
 * gateway content object to the channel tables, the device tree, the settings table and the
 * telegram log. Channel selections from those views go through two shared listeners into a
 * configuration pane. Commands are bound in one place, and all of them are disabled while an
 * upload runs. In the main window, each connection change cancels any poll loop, and a successful
 * connect starts a new one. Window size, position, tab and splitter sizes are restored from
 * settings and saved back under a per-kind prefix.
 */
using System;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Win32;
using EnOceanTools.About;
using Firvena.Gateway;
using EnOceanTools.Data;
using EnOceanTools.Communication;
using EnOceanTools.Views;


namespace EnOceanTools
{
	public partial class MainWindow : Window
	{
		/// <summary>
		/// Which pair exists depends on isEditor: editors get the configurers and main windows get
		/// the interpreters; the other pair stays null.
		/// </summary>
		private readonly RxChannelConfigurer rxChannelConfigurer;
		private readonly RxChannelInterpreter rxChannelInterpreter;
		private readonly TxChannelConfigurer txChannelConfigurer;
		private readonly TxChannelInterpreter txChannelInterpreter;
		/// <summary>
		/// Each listener is shared by every view that can select an rx (or tx) channel, so a
		/// selection in a table or in the device tree opens the same pane.
		/// </summary>
		private readonly SelectedChannelListener rxSelectedChannelListener;
		private readonly SelectedChannelListener txSelectedChannelListener;
		private Action pendingAction;
		private IEditingTarget editingTarget;
		/// <summary>
		/// Cancels the running Poll loop; a new source replaces it at each connect.
		/// </summary>
		private CancellationTokenSource connectionCancellation;
		/// <summary>
		/// Cancelled by the progress view's button to stop an upload.
		/// </summary>
		private CancellationTokenSource operationCancellation;
		private ICommunicator communicator;
		private IDocumentContainer documentContainer;
		/// <summary>
		/// Set while Upload runs; every bound command then reports CanExecute false, and OnClosing
		/// refuses to close.
		/// </summary>
		private bool isBusy;
		/// <summary>
		/// Set in OnClosing so that a connection change handled after closing begins does not start
		/// a new poll.
		/// </summary>
		private bool isClosing;
		/// <summary>
		/// Weakly holds the editor of this window's own document, so a repeated OpenInEditor can
		/// activate it without keeping a closed editor alive.
		/// </summary>
		private WeakReference windowReference;
		private Firvena.Gateway.IGateway gateway;
		public ICommunicator Communicator { get; set; }
		public IDocumentContainer DocumentContainer { get; set; }
		public bool IsEditor { get; private set; }

		public MainWindow(ICommunicator communicator, IDocumentContainer documentContainer, IGateway gateway, bool isEditor)
		{
			InitializeComponent();
			this.communicator = communicator;
			Communicator = communicator;
			this.documentContainer = documentContainer;
			DocumentContainer = documentContainer;
			this.gateway = gateway;
			IsEditor = isEditor;
			// Until a tab whose content is an IEditingTarget is selected, the edit commands go to
			// the null object and stay disabled.
			editingTarget = NullEditingTarget.Instance;
			Title = isEditor ? "EnOceanTools - エディタ" : "EnOceanTools";

			// Every view below is given this same gateway content object.
			var content = Document.Content;
			rxSelectedChannelListener = new SelectedChannelListener();
			txSelectedChannelListener = new SelectedChannelListener();
			if (isEditor)
			{
				rxChannelConfigurer = new RxChannelConfigurer(rxSelectedChannelListener) { Gateway = content };
				txChannelConfigurer = new TxChannelConfigurer(txSelectedChannelListener) { Gateway = content };
				RxChannelsTable.ChannelConfigurer = rxChannelConfigurer;
				TxChannelsTable.ChannelConfigurer = txChannelConfigurer;
				DeviceListTable.RxChannelConfigurer = rxChannelConfigurer;
				DeviceListTable.TxChannelConfigurer = txChannelConfigurer;
				foreach (var configurer in new ChannelConfigurer[] { rxChannelConfigurer, txChannelConfigurer })
				{
					// The user applies or cancels an edit before choosing another channel.
					configurer.EditingStarted += (s, e) => DataArea.IsEnabled = false;
					configurer.EditingStopped += (s, e) => DataArea.IsEnabled = true;
				}
			}
			else
			{
				rxChannelInterpreter = new RxChannelInterpreter { SelectedChannelListener = rxSelectedChannelListener, Gateway = content };
				txChannelInterpreter = new TxChannelInterpreter { SelectedChannelListener = txSelectedChannelListener, Gateway = content };
				// Closing an interpreter empties the configuration pane; the next selection puts a
				// view back.
				rxChannelInterpreter.ClosedRequested += (s, e) => ConfigurationArea.Content = null;
				txChannelInterpreter.ClosedRequested += (s, e) => ConfigurationArea.Content = null;
			}
			// The configurer or interpreter shown here was built with this same listener.
			rxSelectedChannelListener.SelectionChanged += (s, e) => ConfigurationArea.Content = IsEditor ? rxChannelConfigurer : rxChannelInterpreter;
			txSelectedChannelListener.SelectionChanged += (s, e) => ConfigurationArea.Content = IsEditor ? txChannelConfigurer : txChannelInterpreter;

			RxChannelsTable.SelectedChannelListener = rxSelectedChannelListener;
			RxChannelsRawTable.SelectedChannelListener = rxSelectedChannelListener;
			TxChannelsTable.SelectedChannelListener = txSelectedChannelListener;
			DeviceListTable.RxSelectedChannelListener = rxSelectedChannelListener;
			DeviceListTable.TxSelectedChannelListener = txSelectedChannelListener;
			RxChannelsTable.Gateway = content;
			RxChannelsRawTable.Gateway = content;
			TxChannelsTable.Gateway = content;
			DeviceListTable.Gateway = content;
			GatewaySettingsTable.Gateway = content;
			NewDeviceUserControl.Gateway = content;
			if (isEditor)
			{
				// The gateway hands its telegrams to one log: the main window's.
				TelegramLogArea.Visibility = Splitter_TelegramLog.Visibility = Visibility.Collapsed;
				// With the log row and its splitter collapsed, the data area spans all three grid
				// rows.
				Grid.SetRowSpan(DataArea, 3);
			}
			else
			{
				TelegramLogUserControl.Gateway = content;
			}

			BindCommands();
			tabCtrl_Document.SelectionChanged += (s, e) =>
			{
				// SelectionChanged also bubbles up from selectors nested inside the tabs; only the
				// tab control's own change retargets the edit commands.
				if (e.Source == tabCtrl_Document)
				{
					editingTarget = ((tabCtrl_Document.SelectedItem as TabItem)?.Content as IEditingTarget) ?? NullEditingTarget.Instance;
				}
			};
			btn_upload.Click += (s, e) => Upload();
			MI_FlushDebugOutput.Click += (s, e) => Trace.Flush();
			// Removed again in OnClosing, so the shared communicator stops updating this window
			// after it closes.
			communicator.PropertyChanged += OnCommunicatorPropertyChanged;
			ShowStatus();
			RestorePlacement();
		}

		/// <summary>
		/// Read through the container at each use and cast to the typed document whose Content is
		/// the gateway.
		/// </summary>
		private Document<IInterpretedEnOceanModbusGateway> Document
		{
			get { return (Document<IInterpretedEnOceanModbusGateway>)documentContainer.Document; }
		}

		/// <summary>
		/// Keeps the two kinds of window apart in the settings, for example MainWidth versus
		/// EditorWidth.
		/// </summary>
		private string SettingsPrefix
		{
			get { return IsEditor ? "Editor" : "Main"; }
		}

		private void BindCommands()
		{
			// Clearing FileName makes the next Save behave like Save As and ask for a path.
			Bind(CustomCommands.NewFile, () => { Document.Content.Configuration = new GatewayConfiguration(); Document.FileName = null; });
			Bind(CustomCommands.OpenFile, OpenFile);
			Bind(CustomCommands.SaveFile, () => SaveFile(Document.FileName));
			Bind(CustomCommands.SaveAs, () => SaveFile(null));
			// Editor windows cannot open further editors. OpenInEditor edits this window's
			// document, and TemplateEditor edits a fresh empty document.
			Bind(CustomCommands.OpenInEditor, () => OpenEditor(documentContainer), () => !IsEditor);
			Bind(CustomCommands.TemplateEditor, () => OpenEditor(new GatewayDocumentContainer(new GatewayDocument())), () => !IsEditor);
			Bind(CustomCommands.Exit, Close);
			Bind(CustomCommands.Undo, () => editingTarget.Undo(), () => editingTarget.CanUndo);
			Bind(CustomCommands.Redo, () => editingTarget.Redo(), () => editingTarget.CanRedo);
			Bind(CustomCommands.Copy, () => editingTarget.Copy(), () => editingTarget.CanCopy);
			Bind(CustomCommands.Cut, () => editingTarget.Cut(), () => editingTarget.CanCut);
			Bind(CustomCommands.Paste, () => editingTarget.Paste(), () => editingTarget.CanPaste);
			Bind(CustomCommands.Delete, () => editingTarget.Delete(), () => editingTarget.CanDelete);
			Bind(CustomCommands.Connect, async () => await Run(communicator.EnsureConnected), () => !communicator.IsConnected);
			Bind(CustomCommands.Disconnect, communicator.Disconnect, () => communicator.IsConnected);
			Bind(CustomCommands.CommunicationSettings, () => new CommSettingWindow { Owner = this }.ShowDialog());
			Bind(CustomCommands.ShowSettings, () => tabCtrl_Document.SelectedItem = GatewaySettingsTable.Parent);
			Bind(CustomCommands.ShowManual, ShowManual);
		}

		private void Bind(ICommand command, Action execute, Func<bool> canExecute = null)
		{
			// A set busy flag disables every command before its own condition is asked; with no
			// condition given, the command is otherwise always enabled.
			CommandBindings.Add(new CommandBinding(command, (s, e) => execute(), (s, e) => e.CanExecute = !isBusy && (canExecute == null || canExecute())));
		}

		private void About_Click(object sender, RoutedEventArgs e)
		{
			new WindowAbout(App.AboutDataProvider) { Owner = this }.ShowDialog();
		}

		/// <summary>
		/// UseShellExecute lets the shell open a link or document with its default program.
		/// </summary>
		internal static void Open(string target)
		{
			Process.Start(new ProcessStartInfo(target) { UseShellExecute = true });
		}

		/// <summary>
		/// Opens the manual beside the exe in Notepad, which every Windows has.
		/// </summary>
		private void ShowManual()
		{
			try
			{
				// ArgumentList passes the path as a single argument, so spaces in the install
				// folder do not split it.
				Process.Start(new ProcessStartInfo("notepad.exe") { ArgumentList = { Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "README.md") } });
			}
			catch (Win32Exception ex)
			{
				MessageBox.Show(this, ex.Message, Title, MessageBoxButton.OK, MessageBoxImage.Error);
			}
		}

		private void OpenEditor(IDocumentContainer container)
		{
			// The existing editor is reused only while it is still alive and loaded; a closed or
			// collected editor falls through, and a new one is opened.
			if (container == documentContainer && windowReference?.Target is MainWindow { IsLoaded: true } open)
			{
				open.Activate();
				return;
			}
			var editor = new DocumentEditor(this, gateway, container).Show();
			if (container == documentContainer)
			{
				// Only editors of this window's own document are remembered; template editors get
				// a new container each time and are never reused.
				windowReference = new WeakReference(editor);
			}
		}

		private void OpenFile()
		{
			var dialog = new OpenFileDialog { Filter = FileFilter };
			if (dialog.ShowDialog(this) != true)
			{
				return;
			}
			try
			{
				var file = new FileManager<GatewayConfigurationFile>().Load(dialog.FileName);
				// A file without gateway configuration throws before anything is assigned, so the
				// current document stays unchanged.
				Document.Content.Configuration = file.Data.ConfigurationData as GatewayConfiguration ?? throw new InvalidDataException("このファイルにはゲートウェイの設定がありません。");
				Document.FileName = file.FileName;
			}
			catch (Exception ex) when (ex is IOException || ex is InvalidDataException || ex is UnauthorizedAccessException)
			{
				MessageBox.Show(this, ex.Message, Title, MessageBoxButton.OK, MessageBoxImage.Error);
			}
		}

		private void SaveFile(string fileName)
		{
			// A null name, as from Save As or an unsaved document, asks for a path first;
			// cancelling the dialog saves nothing.
			if (fileName == null)
			{
				var dialog = new SaveFileDialog { Filter = FileFilter };
				if (dialog.ShowDialog(this) != true)
				{
					return;
				}
				fileName = dialog.FileName;
			}
			try
			{
				// The name returned by the save becomes the document's name, so later Saves write
				// to the same file.
				Document.FileName = new FileManager<GatewayConfigurationFile>().Save(fileName, new GatewayConfigurationFile(Document.Content.Configuration)).FileName;
			}
			catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
			{
				MessageBox.Show(this, ex.Message, Title, MessageBoxButton.OK, MessageBoxImage.Error);
			}
		}

		private const string FileFilter = "XML (*.xml)|*.xml";

		/// <summary>
		/// Writes the window's document configuration to the gateway on a background task.
		/// </summary>
		private async void Upload()
		{
			// Stops a second upload from starting while the first is still running.
			if (isBusy)
			{
				return;
			}
			isBusy = true;
			operationCancellation = new CancellationTokenSource();
			var progressView = new ProgressInfoView { Owner = this, OperationText = "アップロード", CancellationTokenSource = operationCancellation };
			// A Progress created on the UI thread posts each report back to that thread; a report
			// of 40 shows "40 %" and sets the bar to 40.
			var progress = new Progress<int>(p => progressView.ShowProgress(new ProgressInfo("アップロード", p + " %", p)));
			try
			{
				// The connection is made before the progress view opens, so a failed connect shows
				// only the error box.
				await communicator.EnsureConnected();
				// The configuration is read on the UI thread before the work moves to the
				// background task.
				var configuration = Document.Content.Configuration;
				var live = (IInterpretedEnOceanModbusGateway)gateway;
				progressView.Show();
				await Task.Run(() => live.Upload(configuration, progress, operationCancellation.Token));
			}
			catch (OperationCanceledException)
			{
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, Title, MessageBoxButton.OK, MessageBoxImage.Error);
			}
			finally
			{
				// These steps run in every outcome; the requery re-enables the commands that the
				// busy flag disabled.
				progressView.Close();
				isBusy = false;
				CommandManager.InvalidateRequerySuggested();
			}
		}

		private async Task Run(Func<Task> action)
		{
			try
			{
				await action();
			}
			catch (Exception)
			{
				// The communicator's status shows the error.
			}
		}

		private void OnCommunicatorPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Posts the handling to the UI thread's dispatcher because it touches controls.
			Dispatcher.BeginInvoke(new Action(() =>
			{
				ShowStatus();
				// Editor windows never poll.
				if (e.PropertyName == nameof(ICommunicator.IsConnected) && !IsEditor)
				{
					connectionCancellation?.Cancel();
					if (communicator.IsConnected && !isClosing)
					{
						Poll(connectionCancellation = new CancellationTokenSource());
					}
				}
				// The requery refreshes Connect and Disconnect, which depend on IsConnected.
				CommandManager.InvalidateRequerySuggested();
			}));
		}

		/// <summary>
		/// Reads the gateway's configuration once, then its live data every second until cancelled.
		/// </summary>
		private async void Poll(CancellationTokenSource cancellation)
		{
			var live = (IInterpretedEnOceanModbusGateway)gateway;
			// Stays false until a read succeeds, so a failed configuration read is retried before
			// any refresh.
			bool configurationRead = false;
			while (!cancellation.IsCancellationRequested)
			{
				try
				{
					if (!configurationRead)
					{
						await Task.Run(live.ReadConfiguration);
						configurationRead = true;
					}
					await Task.Run(live.Refresh);
					// A cancel ends the wait at once with OperationCanceledException, and the loop
					// condition then exits.
					await Task.Delay(1000, cancellation.Token);
				}
				catch (OperationCanceledException)
				{
				}
				catch (Exception ex)
				{
					// Errors after a cancel are ignored. Otherwise the message replaces the status
					// text until the next ShowStatus, and the loop waits a second before it
					// retries.
					if (!cancellation.IsCancellationRequested)
					{
						TextBlock_StatusInfo.Text = ex.Message;
						await Task.Delay(1000);
					}
				}
			}
		}

		/// <summary>
		/// The status text of each ConnectionStates value, in the enum's order.
		/// </summary>
		private static readonly string[] connectionStateTexts = { "接続中", "接続済み", "切断中", "未接続", "エラー" };

		private void ShowStatus()
		{
			var status = communicator.Status;
			// A null status clears the text. Otherwise the state's integer value indexes the table
			// (value 1 gives entry 1), followed by a space and the error message.
			TextBlock_StatusInfo.Text = status == null ? "" : connectionStateTexts[(int)status.ConnectionState] + " " + status.ErrorMessage;
		}

		private void RestorePlacement()
		{
			ApplicationSettingsBase settings = ((App)Application.Current).SettingsProvider;
			string p = SettingsPrefix;
			Width = (double)settings[p + "Width"];
			Height = (double)settings[p + "Height"];
			// A negative saved Left or Top centres the window instead of placing it.
			if ((double)settings[p + "Left"] >= 0 && (double)settings[p + "Top"] >= 0)
			{
				Left = (double)settings[p + "Left"];
				Top = (double)settings[p + "Top"];
			}
			else
			{
				WindowStartupLocation = WindowStartupLocation.CenterScreen;
			}
			WindowState = (WindowState)settings[p + "WindowState"];
			tabCtrl_Document.SelectedIndex = (int)settings[p + "TabIndex"];
			Grid_Left.RowDefinitions[0].Height = (GridLength)settings[p + "Split1_1"];
			Grid_Left.RowDefinitions[2].Height = (GridLength)settings[p + "Split1_2"];
			grid_Main.ColumnDefinitions[0].Width = (GridLength)settings[p + "Split2_1"];
			grid_Main.ColumnDefinitions[2].Width = (GridLength)settings[p + "Split2_2"];
		}

		private void SavePlacement()
		{
			ApplicationSettingsBase settings = ((App)Application.Current).SettingsProvider;
			string p = SettingsPrefix;
			// When the window is maximised or minimised, RestoreBounds gives the normal-state
			// rectangle, so the saved size is the size to restore to rather than the full screen.
			Rect bounds = WindowState == WindowState.Normal ? new Rect(Left, Top, Width, Height) : RestoreBounds;
			settings[p + "Width"] = bounds.Width;
			settings[p + "Height"] = bounds.Height;
			settings[p + "Left"] = bounds.Left;
			settings[p + "Top"] = bounds.Top;
			// A minimised window is stored as Normal, so the next start does not open minimised.
			settings[p + "WindowState"] = WindowState == WindowState.Minimized ? WindowState.Normal : WindowState;
			settings[p + "TabIndex"] = tabCtrl_Document.SelectedIndex;
			settings[p + "Split1_1"] = Grid_Left.RowDefinitions[0].Height;
			settings[p + "Split1_2"] = Grid_Left.RowDefinitions[2].Height;
			settings[p + "Split2_1"] = grid_Main.ColumnDefinitions[0].Width;
			settings[p + "Split2_2"] = grid_Main.ColumnDefinitions[2].Width;
		}

		/// <summary>
		/// A running operation keeps the window open; otherwise the placement is kept and polling
		/// ends.
		/// </summary>
		protected override void OnClosing(CancelEventArgs e)
		{
			if (isBusy)
			{
				e.Cancel = true;
				return;
			}
			// Set before cancelling, so a connection change already queued on the dispatcher
			// cannot start a new poll.
			isClosing = true;
			connectionCancellation?.Cancel();
			communicator.PropertyChanged -= OnCommunicatorPropertyChanged;
			SavePlacement();
			base.OnClosing(e);
		}

		/// <summary>
		/// Returns one constant for one particular state value and a second constant for every
		/// other value.
		/// </summary>
		internal static int DecodeState(int state)
		{
			if (state == unchecked((~507857029 + -46822468) ^ -554679391))
			{
				return unchecked(-(533461145 - 226202241) + 307258882);
			}
			return unchecked(-(-(-27528625) - -468382340 + -495910964));
		}
	}
}
