/*
 * Starts the application as a single instance: the first process takes a named mutex, then builds
 * the settings, a Modbus RTU communicator, a gateway that interprets EnOcean data over that
 * communicator, and a document that wraps the gateway. It hands all of them to the main window and
 * shows it. A second process finds the mutex already owned and shuts down. On exit, only the
 * owning instance disconnects, saves the settings and releases the mutex. CurrentApp and the IApp
 * members give other code the shared settings, communicator and default document.
 */
using System.Configuration;

using System.Threading;
using System.Windows;
using Firvena.Gateway;
using EnOceanTools.Data;
using EnOceanTools.Views;
using EnOceanTools.Communication;
using EnOceanTools.About;

namespace EnOceanTools
{
	public partial class App : Application, IApp
	{
		private static Mutex singleInstanceMutex;
		private IGateway gateway;
		private IDocumentContainer documentContainer;
		private ApplicationSettingsBase settings;
		private ICommunicator communicator;
		private static readonly IAboutDataProvider aboutDataProvider = new AboutAssemblyDataProvider();

		public ApplicationSettingsBase SettingsProvider { get; private set; }
		public ICommunicator Communicator { get; private set; }

		IMySettings IApp.SettingsProvider
		{
			get
			{
				return (IMySettings)settings;
			}
		}

		IDocumentContainer IApp.DefaultDocument
		{
			get
			{
				return documentContainer;
			}
		}

		public static IAboutDataProvider AboutDataProvider
		{
			get
			{
				return aboutDataProvider;
			}
		}

		/// <summary>
		/// A second instance finds the mutex taken and shuts down at once.
		/// </summary>
		protected override void OnStartup(StartupEventArgs e)
		{
			base.OnStartup(e);
			singleInstanceMutex = new Mutex(true, "EnOceanTools.SingleInstance", out bool createdNew);
			if (!createdNew)
			{
				// Clearing the field tells OnExit that this process never owned the mutex, so it
				// skips disconnecting, saving and releasing.
				singleInstanceMutex = null;
				Shutdown();
				return;
			}
			settings = EnOceanTools.Properties.Settings.Default;
			new PortableSettings(settings);
			SettingsProvider = settings;
			var modbusCommunicator = new ModbusRTUCommunicator(settings);
			communicator = modbusCommunicator;
			Communicator = communicator;
			gateway = new GatewayFactory().CreateInterpretedEnOceanModbus(modbusCommunicator);
			documentContainer = new GatewayDocumentContainer(new GatewayDocument((IInterpretedEnOceanModbusGateway)gateway));
			MainWindow = new MainWindow(communicator, documentContainer, gateway, false);
			MainWindow.Show();
		}

		protected override void OnExit(ExitEventArgs e)
		{
			if (singleInstanceMutex != null)
			{
				communicator.Disconnect();
				settings.Save();
				singleInstanceMutex.ReleaseMutex();
				singleInstanceMutex.Dispose();
			}
			base.OnExit(e);
		}

		public static IApp CurrentApp
		{
			get
			{
				return (IApp)Current;
			}
		}
	}
}
