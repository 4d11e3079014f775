namespace EnOceanTools.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.5.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase, IMySettings {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default {
            get {
                return defaultInstance;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool IsUsb
		{
			get { return ((bool)(this["IsUsb"])); }
			set { this["IsUsb"] = value; }
		}
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string PortName {
            get { return ((string)(this["PortName"])); }
            set { this["PortName"] = value; }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("115200")]
        public int BaudRate
		{
			get { return ((int)(this["BaudRate"])); }
			set { this["BaudRate"] = value; }
		}
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("8")]
        public int DataBits
		{
			get { return ((int)(this["DataBits"])); }
			set { this["DataBits"] = value; }
		}
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("None")]
        public global::System.IO.Ports.Parity Parity
		{
			get { return ((global::System.IO.Ports.Parity)(this["Parity"])); }
			set { this["Parity"] = value; }
		}
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("One")]
        public global::System.IO.Ports.StopBits StopBits
		{
			get { return ((global::System.IO.Ports.StopBits)(this["StopBits"])); }
			set { this["StopBits"] = value; }
		}
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public byte SlaveAddress
		{
			get { return ((byte)(this["SlaveAddress"])); }
			set { this["SlaveAddress"] = value; }
		}
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1222")]
        public double MainWidth
		{
			get { return ((double)(this["MainWidth"])); }
			set { this["MainWidth"] = value; }
		}
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("746")]
        public double MainHeight
		{
			get { return ((double)(this["MainHeight"])); }
			set { this["MainHeight"] = value; }
		}
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public double MainLeft
		{
			get { return ((double)(this["MainLeft"])); }
			set { this["MainLeft"] = value; }
		}
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public double MainTop
		{
			get { return ((double)(this["MainTop"])); }
			set { this["MainTop"] = value; }
		}
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Normal")]
        public global::System.Windows.WindowState MainWindowState
		{
			get { return ((global::System.Windows.WindowState)(this["MainWindowState"])); }
			set { this["MainWindowState"] = value; }
		}
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int MainTabIndex
		{
			get { return ((int)(this["MainTabIndex"])); }
			set { this["MainTabIndex"] = value; }
		}
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3*")]
        public global::System.Windows.GridLength MainSplit1_1
		{
			get { return ((global::System.Windows.GridLength)(this["MainSplit1_1"])); }
			set { this["MainSplit1_1"] = value; }
		}
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("*")]
        public global::System.Windows.GridLength MainSplit1_2
		{
			get { return ((global::System.Windows.GridLength)(this["MainSplit1_2"])); }
			set { this["MainSplit1_2"] = value; }
		}
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3*")]
        public global::System.Windows.GridLength MainSplit2_1
		{
			get { return ((global::System.Windows.GridLength)(this["MainSplit2_1"])); }
			set { this["MainSplit2_1"] = value; }
		}
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("*")]
        public global::System.Windows.GridLength MainSplit2_2
		{
			get { return ((global::System.Windows.GridLength)(this["MainSplit2_2"])); }
			set { this["MainSplit2_2"] = value; }
		}
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool MainExpander1
		{
			get { return ((bool)(this["MainExpander1"])); }
			set { this["MainExpander1"] = value; }
		}
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool MainExpander2
		{
			get { return ((bool)(this["MainExpander2"])); }
			set { this["MainExpander2"] = value; }
		}
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool MainExpander3
		{
			get { return ((bool)(this["MainExpander3"])); }
			set { this["MainExpander3"] = value; }
		}
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1111")]
        public double EditorWidth
		{
			get { return ((double)(this["EditorWidth"])); }
			set { this["EditorWidth"] = value; }
		}
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("555")]
        public double EditorHeight
		{
			get { return ((double)(this["EditorHeight"])); }
			set { this["EditorHeight"] = value; }
		}
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public double EditorLeft
		{
			get { return ((double)(this["EditorLeft"])); }
			set { this["EditorLeft"] = value; }
		}
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public double EditorTop
		{
			get { return ((double)(this["EditorTop"])); }
			set { this["EditorTop"] = value; }
		}
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Normal")]
        public global::System.Windows.WindowState EditorWindowState
		{
			get { return ((global::System.Windows.WindowState)(this["EditorWindowState"])); }
			set { this["EditorWindowState"] = value; }
		}
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int EditorTabIndex
		{
			get { return ((int)(this["EditorTabIndex"])); }
			set { this["EditorTabIndex"] = value; }
		}
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3*")]
        public global::System.Windows.GridLength EditorSplit1_1
		{
			get { return ((global::System.Windows.GridLength)(this["EditorSplit1_1"])); }
			set { this["EditorSplit1_1"] = value; }
		}
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("*")]
        public global::System.Windows.GridLength EditorSplit1_2
		{
			get { return ((global::System.Windows.GridLength)(this["EditorSplit1_2"])); }
			set { this["EditorSplit1_2"] = value; }
		}
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3*")]
        public global::System.Windows.GridLength EditorSplit2_1
		{
			get { return ((global::System.Windows.GridLength)(this["EditorSplit2_1"])); }
			set { this["EditorSplit2_1"] = value; }
		}
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("*")]
        public global::System.Windows.GridLength EditorSplit2_2
		{
			get { return ((global::System.Windows.GridLength)(this["EditorSplit2_2"])); }
			set { this["EditorSplit2_2"] = value; }
		}
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool EditorExpander1
		{
			get { return ((bool)(this["EditorExpander1"])); }
			set { this["EditorExpander1"] = value; }
		}
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool EditorExpander2
		{
			get { return ((bool)(this["EditorExpander2"])); }
			set { this["EditorExpander2"] = value; }
		}
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool EditorExpander3
		{
			get { return ((bool)(this["EditorExpander3"])); }
			set { this["EditorExpander3"] = value; }
		}
    }
}
