using System;

namespace EnOceanTools.About
{
	/// <summary>
	/// Supplies about-box text together with company and customer links.
	/// </summary>
	public class AboutAssemblyDataProvider : IAboutDataProvider
	{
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

		/// <summary>
		/// Decides whether the customer fields are shown at all.
		/// </summary>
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
