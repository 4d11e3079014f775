using System.Diagnostics.CodeAnalysis;
using System.Xml.Linq;

namespace EnOceanTools.Resources
{
	/// <summary>
	/// Holds the equipment profile data as a parsed XML document, reached through the shared
	/// Default instance.
	/// </summary>
	public class EepDatabase
	{
		private static readonly EepDatabase _default;
		private readonly XDocument eepDatabase;

		public static EepDatabase Default
		{
			get;
		}

		/// <summary>
		/// Pairs a byte-sized number with a display title.
		/// </summary>
		public class NumberTitleItem
		{
			private byte _number;
			private string _title;

			public byte Number
			{
				get;
				set;
			}

			public string Title
			{
				get;
				set;
			}
		}
	}
}
