/*
 * The XML envelope for an exported gateway configuration. It stores the configuration together
 * with the exporting program's name and version and the export time; the two fixed names become
 * XML attributes.
 */
using System;
using System.Reflection;
using System.Xml.Serialization;
using Firvena.Gateway;

namespace EnOceanTools.Data
{
	[Serializable]
	public sealed class GatewayConfigurationFile
	{
		private string _appName;
		private string _appVersion;
		private DateTime _exportDate;
		private object _description;
		private object _configurationData;

		/// <summary>
		/// XmlSerializer needs a public parameterless constructor to create the object when
		/// loading.
		/// </summary>
		public GatewayConfigurationFile()
		{
		}

		public GatewayConfigurationFile(GatewayConfiguration configurationData)
		{
			// The name and version come from the main assembly, or from this one when there is
			// none.
			var name = (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).GetName();
			AppName = name.Name;
			AppVersion = name.Version.ToString();
			// DateTime.Now records local time, not UTC.
			ExportDate = DateTime.Now;
			ConfigurationData = configurationData;
		}

		[XmlAttribute("appName")]
		public string AppName
		{
			get;
			set;
		}

		[XmlAttribute("appVersion")]
		public string AppVersion
		{
			get; 
			set;
		}

		[XmlAttribute("exportDate")]
		public DateTime ExportDate
		{
			get;
			set;
		}

		public object Description
		{
			get;
			set;
		}
		
		/// <summary>
		/// The property is typed object, so this attribute tells XmlSerializer to write and read
		/// the value as a GatewayConfiguration element.
		/// </summary>
		[XmlElement(Type = typeof(GatewayConfiguration))]
		public object ConfigurationData
		{
			get;
			set;
		}
	}
}
