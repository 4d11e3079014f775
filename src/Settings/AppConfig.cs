/*
 * Serializable configuration root carrying a WindowConfig for the main window.
 */
using System;
using System.Xml.Serialization;

namespace EnOceanTools.Settings
{
    [Serializable]
    public class AppConfig
    {
        public WindowConfig MainWindow;
    }
}
