/*
 * Pairs a display text with a URI, for the link properties of the about data.
 */
namespace EnOceanTools.About
{
	public class Link
	{
		private readonly string _text;
		private readonly string _uri;

		public string Text
		{
			get;
		}

		public string Uri
		{
			get;
		}
	}
}
