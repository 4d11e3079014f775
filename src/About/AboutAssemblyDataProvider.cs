/*
 * Gathers the texts shown in an about box from the running program. The constructor reads each
 * value once, from the main assembly's attributes, its file timestamp and the process's location,
 * and the get-only properties then hand out those fixed values.
 */
using System;
using System.IO;
using System.Reflection;

namespace EnOceanTools.About
{
	public class AboutAssemblyDataProvider : IAboutDataProvider
	{

		/// <summary>
		/// Reads the texts from the attributes of the entry assembly.
		/// </summary>
		public AboutAssemblyDataProvider()
		{
			// GetEntryAssembly can return null when managed code is started from unmanaged code,
			// so the assembly that holds this class is used as a fallback.
			Assembly assembly = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
			ExePath = Environment.ProcessPath;
			ExeDirectory = AppDomain.CurrentDomain.BaseDirectory;
			// Each attribute lookup uses ?. so a missing attribute leaves its property null
			// instead of throwing.
			Title = assembly.GetCustomAttribute<AssemblyTitleAttribute>()?.Title;
			Version = assembly.GetName().Version?.ToString();
			Description = assembly.GetCustomAttribute<AssemblyDescriptionAttribute>()?.Description;
			// The release date is the last-write time of the assembly file, not an attribute, and
			// it is formatted as a short date in the current culture.
			ReleaseDate = File.GetLastWriteTime(assembly.Location).ToShortDateString();
			Product = assembly.GetCustomAttribute<AssemblyProductAttribute>()?.Product;
			Copyright = assembly.GetCustomAttribute<AssemblyCopyrightAttribute>()?.Copyright;
			Company = assembly.GetCustomAttribute<AssemblyCompanyAttribute>()?.Company;
		}
		public string ExeDirectory
		{
			get;
		}

		public string ExePath
		{
			get;
		}

		public string Title
		{
			get;
		}

		public string Version
		{
			get;
		}

		public string Description
		{
			get;
		}

		public string ReleaseDate
		{
			get;
		}

		public string Product
		{
			get;
		}

		public string Copyright
		{
			get;
		}

		public string Company
		{
			get;
		}

		public Link CompanyLink
		{
			get;
		}

		public Link CompanyMailLink
		{
			get;
		}

		public bool CustomerVisible
		{
			get;
		}

		public string Customer
		{
			get;
		}

		public Link CustomerLink
		{
			get;
		}

		public Link CustomerMailLink
		{
			get;
		}
	}
}
