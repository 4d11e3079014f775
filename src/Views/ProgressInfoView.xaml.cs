/*
 * A progress window for a long operation. Its cancel button cancels the assigned token source and
 * raises Cancelled, and ShowProgress updates the label, the percentage text and the bar.
 */
using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using EnOceanTools.Data;
using EnOceanTools.Views;

namespace EnOceanTools.Views
{
	/// <summary>
	/// Interaction logic for ProgressInfoView.xaml
	/// </summary>
	public partial class ProgressInfoView : Window
	{
		private bool isClosed;
		private DispatcherTimer timer;
		private CancellationTokenSource cancellationTokenSource;

		public static ProgressInfoView Null { get; }
		public CancellationTokenSource CancellationTokenSource { get; set; }
		public string OperationText { get; set; }
		public EventHandler Cancelled;

		public ProgressInfoView()
		{
			InitializeComponent();
			Btn_Cancel.Click += (s, e) =>
			{
				CancellationTokenSource?.Cancel();
				Cancelled?.Invoke(this, EventArgs.Empty);
			};
			// The label is copied on Loaded, so OperationText must be set before the window is
			// shown.
			Loaded += (s, e) => TextBlock_Operation.Text = OperationText;
			// Marks the view closed so that progress reports still queued after Close are dropped
			// instead of touching a closed window.
			Closed += (s, e) => isClosed = true;
		}

		/// <summary>
		/// Shows the label and percentage of the running operation; ignored once the view is closed.
		/// </summary>
		public void ShowProgress(ProgressInfo progressInfo)
		{
			if (isClosed)
			{
				return;
			}
			TextBlock_Operation.Text = progressInfo.WorkLabel;
			TextBlock_Progress.Text = progressInfo.ProgressLabel;
			ProressBar_Progress.Value = progressInfo.Percentage;
		}
	}
}
