using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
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

		/// <summary>
		/// Shared static instance that callers can use where a progress window is optional.
		/// </summary>
		public static ProgressInfoView Null { get; }
		public CancellationTokenSource CancellationTokenSource { get; set; }
		public string OperationText { get; set; }
		/// <summary>
		/// Public delegate field, not an event, so any holder can assign or invoke it directly.
		/// </summary>
		public EventHandler Cancelled;
	}
}
