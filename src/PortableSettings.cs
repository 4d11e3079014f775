/*
 * Redirects an ApplicationSettingsBase to a user.config XML file in a chosen directory. The
 * constructor copies each stored setting whose name matches a known property into the settings
 * object. It then hooks SettingsSaving, so every later Save writes all property values to that
 * file and cancels the normal save.
 */
using System;
using System.ComponentModel;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace EnOceanTools
{
    public sealed class PortableSettings
    {
        static readonly string rootDir = AppDomain.CurrentDomain.BaseDirectory;

        readonly string localConfigFile;
        readonly ApplicationSettingsBase settings;

        /// <summary>
        /// Loads the settings from user.config in directory (default: beside the executable) and
        /// writes them there instead of the user profile when they are saved.
        /// </summary>
        public PortableSettings(ApplicationSettingsBase settings, string directory = null)
        {
            this.settings = settings;
            localConfigFile = Path.Combine(directory ?? rootDir, "user.config");
            if (File.Exists(localConfigFile))
            {
                // The file holds a settings root with one setting element per value: a name
                // attribute, and the serialized value as text.
                foreach (XElement setting in XElement.Load(localConfigFile).Elements("setting"))
                {
                    SettingsProperty property = settings.Properties[(string)setting.Attribute("name")];
                    // Entries whose name matches no property are skipped, so extra names in the
                    // file do no harm.
                    if (property != null)
                    {
                        // A SettingsPropertyValue built for the property turns the stored text
                        // back into a value of the property's type.
                        settings[property.Name] = new SettingsPropertyValue(property) { SerializedValue = setting.Value }.PropertyValue;
                    }
                }
            }
            settings.SettingsSaving += OnSettingsSaving;
        }

        void OnSettingsSaving(object sender, CancelEventArgs e)
        {
            new XElement("settings", settings.PropertyValues.Cast<SettingsPropertyValue>()
                .Select(value => new XElement("setting", new XAttribute("name", value.Name), value.SerializedValue)))
                .Save(localConfigFile);
            // Cancelling keeps the base class from also writing the values to the user profile.
            e.Cancel = true;
        }
    }
}
