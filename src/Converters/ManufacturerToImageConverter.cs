/*
 * WPF value converter holding a dictionary from Manufacturer values to strings.
 */
using System.Collections.Generic;
using System.Windows.Data;
using Firvena.Gateway.EnOcean;

namespace EnOceanTools.Converters
{
    public class ManufacturerToImageConverter : IValueConverter
    {
        readonly Dictionary<Manufacturer, string> dic;
    }
}
