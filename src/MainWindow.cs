using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using Firvena.Gateway;
using EnOceanTools.Data;
using EnOceanTools.Communication;
using EnOceanTools.Views;


namespace EnOceanTools
{
	public partial class MainWindow : Window
	{
		private readonly RxChannelConfigurer rxChannelConfigurer;
		private readonly RxChannelInterpreter rxChannelInterpreter;
		private readonly TxChannelConfigurer txChannelConfigurer;
		private readonly TxChannelInterpreter txChannelInterpreter;
		private readonly SelectedChannelListener rxSelectedChannelListener;
		private readonly SelectedChannelListener txSelectedChannelListener;
		/// <summary>
		/// Holds at most one deferred action; assigning a new one replaces any earlier one.
		/// </summary>
		private Action pendingAction;
		private IEditingTarget editingTarget;
		/// <summary>
		/// Connection and single operations have separate token sources, so cancelling one does not
		/// cancel the other.
		/// </summary>
		private CancellationTokenSource connectionCancellation;
		private CancellationTokenSource operationCancellation;
		private ICommunicator communicator;
		private IDocumentContainer documentContainer;
		private bool isBusy;
		private bool isClosing;
		/// <summary>
		/// A weak reference lets the referenced window be garbage collected even while this field
		/// still points to it.
		/// </summary>
		private WeakReference windowReference;
		private Firvena.Gateway.IGateway gateway;
		public ICommunicator Communicator { get; set; }
		public IDocumentContainer DocumentContainer { get; set; }
		public bool IsEditor { get; private set; }

		/// <summary>
		/// Maps one specific state value to a fixed result and every other value to a second
		/// result. The constants use unchecked arithmetic, so intermediate overflow wraps instead
		/// of failing compilation.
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
