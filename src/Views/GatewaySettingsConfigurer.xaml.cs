using System;
using System.Windows;
using System.Windows.Controls;
using Firvena.Gateway;

namespace EnOceanTools.Views
{
	/// <summary>
	/// Writes what the gateway lets be set; the fields are read again on each refresh, unless the
	/// user is editing them.
	/// </summary>
	public partial class GatewaySettingsConfigurer : UserControl
	{
		public GatewaySettingsConfigurer()
		{
			InitializeComponent();
		}

		public IInterpretedEnOceanModbusGateway Gateway { get; set; }

		internal void ReadSettings()
		{
			if (IsKeyboardFocusWithin)
			{
				return;
			}
			TextBox_Repeater.Text = Gateway.Settings.Repeater.ToString();
			CheckBox_LearnMode.IsChecked = Gateway.Settings.LearnMode;
			CheckBox_CrcSwitch.IsChecked = Gateway.Settings.CrcSwitch;
			TextBox_Command.Text = Gateway.Settings.Command.ToString();
		}

		private void Button_Write_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				Gateway.WriteSettings(ushort.Parse(TextBox_Repeater.Text), CheckBox_LearnMode.IsChecked == true,
					CheckBox_CrcSwitch.IsChecked == true, ushort.Parse(TextBox_Command.Text));
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "ゲートウェイ設定", MessageBoxButton.OK, MessageBoxImage.Error);
			}
		}
	}
}
