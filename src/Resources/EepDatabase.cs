/*
 * Looks up EnOcean equipment profiles in an XML resource embedded in the assembly. The document is
 * loaded once into the shared Default instance. Its eep root holds rorg elements, which hold func
 * elements, which hold type elements, each with a hexadecimal number attribute and a title. Public
 * queries walk these levels by matching the numbers through Find, and they turn the matching
 * elements into NumberTitleItem lists.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Xml.Linq;

namespace EnOceanTools.Resources
{
	public class EepDatabase
	{
		private static readonly EepDatabase _default;
		private readonly XDocument eepDatabase;

		public static EepDatabase Default
		{
			get;
		}

		static EepDatabase()
		{
			Default = new EepDatabase();
		}

		private EepDatabase()
		{
			// The resource name joins the default namespace and folder with the file name;
			// GetManifestResourceStream returns null if no resource has that name.
			using (var stream = typeof(EepDatabase).Assembly.GetManifestResourceStream("EnOceanTools.Resources.EepDatabase.xml"))
			{
				eepDatabase = XDocument.Load(stream);
			}
		}

		public IEnumerable<NumberTitleItem> GetRorgs()
		{
			// XDocument.Elements("eep") yields the root element only when the root is named eep,
			// otherwise nothing.
			return ToItems(eepDatabase.Elements("eep").Elements("rorg"));
		}

		public IEnumerable<NumberTitleItem> GetFuncs(int rorg)
		{
			return ToItems(Find(rorg).Elements("func"));
		}

		public IEnumerable<NumberTitleItem> GetTypes(int rorg, int func)
		{
			return ToItems(Find(Find(rorg), "func", func).Elements("type"));
		}

		/// <summary>
		/// The type's title, null when the profile is unknown.
		/// </summary>
		public string GetTitle(int rorg, int func, int type)
		{
			// Each Find keeps every element that matches, and FirstOrDefault picks the first
			// title; the result is also null when the matching type has no title attribute.
			return Find(Find(Find(rorg), "func", func), "type", type).Select(e => (string)e.Attribute("title")).FirstOrDefault();
		}

		public string GetImage(int rorg, int func, int type)
		{
			return GetTitle(rorg, func, type) != null ? "pack://application:,,,/Images/Eep.png" : null;
		}

		public static string ToEep(int rorg, int func, int type)
		{
			// A rorg of 0 gives an empty string; otherwise each part becomes uppercase hex of at
			// least two digits, for example (0xA5, 0x02, 0x05) gives "A5-02-05".
			return rorg == 0 ? "" : string.Format("{0:X2}-{1:X2}-{2:X2}", rorg, func, type);
		}

		private IEnumerable<XElement> Find(int rorg)
		{
			return Find(eepDatabase.Elements("eep"), "rorg", rorg);
		}

		private static IEnumerable<XElement> Find(IEnumerable<XElement> parents, string name, int number)
		{
			// The number attribute is read as hex, so "A5" matches 165. The query is lazy, so a
			// bad number throws only when the result is enumerated.
			return parents.Elements(name).Where(e => Convert.ToInt32((string)e.Attribute("number"), 16) == number);
		}

		private static List<NumberTitleItem> ToItems(IEnumerable<XElement> elements)
		{
			// ToList runs the query at once; a number above FF makes Convert.ToByte throw.
			return elements.Select(e => new NumberTitleItem { Number = Convert.ToByte((string)e.Attribute("number"), 16), Title = (string)e.Attribute("title") }).ToList();
		}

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

			public override string ToString()
			{
				// For example, number 0x02 with title "Sensor" shows as "02 Sensor".
				return string.Format("{0:X2} {1}", Number, Title);
			}
		}
	}
}
