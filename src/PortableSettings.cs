using System;
using System.Configuration;

namespace EnOceanTools
{
    /// <summary>
    /// Keeps settings in a config file beside the executable rather than in the user profile.
    /// </summary>
    public sealed class PortableSettings
    {
        static readonly string rootDir = AppDomain.CurrentDomain.BaseDirectory;

        readonly string localConfigFile;
        readonly ApplicationSettingsBase settings;
    }
}
