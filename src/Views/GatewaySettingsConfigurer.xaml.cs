using System;
using System.Windows;
using System.Windows.Controls;
using Firvena.Gateway;

namespace EnOceanTools.Views
{
	/// <summary>
	/// Writes what the gateway lets be set; the fields are read when the gateway is set or the
	/// control is shown.
	/// </summary>
	public partial class GatewaySettingsConfigurer : UserControl
	{
		private IInterpretedEnOceanModbusGateway gateway;

		public GatewaySettingsConfigurer()
		{
			InitializeComponent();
			Loaded += (s, e) => ReadSettings();
		}

		public IInterpretedEnOceanModbusGateway Gateway
		{
			get { return gateway; }
			set
			{
				gateway = value;
				ReadSettings();
			}
		}

		private void ReadSettings()
		{
			if (gateway == null)
			{
				return;
			}
			TextBox_Repeater.Text = gateway.Settings.Repeater.ToString();
			CheckBox_LearnMode.IsChecked = gateway.Settings.LearnMode;
			CheckBox_CrcSwitch.IsChecked = gateway.Settings.CrcSwitch;
			TextBox_Command.Text = gateway.Settings.Command.ToString();
		}

		private void Button_Write_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				gateway.WriteSettings(ushort.Parse(TextBox_Repeater.Text), CheckBox_LearnMode.IsChecked == true,
					CheckBox_CrcSwitch.IsChecked == true, ushort.Parse(TextBox_Command.Text));
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "Gateway settings", MessageBoxButton.OK, MessageBoxImage.Error);
			}
		}
	}
}
